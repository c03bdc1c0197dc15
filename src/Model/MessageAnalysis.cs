using System.Collections.Generic;

namespace DataCapture_MA.Model
{
    /// <summary>
    /// Parsed robot data in one flat record: warning, program, system, safety, motion and
    /// coordinate fields are kept as the strings read, apart from the few int and bool values.
    /// Warnings holds the per-entry warning list, while WarnningNum and WarnningContent carry a
    /// single warning's number and text.
    /// </summary>
    public class MessageAnalysis
    {
        /// <summary>
        /// 警告编号
        /// </summary>
        public int WarnningNum { get; set; }
        /// <summary>
        /// 警告内容
        /// </summary>
        public string WarnningContent { get; set; }
        /// <summary>
        /// 是否有提示信息标志
        /// </summary>
        public bool StopInfo { get; set; }
        /// <summary>
        /// 程序名
        /// </summary>
        public string ProgramName { get; set; }
        /// <summary>
        /// 程序运行状态
        /// </summary>
        public string ProgrameStatus { get; set; }
        /// <summary>
        /// 机器人型号
        /// </summary>
        public string RobotModel { get; set; }
        /// <summary>
        /// 机器人的序列号
        /// </summary>
        public string RobotSerialNo { get; set; }
        /// <summary>
        /// 系统版本号
        /// </summary>
        public string SysteamVersion { get; set; }
        /// <summary>
        /// 运行时长
        /// </summary>
        public string RunTime { get; set; }
        /// <summary>
        /// 电池状态
        /// </summary>
        public string BatteryStatus { get; set; }
        /// <summary>
        /// 安全系统运行状态
        /// </summary>
        public string SecuritySysteamStatus { get; set; }
        /// <summary>
        /// 是否急停标志
        /// </summary>
        public bool EmergencyStop { get; set; }
        /// <summary>
        /// CPU可用率
        /// </summary>
        public string CpuAvailabeRate { get; set; }
        /// <summary>
        /// 内存大小
        /// </summary>
        public int MemerySpace { get; set; }
        /// <summary>
        /// No description is given for this field; it sits beside RobotStop and HandActivate and is
        /// kept as a string.
        /// </summary>
        public string RobotMode { get; set; }
        /// <summary>
        /// 机器人是否停止
        /// </summary>
        public bool RobotStop { get; set; }
        /// <summary>
        /// 是否激活
        /// </summary>
        public bool HandActivate { get; set; }
        /// <summary>
        /// 程序运行速度
        /// </summary>
        public string ProgrameSpeed { get; set; }
        /// <summary>
        /// 电机温度
        /// </summary>
        public string MotorTemperature { get; set; }
        /// <summary>
        /// 当前电流
        /// </summary>
        public string CurrentElectricity { get; set; }
        /// <summary>
        /// 力矩百分比
        /// </summary>
        public string TorqueForce { get; set; }
        /// <summary>
        /// 力矩转速
        /// </summary>
        public string TorqueSpeed { get; set; }
        /// <summary>
        /// 基准坐标号
        /// </summary>
        public string BaseCoordinateNo { get; set; }
        /// <summary>
        /// 使用的工具号
        /// </summary>
        public string UseToolNo { get; set; }
        /// <summary>
        /// TCP坐标
        /// </summary>
        public string TcpCoordinate { get; set; }
        /// <summary>
        /// 机器人和6个轴角度的关节
        /// </summary>
        public string AxisAngle { get; set; }
        /// <summary>
        /// 电机位置
        /// </summary>
        public string MotorLocation { get; set; }
        /// <summary>
        /// 警告/报警信息
        /// </summary>
        public List<WarningInfo> Warnings { get; set; }
    }
    /// <summary>
    /// Payload shape with the same fields as MessageAnalysis, except the run state is named
    /// RobotStatus and the warning list WarningInfos. Any mapping between the two types by matching
    /// names will not fill these two from ProgrameStatus and Warnings without an explicit rule.
    /// </summary>
    public class ParamForMes {
        /// <summary>
        /// 警告编号
        /// </summary>
        public int WarnningNum { get; set; }
        /// <summary>
        /// 警告内容
        /// </summary>
        public string WarnningContent { get; set; }
        /// <summary>
        /// 是否有提示信息标志
        /// </summary>
        public bool StopInfo { get; set; }
        /// <summary>
        /// 程序运行状态
        /// </summary>
        public string RobotStatus { get; set; }
        /// <summary>
        /// 程序名
        /// </summary>
        public string ProgramName { get; set; }
        /// <summary>
        /// 机器人型号
        /// </summary>
        public string RobotModel { get; set; }
        /// <summary>
        /// 机器人的序列号
        /// </summary>
        public string RobotSerialNo { get; set; }
        /// <summary>
        /// 系统版本号
        /// </summary>
        public string SysteamVersion { get; set; }
        /// <summary>
        /// 运行时长
        /// </summary>
        public string RunTime { get; set; }
        /// <summary>
        /// 电池状态
        /// </summary>
        public string BatteryStatus { get; set; }
        /// <summary>
        /// 安全系统运行状态
        /// </summary>
        public string SecuritySysteamStatus { get; set; }
        /// <summary>
        /// 是否急停标志
        /// </summary>
        public bool EmergencyStop { get; set; }
        /// <summary>
        /// CPU可用率
        /// </summary>
        public string CpuAvailabeRate { get; set; }
        /// <summary>
        /// 内存大小
        /// </summary>
        public int MemerySpace { get; set; }
        /// <summary>
        /// Same undocumented field as in MessageAnalysis; keep the name identical so name-based
        /// mapping still copies it.
        /// </summary>
        public string RobotMode { get; set; }
        /// <summary>
        /// 机器人是否停止
        /// </summary>
        public bool RobotStop { get; set; }
        /// <summary>
        /// 是否激活
        /// </summary>
        public bool HandActivate { get; set; }
        /// <summary>
        /// 程序运行速度
        /// </summary>
        public string ProgrameSpeed { get; set; }
        /// <summary>
        /// 电机温度
        /// </summary>
        public string MotorTemperature { get; set; }
        /// <summary>
        /// 当前电流
        /// </summary>
        public string CurrentElectricity { get; set; }
        /// <summary>
        /// 力矩百分比
        /// </summary>
        public string TorqueForce { get; set; }
        /// <summary>
        /// 力矩转速
        /// </summary>
        public string TorqueSpeed { get; set; }
        /// <summary>
        /// 基准坐标号
        /// </summary>
        public string BaseCoordinateNo { get; set; }
        /// <summary>
        /// 使用的工具号
        /// </summary>
        public string UseToolNo { get; set; }
        /// <summary>
        /// TCP坐标
        /// </summary>
        public string TcpCoordinate { get; set; }
        /// <summary>
        /// 机器人和6个轴角度的关节
        /// </summary>
        public string AxisAngle { get; set; }
        /// <summary>
        /// 电机位置
        /// </summary>
        public string MotorLocation { get; set; }
        /// <summary>
        /// 警告信息
        /// </summary>
        public List<WarningInfo> WarningInfos { get; set; }
    }
  
    /// <summary>
    /// One warning entry. All three values, the code included, are strings, so a numeric code
    /// arrives as text and is never parsed here.
    /// </summary>
    public class WarningInfo {
        /// <summary>
        /// 警告缓存
        /// </summary>
        public string WarningCache { get; set; }
        /// <summary>
        /// 警告编号
        /// </summary>
        public string WarningCode { get; set; }
        /// <summary>
        ///警告内容
        /// </summary>
        public string WarningContent { get; set; }
    }
}
