namespace DataCapture_MA.Const
{
    using System.Collections.Generic;

    /// <summary>
    /// 新增费用预警报警字典表
    /// </summary>
    public partial class CacheWarningDict
    {
        /// <summary>
        /// 新增费用预警报警字典表
        /// </summary>
        public static IDictionary<string, WarnContenAndCode> WarningDict;
    }
}
