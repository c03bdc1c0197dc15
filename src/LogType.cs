/*
 * Numbers the log categories Receive, PushMes and Error, starting at 1.
 */
namespace DataCapture_MA
{
    public enum LogType
    {
        Receive = 1,

        PushMes = 2,

        Error = 3,
    }
}
