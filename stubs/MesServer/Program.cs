using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace DataCapture_MA.MesServer
{
    /// <summary>
    /// Stand-in for the plant's MES, which can't be had here. It prints each POST it receives and
    /// answers {"statusCode":0} for a JSON object with a non-empty RobotSerialNo, {"statusCode":1}
    /// otherwise. Usage: dotnet run --project stubs/MesServer [PREFIX]; the default prefix is the
    /// mesHost of src/App.config.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:6080/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
            listener.Start();
            Console.WriteLine("MES stand-in listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                int statusCode = 1;
                try
                {
                    if (JToken.Parse(body) is JObject report && !string.IsNullOrEmpty((string)report["RobotSerialNo"]))
                    {
                        statusCode = 0;
                    }
                }
                catch (Exception)
                {
                    // Not JSON: refused.
                }
                Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {context.Request.HttpMethod} {context.Request.Url.AbsolutePath} -> statusCode {statusCode}");
                Console.WriteLine(body);
                byte[] reply = Encoding.UTF8.GetBytes("{\"statusCode\":" + statusCode + "}");
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }
    }
}
