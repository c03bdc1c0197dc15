/*
 * Saves one request record row per call through a DbModel context, stamped with the machine host
 * name and local time. Any failure while building or saving the row is caught and written to the
 * error log, so recording never interrupts the HTTP call that requested it.
 */
using DataCapture_MA.log4Net;
using DataCapture_MA.Util;
using System;

namespace DataCapture_MA.HttpHelper
{
    public class HttpRequestRecordHandels
    {
        /// <summary>
        /// 记录http请求信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <param name="guid"></param>
        /// <param name="retResult"></param>
        public static void WriteRequestRecord<T>(string host,string url, T param, Guid guid, string retResult = "")
        {
            Entity.HttpRequestRecord httpRecord = null;
            try
            {
                // direction is always 2 for rows written here. remark carries the caller's
                // correlation guid, while Id is new for each row, so a recorded request yields two
                // rows sharing one remark. CreateTime has only second precision, so both rows of a
                // fast request often show the same time.
                httpRecord = new Entity.HttpRequestRecord()
                {
                    Id = Guid.NewGuid().ToString(),
                    direction = 2,
                    happenHost = MachineHelper.GetHostName(),
                    remark = guid.ToString(),
                    host = host,
                    url = url,
                    retResult = retResult,
                    param = Newtonsoft.Json.JsonConvert.SerializeObject(param),
                    CreateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                };

                // A context is created and disposed for each row, so every record is saved on its
                // own.
                using (Entity.DbModel dbModel = new Entity.DbModel())
                {
                    dbModel.HttpRequestRecord.Add(httpRecord);
                    dbModel.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The exception is serialized to JSON text and logged under LogType.Error through
                // the "_Error" logger.
                Log4NetHelper.WriteErrorLog(LogType.Error, $"记录请求日志出现异常:{Newtonsoft.Json.JsonConvert.SerializeObject(ex)},ex:{Newtonsoft.Json.JsonConvert.SerializeObject(ex)}");
            }
        }
    }
}
