/*
 * Holds one static lookup that renames field names reported by a robot machine driver (keys) to
 * the target property names (values) that the capture code writes. Keys are matched literally, so
 * suffixes such as "[]" or "%" must be part of the lookup string; for example, "MSGBUF" yields
 * "WarnningContent".
 */
using System.Collections.Generic;

namespace DataCapture_MA.Const
{
    /// <summary>
    /// The mapping lives in a public static mutable field, so every caller shares one instance and
    /// any change made at runtime is seen by all of them.
    /// </summary>
    public class DictMapping
    {
        /// <summary>
        /// The constructor does nothing; the map is filled by the static initializer, and adding a
        /// duplicate key there throws during type initialization, because the collection
        /// initializer calls Add.
        /// </summary>
        public DictMapping(){}

        /// <summary>
        /// 采集机器目标属性 字段
        /// |=>  A机器驱动提供的字段
        ///    |=>    B目标字段
        /// </summary>
        public static IDictionary<string, string> fieldMapping = new Dictionary<string, string>
        {
            //{"A", "B"}   示列
            { "ENUMBER", "WarnningNum" },
            { "ROBTRAFO[]", "RobotModel" },
            { "KR_SERIALNO", "RobotSerialNo" },
            { "RCV_INFO[]", "SysteamVersion" },
            { "ROBRUNTIME", "RunTime" },
            { "ACCU_STATE", "BatteryStatus" },
            { "STOPMESS", "EmergencyStop" },
            { "PRO_STATE", "ProgrameStatus" },
            { "PRO_NAME[]", "ProgramName" },
            { "SAFE_FS_STATE", "SecuritySysteamStatus" },
            { "MOT_TEMP[]", "MotorTemperature" },
            { "ALARM_STOP", "StopInfo" },
            { "MODE_OP", "RobotMode" },
            { "ROB_STOPPED", "RobotStop" },
            { "OV_PRO", "ProgrameSpeed" },
            { "POS_ACT", "TcpCoordinate" },
            { "CPUUSAGE_%", "CpuAvailabeRate" },
            { "RAMUSAGE_MB", "MemerySpace" },
            { "KDO_ACT", "HandActivate" },
            { "CURR_ACT[]", "CurrentElectricity" },
            { "TORQUE_AXIS_ACT[]", "TorqueForce" },
            { "VEL_AXIS_ACT[]", "TorqueSpeed" },
            { "ACT_BASE", "BaseCoordinateNo" },
            { "ACT_TOOL", "UseToolNo" },
            { "AXIS_ACT", "AxisAngle" },
            { "AXIS_MOT", "MotorLocation" },
            { "MSGBUF", "WarnningContent" }

        };
    }
}
