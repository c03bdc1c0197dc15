using DataCapture_MA.Entity;
using DataCapture_MA.Util;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataCapture_MA.Tests
{
    /// <summary>
    /// Starts the program's own Main once per test run, on a background thread, and waits until it
    /// listens on receivePort of the tests' App.config.
    /// </summary>
    public static class Service
    {
        public static readonly int Port = int.Parse(ConfigHelper.GetConfigString("receivePort"));

        static Service()
        {
            new Thread(() => Program.Main(new string[0])) { IsBackground = true }.Start();
            WaitFor(() => IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == Port));
        }

        public static void Start()
        {
        }

        /// <summary>
        /// Polls for up to 30 s; fails the test when the condition never holds.
        /// </summary>
        public static T WaitFor<T>(Func<T> get, int seconds = 30)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                T value = get();
                if (value != null && !value.Equals(false))
                {
                    return value;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("condition not met in " + seconds + " s");
        }

        public static RobotInfo Row(string serialNo)
        {
            return WaitFor(() =>
            {
                using (DbModel db = new DbModel())
                {
                    return db.RobotInfo.FirstOrDefault(x => x.RobotSerialNo == serialNo);
                }
            });
        }
    }
}
