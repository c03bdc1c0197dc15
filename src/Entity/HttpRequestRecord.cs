/*
 * Plain entity, with no logic, for one logged HTTP exchange, stored through
 * DbModel.HttpRequestRecord.
 */
namespace DataCapture_MA.Entity
{
    // http请求记录实体类
    public class HttpRequestRecord
    {
        public string Id { get; set; }
        //货物附属号
        public string CargoNo { get; set; }
        //机械臂序列号
        public string SerialNumber { get; set; }
        public string OrderNo { get; set; }
        //扫码枪系列号
        public string SalverCode { get; set; }
        //交互关键字1
        public string key1 { get; set; }
        //交互关键字2
        public string key2 { get; set; }
        //0-调度系统请求机器人 1-机器人请求调度系统
        public int? direction { get; set; }
        //完整方法名称
        public string fullFun { get; set; }
        public string host { get; set; }
        public string url { get; set; }
        public string param { get; set; }
        public string retResult { get; set; }
        public string remark { get; set; }
        public string happenHost { get; set; }
        /// <summary>
        /// Kept only as text, with no numeric stamp, so the 30-day purge, which filters RobotInfo
        /// on CreateStamp, does not reach these records.
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// Nullable, so a record can be saved without an outcome.
        /// </summary>
        public bool? result { get; set; }
    }
}
