/*
 * Parses an incoming tag-delimited text message into a MessageAnalysis and then starts background
 * work: saving a database row and pushing equipment status, equipment info and, when alarms are
 * present, warnings to MES. AnalysisMeassage drives the flow. It fills properties by reflection
 * from DictMapping.fieldMapping, builds alarm text with GetErrorMsg, turns that text into
 * WarningInfo entries with WarningInfoHandle, and starts each push and the save with Task.Run
 * without awaiting them. All tasks share the same MessageAnalysis instance, and Warnings is
 * assigned before any task starts.
 */
using AutoMapper;
using DataCapture_MA.Const;
using DataCapture_MA.Entity;
using DataCapture_MA.log4Net;
using DataCapture_MA.Mes;
using DataCapture_MA.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace DataCapture_MA.DataHnadle
{
    public class ReceiveDataHandle
    {
        /// <summary>
        /// Maps the message to a RobotInfo row with AutoMapper and stores Warnings as JSON text;
        /// when Warnings is null, Newtonsoft writes the text "null". CreateTime is a local-time
        /// string, while CreateStamp is Unix seconds. Any failure, including in the mapping, is
        /// logged and swallowed.
        /// </summary>
        public static void SaveDataForDatabase(MessageAnalysis messageAnalysis)
        {
            try
            {
                using (DbModel dbModel = new DbModel())
                {
                    var Robot = Mapper.Map<MessageAnalysis, RobotInfo>(messageAnalysis);
                    Robot.WarnningContent = JsonConvert.SerializeObject(messageAnalysis.Warnings);
                    Robot.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    Robot.CreateStamp = DateTimeOffset.Now.ToUnixTimeSeconds();
                    dbModel.RobotInfo.Add(Robot);
                    dbModel.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteErrorLog(LogType.Receive, "保存至数据库异常：" + ex.Message);
            }
        }

        /// <summary>
        /// Retries the warning push up to five times. Each attempt ends the loop on statusCode 0. A
        /// null or non-zero result waits 2 seconds and then counts as an attempt. An exception
        /// counts as an attempt with no wait. For example, num runs through 0 to 4 across five
        /// calls, and the check at num 5 stops the loop. This blocks its thread, so it is only
        /// called through Task.Run.
        /// </summary>
        public static void SendWarnForMes(MessageAnalysis messageAnalysis)
        {
            int num = 0;
            Log4NetHelper.WriteInfoLog(LogType.PushMes, "推送设备完整信息：" + JsonConvert.SerializeObject(messageAnalysis));
            while (true)
            {
                try
                {
                    if (num >= 5)
                    {
                        Log4NetHelper.WriteErrorLog(LogType.PushMes, "推送设备报警信息失败停止推送");
                        break;
                    }
                    MesResult pushRes = MesApiRequest.PushEquipmentWarning(messageAnalysis);
                    if (pushRes != null && pushRes.statusCode == 0)
                    {
                        Log4NetHelper.WriteInfoLog(LogType.PushMes, "推送设备报警消息至mes成功，返回：" + JsonConvert.SerializeObject(pushRes));
                        break;
                    }
                    else
                    {
                        Log4NetHelper.WriteErrorLog(LogType.PushMes, "推送设备报警消息至mes失败，返回：" + JsonConvert.SerializeObject(pushRes));
                        Thread.Sleep(2000);
                        num++;
                    }
                }
                catch (Exception ex)
                {
                    Log4NetHelper.WriteErrorLog(LogType.PushMes, "推送报警消息至mes失败：" + ex.Message);
                    num++;
                }
            }
        }

        /// <summary>
        /// Same five-attempt retry loop as SendWarnForMes, calling PushEquipmentStatus instead.
        /// </summary>
        public static void SendEquipmentStatusForMes(MessageAnalysis messageAnalysis)
        {
            int num = 0;
            Log4NetHelper.WriteInfoLog(LogType.PushMes, "推送设备完整信息：" + JsonConvert.SerializeObject(messageAnalysis));
            while (true)
            {
                try
                {
                    if (num >= 5)
                    {
                        Log4NetHelper.WriteErrorLog(LogType.PushMes, "推送设备状态信息失败停止推送");
                        break;
                    }
                    MesResult pushRes = MesApiRequest.PushEquipmentStatus(messageAnalysis);
                    if (pushRes != null && pushRes.statusCode == 0)
                    {
                        Log4NetHelper.WriteInfoLog(LogType.PushMes, "推送设备状态消息至mes成功，返回：" + JsonConvert.SerializeObject(pushRes));
                        break;
                    }
                    else
                    {
                        Log4NetHelper.WriteErrorLog(LogType.PushMes, "推送设备状态消息至mes失败，返回：" + JsonConvert.SerializeObject(pushRes));
                        Thread.Sleep(2000);
                        num++;
                    }
                }
                catch (Exception ex)
                {
                    Log4NetHelper.WriteErrorLog(LogType.PushMes, "推送设备状态消息至mes失败：" + ex.Message);
                    num++;
                }
            }
        }

        /// <summary>
        /// Same five-attempt retry loop as SendWarnForMes, calling PushEquipmentInfo instead.
        /// </summary>
        public static void SendEquipmentInfoForMes(MessageAnalysis messageAnalysis)
        {
            int num = 0;
            Log4NetHelper.WriteInfoLog(LogType.PushMes, "推送设备完整信息：" + JsonConvert.SerializeObject(messageAnalysis));
            while (true)
            {
                try
                {
                    if (num >= 5)
                    {
                        Log4NetHelper.WriteErrorLog(LogType.PushMes, "推送设备信息失败停止推送");
                        break;
                    }
                    MesResult pushRes = MesApiRequest.PushEquipmentInfo(messageAnalysis);
                    if (pushRes != null && pushRes.statusCode == 0)
                    {
                        Log4NetHelper.WriteInfoLog(LogType.PushMes, "推送设备消息至mes成功，返回：" + JsonConvert.SerializeObject(pushRes));
                        break;
                    }
                    else
                    {
                        Log4NetHelper.WriteErrorLog(LogType.PushMes, "推送设备消息至mes失败，返回：" + JsonConvert.SerializeObject(pushRes));
                        Thread.Sleep(2000);
                        num++;
                    }
                }
                catch (Exception ex)
                {
                    Log4NetHelper.WriteErrorLog(LogType.PushMes, "推送消息至mes失败：" + ex.Message);
                    num++;
                }
            }
        }

        public static void AnalysisMeassage(string message)
        {
            try
            {
                MessageAnalysis messageAnalysis = new MessageAnalysis();
                // Each mapping key is a tag name in the message and each value is a
                // MessageAnalysis property name. The per-field try/catch lets one bad value fail
                // without stopping the other fields.
                foreach (var mapping in DictMapping.fieldMapping)
                {
                    try
                    {
                        string fieldName = mapping.Key;
                        string propertyName = mapping.Value;
                           
                        // 跳过MSGBUF类型的报错消息，单独处理
                        if (fieldName.Contains("MSGBUF")) continue;

                        // The lazy group takes only the first occurrence of the tag. Because the
                        // default `.` does not match newlines, a value spread over several lines
                        // is not found.
                        string pattern = $"<{Regex.Escape(fieldName.Trim())}>(.*?)</{Regex.Escape(fieldName.Trim())}>";
                        Match match = Regex.Match(message, pattern);

                        if (!match.Success) continue;
                        
                        string value = match.Groups[1].Value.Trim();


                        // GetProperty is case-sensitive here, and names with no matching property
                        // are skipped silently.
                        PropertyInfo prop = typeof(MessageAnalysis).GetProperty(propertyName);
                        if (prop == null) continue;
                        // int.Parse throws on an empty or non-numeric value, and bool.Parse
                        // accepts only "true" or "false" in any case, so "1" fails. Such failures
                        // are logged by the inner catch, and the property keeps its default value.
                        if (prop.PropertyType == typeof(int))
                        {
                            prop.SetValue(messageAnalysis, int.Parse(value));
                        }
                        else if (prop.PropertyType == typeof(bool))
                        {
                            prop.SetValue(messageAnalysis, bool.Parse(value));
                        }
                        else
                        {
                            // Every other property type receives the raw string, so a property of
                            // another type throws here and is logged like a parse failure.
                            prop.SetValue(messageAnalysis, value);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4NetHelper.WriteErrorLog(LogType.Receive, "获取消息赋值失败:" + ex.Message);
                    }
                }
                Log4NetHelper.WriteInfoLog(LogType.Receive, JsonConvert.SerializeObject(messageAnalysis));
                // An empty result means no alarm was reported or the alarm text could not be read.
                // A non-empty result can still yield an empty warning list if it holds only the
                // ENUMBER element.
                string errMsg = GetErrorMsg(message);
                if (!string.IsNullOrEmpty(errMsg))
                {
                    // 处理报警数据
                    var warnings = WarningInfoHandle(errMsg);
                    messageAnalysis.Warnings = warnings;
                    Log4NetHelper.WriteInfoLog(LogType.Receive, "报警信息：" + JsonConvert.SerializeObject(warnings));
                    Task.Run(() => SendWarnForMes(messageAnalysis));
                }

                // The save runs on a pool thread and is not awaited. This method returns before
                // the row is written, and save errors are only logged inside SaveDataForDatabase.
                Task.Run(() => SaveDataForDatabase(messageAnalysis));
                // The status and info pushes run for every message, whether or not an alarm was
                // found.
                Task.Run(() => SendEquipmentStatusForMes(messageAnalysis));
                Task.Run(() => SendEquipmentInfoForMes(messageAnalysis));
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteErrorLog(LogType.Receive, "解析收到消息异常:" + ex.Message);
            }
        }

        /// <summary>
        /// Builds a string from the ENUMBER element followed by the first N MSGBUF[k].NR elements,
        /// where N is the ENUMBER value, one per line. For example, if ENUMBER is 2 and three
        /// MSGBUF elements exist, the result holds the ENUMBER line plus the first two. Returns ""
        /// when ENUMBER is 0. Returns "" when ENUMBER is missing, because errNum stays "0" and
        /// nothing is appended. Also returns "" when a non-numeric ENUMBER reaches Convert.ToInt32
        /// and throws.
        /// </summary>
        private static string GetErrorMsg(string message)
        {
            try
            {
                string errNumPattern = "(<ENUMBER>.*?<\\/ENUMBER>)";
                Match errNumMatch = Regex.Match(message, errNumPattern);
                string errMsgPattern = "(<MSGBUF\\[\\d+\\].NR>.*?<\\/MSGBUF\\[\\d+\\].NR>)";
                MatchCollection errMsgMatchs = Regex.Matches(message, errMsgPattern);
                string tempStr = "";
                string errNum = "0";
                if (errNumMatch.Success)
                {
                    // The whole ENUMBER element is kept in the output, and its value is then read
                    // back from tempStr by a second match.
                    tempStr += errNumMatch.Groups[1].Value + Environment.NewLine;
                    string numPattern = "<ENUMBER>(.*?)</ENUMBER>";
                    Match numMatch = Regex.Match(tempStr, numPattern);
                    if (numMatch.Success)
                    {
                        errNum = numMatch.Groups[1].Value.Trim();
                        if (errNum == "0") return "";
                    }
                }
                int i = 0;
                foreach (Match item in errMsgMatchs)
                {
                    // Stops once the declared count is reached, so any extra MSGBUF elements are
                    // ignored. Fewer elements than the count simply end the loop early.
                    if (i >= Convert.ToInt32(errNum))
                    {
                        break;
                    }
                    tempStr += item.Groups[1].Value + Environment.NewLine;
                    i++;
                }
                return tempStr;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteErrorLog(LogType.Receive, "获取报警信息异常:" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Produces one WarningInfo for each MSGBUF[k].NR element in errMsg, in order; the ENUMBER
        /// line does not match this pattern. An element with blank content still adds an entry, but
        /// with no fields set.
        /// </summary>
        private static List<WarningInfo> WarningInfoHandle(string errMsg)
        {
            List<WarningInfo> list = new List<WarningInfo>();
            if (string.IsNullOrEmpty(errMsg))
            {
                return list;
            }
            string errMsgPattern = "<MSGBUF\\[\\d+\\].NR>(.*?)<\\/MSGBUF\\[\\d+\\].NR>";
            MatchCollection errMsgMatchs = Regex.Matches(errMsg, errMsgPattern);
            foreach (Match item in errMsgMatchs)
            {
                WarningInfo warningInfo = new WarningInfo();
                string errCatch = item.Groups[1].Value.Trim();
                if (!string.IsNullOrEmpty(errCatch))
                {
                    CacheWarningDict.WarnContenAndCode dictRes;
                    // Uses the trimmed element text as the dictionary key. When the key is not
                    // found, only WarningCache is set, and WarningContent and WarningCode keep
                    // their defaults.
                    CacheWarningDict.WarningDict.TryGetValue(errCatch, out dictRes);
                    if (dictRes != null)
                    {
                        warningInfo.WarningContent = dictRes.WarningContent?.Trim();
                        warningInfo.WarningCode = dictRes.WarningCode;
                    }
                    warningInfo.WarningCache = errCatch;
                }
                list.Add(warningInfo);
            }
            return list;
        }
    }
}
