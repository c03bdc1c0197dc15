/*
 * Wraps a log4net ILog chosen by name and sends messages to it by level. Init picks the logger
 * from a LogType plus a suffix and must run before any writing call, because m_Log stays null
 * until then and writing would throw a NullReferenceException. Error, Warning, Info and Debug each
 * forward to WriteLog, which maps the level onto the matching ILog method.
 */
using System;

namespace DataCapture_MA.log4Net
{
    class C_LogWriter
    {
        /// <summary>
        /// 日志类
        /// </summary>
        private log4net.ILog m_Log;
        public void Init(LogType _LogType, String suffix)
        {
            // Example: LogType.Error with suffix "_Error" gives the logger name "Error_Error"; the
            // log4net configuration decides by that name where the messages go.
            String typeName = _LogType.ToString() + suffix;
            m_Log = log4net.LogManager.GetLogger(typeName);
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public void Error(string message, Exception ex)
        {
            WriteLog(LogLevel.Error, message, ex);
        }
        /// <summary>
        /// 记录警告日志
        /// </summary>
        /// <param name="message"></param>
        public void Warning(string message)
        {
            WriteLog(LogLevel.Warning, message);
        }

        /// <summary>
        /// 记录信息日志
        /// </summary>
        /// <param name="message"></param>
        public void Info(string message)
        {
            WriteLog(LogLevel.Info, message);
        }

        /// <summary>
        /// 记录调试日志
        /// </summary>
        /// <param name="message"></param>
        public void Debug(string message)
        {
            WriteLog(LogLevel.Debug, message);
        }

        /// <summary>
        /// 日志输出
        /// </summary>
        /// <param name="logLevel"></param>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        private void WriteLog(LogLevel logLevel, string message, Exception ex = null)
        {
            switch (logLevel)
            {
                case LogLevel.Debug:
                    m_Log.Debug(message);
                    break;
                case LogLevel.Error:
                    // Only the error level passes an exception on, and ex may be null when the
                    // caller supplies none.
                    m_Log.Error(message, ex);
                    break;
                case LogLevel.Info:
                    m_Log.Info(message);
                    break;
                case LogLevel.Warning:
                    m_Log.Warn(message);
                    break;
                // Any other LogLevel value is dropped without writing anything.
                default:
                    break;
            }
        }
    }
}
