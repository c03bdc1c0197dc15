/*
 * Entity Framework Core context that maps the RobotInfo and HttpRequestRecord tables on a MySQL
 * database.
 */
using Microsoft.EntityFrameworkCore;
using System.Configuration;

namespace DataCapture_MA.Entity
{
    public class DbModel : DbContext
    {
        public DbSet<RobotInfo> RobotInfo { get; set; }
        //http请求记录
        public DbSet<HttpRequestRecord> HttpRequestRecord { get; set; }
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Falls back to the "DbModel" connection string from the app config only when no
            // options came from outside; AutoDetect connects to the server to read its version.
            if (!optionsBuilder.IsConfigured)
            {
                string connectionString = ConfigurationManager.ConnectionStrings["DbModel"].ConnectionString;
                optionsBuilder.UseMySql(connectionString, ServerVersion.AutoDetect(connectionString));
            }
        }
    }
}
