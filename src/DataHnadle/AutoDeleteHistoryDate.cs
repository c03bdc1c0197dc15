/*
 * Runs an endless loop that, once an hour, deletes every RobotInfo row whose CreateStamp lies more
 * than 30 days before now. Any failure is logged and swallowed so the loop keeps going; because
 * Handler never returns, callers must run it on its own thread.
 */
using DataCapture_MA.Entity;
using DataCapture_MA.log4Net;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading;

namespace DataCapture_MA.DataHnadle
{
    public class AutoDeleteHistoryDate
    {

        public static void Handler()
        {
            while (true)
            {
                try
                {
                    using (DbModel db = new DbModel())
                    {
                        // CreateStamp is compared in Unix seconds: at 1,700,000,000 the cutoff is
                        // 1,697,408,000, which is 30 × 86,400 seconds earlier.
                        long beforeMonth = DateTimeOffset.Now.AddDays(-30).ToUnixTimeSeconds();
                        var expiredRobotInfo = db.RobotInfo.Where(x =>
                        x.CreateStamp < beforeMonth).ToList();
                        if (expiredRobotInfo.Count > 0)
                        {
                            db.RemoveRange(expiredRobotInfo);
                            db.SaveChanges();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log4NetHelper.WriteInfoLog(LogType.PushMes, "删除数据异常：" + JsonConvert.SerializeObject(ex));
                }
                // 3,600,000 ms is one hour; the wait also follows a failed pass.
                Thread.Sleep(3600000);
            }
        }
    }
}
