using log4net;
using log4net.Config;

namespace DataCapture_MA.log4Net
{
    /// <summary>
    /// 日志级别
    /// </summary>
    internal enum LogLevel
    {
        //
        // 摘要:
        //     错误
        Error,
        //
        // 摘要:
        //     调试
        Debug,
        //
        // 摘要:
        //     警告
        Warning,
        //
        // 摘要:
        //     关键
        Info
    }
}
