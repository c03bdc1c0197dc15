/*
 * A nested type inside the partial CacheWarningDict class that pairs a warning code string with
 * its warning content text.
 */
using DataCapture_MA.AutoMapperConfig;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;

namespace DataCapture_MA.Const
{
    public partial class CacheWarningDict
    {
        public class WarnContenAndCode
        {

            public string WarningCode { get; set; }
            public string WarningContent { get; set; }
        }
    }
}
