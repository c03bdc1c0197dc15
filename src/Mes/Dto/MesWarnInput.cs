namespace DataCapture_MA.Mes.Dto
{
    /// <summary>
    /// One alarm raised by one device; the alarm code travels as text.
    /// </summary>
    public class MesWarnInput
    {
        /// <summary>
        /// 机台序列号 
        /// </summary>
        public string EquipSerial { get; set; }
        /// <summary>
        /// 告警编号
        /// </summary>
        public string AlarmCode { get; set; }
        /// <summary>
        /// 告警描述
        /// </summary>
        public string AlarmDesc { get; set; }
    }
}
