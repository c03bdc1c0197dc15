/*
 * Gives the local machine's host name as DNS resolution reports it.
 */
using System.Net;

namespace DataCapture_MA.Util
{
    public class MachineHelper
    {
        public static string GetHostName()
        {
            return Dns.GetHostName();
        }
    }
}
