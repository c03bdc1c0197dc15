namespace DataCapture_MA.Mes.Dto
{
    /// <summary>
    /// One parameter value with its description for one device, sent as equipment info.
    /// </summary>
    public class MesEquipmentInfo
    {
        /// <summary>
        /// 设备编号
        /// </summary>
        public string EquipSerial { get; set; }
        /// <summary>
        /// 参数值
        /// </summary>
        public string ParameterValue { get; set; }
        /// <summary>
        /// 参数描述
        /// </summary>
        public string ParameterDesc { get; set; }

    }
}
