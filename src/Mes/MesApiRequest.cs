using DataCapture_MA.HttpHelper;
using DataCapture_MA.Util;

namespace DataCapture_MA.Mes
{
    /// <summary>
    /// Static entry points for the three production-system reports. Host and API paths are read
    /// once from configuration when the class is first used, so later changes to the config need a
    /// restart.
    /// </summary>
    public class MesApiRequest
    {
        /// <summary>
        /// MES地址
        /// </summary>
        private static string mesHost =  ConfigHelper.GetConfigString("mesHost");
        /// <summary>
        /// 上报告警Api
        /// </summary>
        private static string warningApi =  ConfigHelper.GetConfigString("warningApi");
        /// <summary>
        /// 上报设备状态Api
        /// </summary>
        private static string equipmentStatusApi =  ConfigHelper.GetConfigString("equipmentStatusApi");
        /// <summary>
        /// 上报设备信息Api
        /// </summary>
        private static string equipmentInfoApi =  ConfigHelper.GetConfigString("equipmentInfoApi");
        /// <summary>
        /// 上报机台警告请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input"></param>
        /// <returns></returns>
        public static MesResult PushEquipmentWarning<T>(T input) {
            // No headers are sent and recording is off by default, so these calls never write to
            // the request record table. A null result means the reply was empty or deserialized to
            // null.
            return HttpRequesHelper.PostHttpRequest<T, MesResult>(mesHost, warningApi, input, null);
        }

        /// <summary>
        /// 上报设备状态请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input"></param>
        /// <returns></returns>
        public static MesResult PushEquipmentStatus<T>(T input)
        {
            return HttpRequesHelper.PostHttpRequest<T, MesResult>(mesHost, equipmentStatusApi, input, null);
        }

        /// <summary>
        /// 上报机台信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input"></param>
        /// <returns></returns>
        public static MesResult PushEquipmentInfo<T>(T input)
        {
            return HttpRequesHelper.PostHttpRequest<T, MesResult>(mesHost, equipmentInfoApi, input, null);
        }
    }
}
