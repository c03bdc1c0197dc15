/*
 * Sends JSON POST and plain GET requests through HTTPService and turns the response text into
 * typed objects, optionally saving each exchange to the database. Every method follows the same
 * path: create a correlation guid, write a request record if asked, call HTTPService for the host,
 * write a second record that carries the response, then deserialize a non-empty response.
 * PostHttpRequest and GetHttpRequest deserialize straight into T1 and fall back to default(T1).
 * The Common variants wrap T1 in ReturnBody and fall back to null. HTTP and JSON exceptions reach
 * the caller, while errors in saving records are caught and logged inside
 * HttpRequestRecordHandels.
 */
using DataCapture_MA.Entity;
using DataCapture_MA.log4Net;
using DataCapture_MA.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace DataCapture_MA.HttpHelper
{
    public class HttpRequesHelper
    {
        /// <summary>
        /// Post 请求
        /// </summary>
        /// <param name="url">请求url</param>
        /// <param name="param">参数</param>
        /// <param name="headerDict">请求头</param>
        /// <param name="isNeedWriteRecord">是否需要保存请求结果</param>
        /// <param name="timeout">为请求超时时间，单位：秒</param>
        /// <returns>返回 T1</returns>
        public static T1 PostHttpRequest<T, T1>(string host, string url, T param, IDictionary<string, string> headerDict, bool isNeedWriteRecord = false, int timeout = 30)
        {
            try
            {
                // The guid only ties the before and after record rows together through their
                // remark column; it is not passed to HTTPService.
                Guid guid = Guid.NewGuid();
                if (isNeedWriteRecord)
                {
                    // The first record is written before the call with an empty result, so a
                    // request whose call throws still leaves a row showing what was sent.
                    HttpRequestRecordHandels.WriteRequestRecord<T>(host, url, param, guid);
                }
                // JavaScriptDateTimeConverter writes DateTime values as JavaScript "new
                // Date(milliseconds)" constructor text instead of ISO strings; the record row
                // serializes param with default settings, so dates differ between the stored param
                // and the sent body.
                var timeConverter = new JavaScriptDateTimeConverter();
                string paramString = JsonConvert.SerializeObject(param, Formatting.None, timeConverter);
                var res = new HTTPService(host).postContentForString(url, paramString, headerDict, timeout);
                if (isNeedWriteRecord)
                {
                    // The second row gets its own Id but the same remark guid, so grouping rows by
                    // remark pairs each request with its response text.
                    HttpRequestRecordHandels.WriteRequestRecord<T>(host, url, param, guid, res);
                }
                // A null or empty body, or a body that deserializes to null such as the text null,
                // falls through to default(T1): null for reference types, zero or false for value
                // types. Malformed JSON throws from DeserializeObject and propagates.
                if (!string.IsNullOrEmpty(res))
                {
                    var data = JsonConvert.DeserializeObject<T1>(res);
                    if (data != null)
                    {
                        return data;
                    }

                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
            return default(T1);
        }
        /// <summary>
        /// Post 请求返回通用dto
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T1"></typeparam>
        /// <param name="host"></param>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <param name="headerDict"></param>
        /// <param name="isNeedWriteRecord"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static  ReturnBody<T1> PostCommonHttpRequest<T, T1>(string host, string url, T param, IDictionary<string, string> headerDict, bool isNeedWriteRecord = false, int timeout = 30)
        {
            try
            {
                Guid guid = Guid.NewGuid();
                if (isNeedWriteRecord)
                {
                    HttpRequestRecordHandels.WriteRequestRecord<T>(host, url, param, guid);
                }
                var timeConverter = new JavaScriptDateTimeConverter();
                string paramString = JsonConvert.SerializeObject(param, Formatting.None, timeConverter);
                var res = new HTTPService(host).postContentForString(url, paramString, headerDict, timeout);
                if (isNeedWriteRecord)
                {
                    HttpRequestRecordHandels.WriteRequestRecord<T>(host, url, param, guid, res);
                }
                if (!string.IsNullOrEmpty(res))
                {
                    // The flow is the same as PostHttpRequest, but the body is read as a
                    // ReturnBody<T1> envelope, and a missing body gives null rather than default.
                    var data = JsonConvert.DeserializeObject<ReturnBody<T1>>(res);
                    if (data != null)
                    {
                        return data;
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
            return null;
        }
        /// <summary>
        /// 请求携带参数token
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T1"></typeparam>
        /// <param name="host"></param>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <param name="isNeedWriteRecord"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static ReturnBody<T1> PostCommonHttpRequestWithToken<T, T1>(string host, string url, T param, bool isNeedWriteRecord = false,string token = "")
        {
            try
            {
                Guid guid = Guid.NewGuid();
                if (isNeedWriteRecord)
                {
                    HttpRequestRecordHandels.WriteRequestRecord<T>(host, url, param, guid);
                }
                var timeConverter = new JavaScriptDateTimeConverter();
                string paramString = JsonConvert.SerializeObject(param, Formatting.None, timeConverter);
                // This variant has no header or timeout parameters: it always uses 30 and passes
                // Guid.Empty plus the token, which defaults to an empty string, to
                // postContentForStringWithToken.
                var res = new HTTPService(host).postContentForStringWithToken(url, paramString,Guid.Empty, token, 30);
                if (isNeedWriteRecord)
                {
                    HttpRequestRecordHandels.WriteRequestRecord<T>(host, url, param, guid, res);
                }
                if (!string.IsNullOrEmpty(res))
                {
                    var data = JsonConvert.DeserializeObject<ReturnBody<T1>>(res);
                    if (data != null)
                    {
                        return data;
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
            return null;
        }

        /// <summary>
        /// 通用Get请求，参数直接放在url中
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="host"></param>
        /// <param name="url"></param>
        /// <param name="isNeedWriteRecord"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static ReturnBody<T1> GetCommonHttpRequest<T1>(string host, string url, bool isNeedWriteRecord = false, int timeout = 30)
        {
            try
            {
                Guid guid = Guid.NewGuid();
                if (isNeedWriteRecord)
                {
                    // GET parameters travel in the url, so both record rows store an empty string
                    // as param, which serializes to two quote characters.
                    HttpRequestRecordHandels.WriteRequestRecord<string>(host, url, "", guid);
                }
                // Guid.Empty is passed here as well, so the local guid still only links the record
                // rows.
                var res = new HTTPService(host).getContentForString(url, Guid.Empty, timeout);
                if (isNeedWriteRecord)
                {
                    HttpRequestRecordHandels.WriteRequestRecord<string>(host, url, "", guid, res);
                }
                if (!string.IsNullOrEmpty(res))
                {
                    // An empty or null response, or a body deserializing to null, ends in the null
                    // return below.
                    var data = JsonConvert.DeserializeObject<ReturnBody<T1>>(res);
                    if (data != null)
                    {
                        return data;
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
            return null;
        }
        /// <summary>
        /// 请求方法，直接返回对象或者List
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="host"></param>
        /// <param name="url"></param>
        /// <param name="isNeedWriteRecord"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static T1 GetHttpRequest<T1>(string host, string url, bool isNeedWriteRecord = false, int timeout = 30)
        {
            try
            {
                Guid guid = Guid.NewGuid();
                if (isNeedWriteRecord)
                {
                    HttpRequestRecordHandels.WriteRequestRecord<string>(host, url, "", guid);
                }
                var res = new HTTPService(host).getContentForString(url, Guid.Empty, timeout);
                if (isNeedWriteRecord)
                {
                    HttpRequestRecordHandels.WriteRequestRecord<string>(host, url, "", guid, res);
                }
                if (!string.IsNullOrEmpty(res))
                {
                    // Deserializes straight into T1, so a JSON array maps onto a List type
                    // argument; missing data gives default(T1).
                    var data = JsonConvert.DeserializeObject<T1>(res);
                    if (data != null)
                    {
                        return data;
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
            return default(T1);
        }



    }
}
