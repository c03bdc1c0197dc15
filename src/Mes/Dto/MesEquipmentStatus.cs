namespace DataCapture_MA.Mes.Dto
{
    /// <summary>
    /// Current status text for one device, sent as equipment status.
    /// </summary>
    public class MesEquipmentStatus
    {
        /// <summary>
        /// 设备编号
        /// </summary>
        public string EquipSerial { get; set; }
        /// <summary>
        /// 当前状态
        /// </summary>
        public string CurrentStatus { get; set; }
    }
}
