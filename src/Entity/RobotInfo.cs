namespace DataCapture_MA.Entity
{
    /// <summary>
    /// One status snapshot of a robot arm per row. The hourly cleanup deletes rows whose
    /// CreateStamp is more than thirty days old, in Unix seconds. A stamp in milliseconds would
    /// never fall below that cutoff, so it would never be removed. A stamp of zero is older than
    /// any cutoff, so that row goes on the next pass. CreateTime, UpdateTime and IsDelete play no
    /// part in that cleanup, and rows are removed rather than flagged.
    /// </summary>
    public class RobotInfo
    {
        /// <summary>
        /// An int key named Id, so by EF Core convention the database generates it on insert. Leave
        /// it unset when adding.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        ///  告警数量
        /// </summary>
        public int WarnningNum { get; set; }
        /// <summary>
        /// 告警内容
        /// </summary>
        public string WarnningContent { get; set; }
        /// <summary>
        /// 是否有暂停指令
        /// </summary>
        public bool StopInfo { get; set; }
        /// <summary>
        /// 程序名称
        /// </summary>
        public string ProgramName { get; set; }
        /// <summary>
        /// 机器人型号
        /// </summary>
        public string RobotModel { get; set; }
        /// <summary>
        /// 机器人序列号
        /// </summary>
        public string RobotSerialNo { get; set; }
        /// <summary>
        /// 系统版本  
        /// </summary>
        public string SysteamVersion { get; set; }
        /// <summary>
        /// 运行时长
        /// </summary>
        public string RunTime { get; set; }
        /// <summary>
        /// 电池电量状态
        /// </summary>
        public string BatteryStatus { get; set; }
        /// <summary>
        /// 安全系统状态
        /// </summary>
        public string SecuritySysteamStatus { get; set; }
        /// <summary>
        /// 机器人急停状态
        /// </summary>
        public bool EmergencyStop { get; set; }
        /// <summary>
        /// cpu利用率
        /// </summary>
        public string CpuAvailabeRate { get; set; }
        /// <summary>
        /// 内存使用率
        /// </summary>
        public int MemerySpace { get; set; }
        /// <summary>
        /// 机器人模式
        /// </summary>
        public string RobotMode { get; set; }
        /// <summary>
        /// 机械臂运行状态
        /// </summary>
        public bool RobotStop { get; set; }
        /// <summary>
        /// 机械手使能状态
        /// </summary>
        public bool HandActivate { get; set; }
        /// <summary>
        /// 程序运行速度
        /// </summary>
        public string ProgrameSpeed { get; set; }
        /// <summary>
        /// 程序运行状态
        /// </summary>
        public string ProgrameStatus { get; set; }
        /// <summary>
        /// 电机温度
        /// </summary>
        public string MotorTemperature { get; set; }
        /// <summary>
        /// 电机电流
        /// </summary>
        public string CurrentElectricity { get; set; }
        /// <summary>
        /// 力矩
        /// </summary>
        public string TorqueForce { get; set; }
        /// <summary>
        /// 力矩方向
        /// </summary>
        public string TorqueSpeed { get; set; }
        /// <summary>
        /// 基坐标系编号
        /// </summary>
        public string BaseCoordinateNo { get; set; }
        /// <summary>
        /// 使用工具编号
        /// </summary>
        public string UseToolNo { get; set; }
        /// <summary>
        /// TCP坐标
        /// </summary>
        public string TcpCoordinate { get; set; }
        /// <summary>
        /// 六轴角度
        /// </summary>
        public string AxisAngle { get; set; }
        /// <summary>
        /// 电机位置
        /// </summary>
        public string MotorLocation { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 创建时间戳
        /// </summary>
        public long CreateStamp { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateTime { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDelete { get; set; }
    }
}
