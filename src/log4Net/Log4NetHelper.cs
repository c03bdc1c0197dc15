/*
 * Static entry points that build a fresh C_LogWriter on every call, initialize it with the log
 * type plus an "_Error" or "_Info" suffix, and write one message. Error and info messages for the
 * same LogType therefore go to two differently named log4net loggers.
 */
using System;

namespace DataCapture_MA.log4Net
{
    public class Log4NetHelper
    {
        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="_LogType">类型</param>
        /// <param name="msg">msg</param>
        /// <param name="ex">Exception</param>
        public static void WriteErrorLog(LogType _LogType, string msg, Exception ex = null)
        {
            // No writer is cached; log4net looks the logger up by name on each call.
            C_LogWriter _LogWriter = new C_LogWriter();
            _LogWriter.Init(_LogType, "_Error");
            _LogWriter.Error(msg, ex);
        }

        /// <summary>
        /// 记录Info日志
        /// </summary>
        /// <param name="_LogType">类型</param>
        /// <param name="msg">msg</param>
        public static void WriteInfoLog(LogType _LogType, string msg)
        {
            C_LogWriter _LogWriter = new C_LogWriter();
            _LogWriter.Init(_LogType, "_Info");
            _LogWriter.Info(msg);
        }
    }
}
