/*
 * Reads log4net.config and WarningDict.json from the executable's folder, sets up the mapper and
 * the database schema, and starts the cleanup thread. It then accepts TCP connections one at a
 * time, reads each to its end and hands the text to ReceiveDataHandle.AnalysisMeassage. All setup
 * runs before the port opens, so no message is parsed without the mapping and the warning
 * dictionary.
 */
using AutoMapper;
using DataCapture_MA.Const;
using DataCapture_MA.DataHnadle;
using DataCapture_MA.Entity;
using DataCapture_MA.Util;
using log4net;
using log4net.Config;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DataCapture_MA
{
    public class Program
    {
        /// <summary>
        /// Sets up logging, mapping, the warning dictionary and the tables, starts the hourly
        /// cleanup, then serves the receive port forever: one connection carries one message.
        /// </summary>
        public static void Main(string[] args)
        {
            string baseDir = AppContext.BaseDirectory;
            XmlConfigurator.Configure(LogManager.GetRepository(typeof(Program).Assembly), new FileInfo(Path.Combine(baseDir, "log4net.config")));
            Mapper.Initialize(cfg => cfg.AddProfile<AutoMapperConfig.MapperConfiguration>());
            // A missing or malformed WarningDict.json throws here and stops startup before the
            // listener exists.
            CacheWarningDict.WarningDict = JsonConvert.DeserializeObject<Dictionary<string, CacheWarningDict.WarnContenAndCode>>(File.ReadAllText(Path.Combine(baseDir, "WarningDict.json")));
            using (DbModel db = new DbModel())
            {
                // EnsureCreated builds the schema only when the database is absent and leaves an
                // existing one unchanged.
                db.Database.EnsureCreated();
            }
            new Thread(AutoDeleteHistoryDate.Handler) { IsBackground = true }.Start();
            TcpListener listener = new TcpListener(IPAddress.Any, int.Parse(ConfigHelper.GetConfigString("receivePort")));
            listener.Start();
            while (true)
            {
                // Connections are served one after another. ReadToEnd returns only when the sender
                // closes its side, so a client that keeps its connection open holds up every later
                // one.
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                {
                    ReceiveDataHandle.AnalysisMeassage(reader.ReadToEnd());
                }
            }
        }
    }
}
