/*
 * These tests check that parsed messages and direct calls reach the MES over HTTP, and that the
 * HttpRequesHelper methods shape replies and record calls. A single listener thread, started by
 * the static constructor, serves every test. Requests pile up in one shared queue that is never
 * cleared. Each test therefore picks out its own requests by a GUID in the body or path.
 */
using DataCapture_MA.DataHnadle;
using DataCapture_MA.Entity;
using DataCapture_MA.HttpHelper;
using DataCapture_MA.Mes;
using DataCapture_MA.Model;
using DataCapture_MA.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace DataCapture_MA.Tests
{
    /// <summary>
    /// Runs a loopback HttpListener on mesHost of the tests' App.config in the MES's place. It
    /// records each request and answers /empty with nothing, /plain with a bare list, a body holding
    /// "refuse" with statusCode 1, anything else with a ReturnBody envelope of statusCode 0.
    /// </summary>
    public class MesTests
    {
        private static readonly string host = ConfigHelper.GetConfigString("mesHost");
        /// <summary>
        /// The listener thread adds to the queue while test threads read it, so a concurrent
        /// collection is used.
        /// </summary>
        private static readonly ConcurrentQueue<(string Path, string Body, string Authorization)> received = new ConcurrentQueue<(string, string, string)>();

        static MesTests()
        {
            HttpListener listener = new HttpListener();
            // HttpListener prefixes must end in a slash, so one is added to mesHost.
            listener.Prefixes.Add(host + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    string path = context.Request.Url.AbsolutePath;
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    received.Enqueue((path, body, context.Request.Headers["Authorization"]));
                    // The reply is chosen in order: the path /empty, then the path /plain, then a
                    // body containing "refuse" (statusCode 1), and finally the envelope with data
                    // [3,4].
                    string reply = path == "/empty" ? "" : path == "/plain" ? "[1,2]" : body.Contains("refuse") ? "{\"statusCode\":1}" : "{\"statusCode\":0,\"data\":[3,4]}";
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(reply);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public MesTests()
        {
            // Main must be running so the mapper and the warning dictionary are set before
            // ReceiveDataHandle is called.
            Service.Start();
        }

        private static List<(string Path, string Body, string Authorization)> Received(string text)
        {
            // A request matches when either its body or its path contains the text.
            return received.Where(r => r.Body.Contains(text) || r.Path.Contains(text)).ToList();
        }

        [Fact]
        public void ParsedMessageReachesWarningStatusAndInfoPaths()
        {
            string withWarnings = Guid.NewGuid().ToString("N");
            string withoutWarnings = Guid.NewGuid().ToString("N");
            ReceiveDataHandle.AnalysisMeassage($"<KR_SERIALNO>{withWarnings}</KR_SERIALNO><ENUMBER>1</ENUMBER><MSGBUF[1].NR>1</MSGBUF[1].NR>");
            ReceiveDataHandle.AnalysisMeassage($"<KR_SERIALNO>{withoutWarnings}</KR_SERIALNO>");

            // A message with a warning should produce three requests (info, status, warning), and
            // one without a warning should produce two.
            Service.WaitFor(() => Received(withWarnings).Count == 3 && Received(withoutWarnings).Count == 2);
            // The pause lets any late extra request arrive, so the counts checked below are final.
            Thread.Sleep(500);
            // Paths are sorted before comparing, so the expected array lists the configured paths
            // in that sorted order and arrival order doesn't matter.
            var paths = Received(withWarnings).Select(r => r.Path).OrderBy(p => p).ToList();
            Assert.Equal(new[] { ConfigHelper.GetConfigString("equipmentInfoApi"), ConfigHelper.GetConfigString("equipmentStatusApi"), ConfigHelper.GetConfigString("warningApi") }, paths);
            // This takes the earliest of the three requests. Its body must be a serialized
            // MessageAnalysis that carries the warning list.
            var body = JsonConvert.DeserializeObject<MessageAnalysis>(Received(withWarnings).First().Body);
            Assert.Equal("E0001", body.Warnings.Single().WarningCode);
            Assert.Equal(2, Received(withoutWarnings).Count);
        }

        [Fact]
        public void RefusedReportIsTriedFiveTimesAndAcceptedOnce()
        {
            string accepted = Guid.NewGuid().ToString("N");
            string refused = "refuse" + Guid.NewGuid().ToString("N");
            ReceiveDataHandle.SendEquipmentStatusForMes(new MessageAnalysis { RobotSerialNo = accepted });
            ReceiveDataHandle.SendEquipmentStatusForMes(new MessageAnalysis { RobotSerialNo = refused });

            // No wait comes first, so these asserts count on the calls finishing all their
            // requests before they return. A refused report is sent five times and an accepted one
            // once.
            Assert.Single(Received(accepted));
            Assert.Equal(5, Received(refused).Count);
        }

        [Fact]
        public void HelpersGiveTheReplyInTheirShape()
        {
            // The envelope is unwrapped into ReturnBody, so statusCode and data come back
            // separately.
            var common = HttpRequesHelper.PostCommonHttpRequest<object, List<int>>(host, "/common", new { a = 1 }, null);
            Assert.Equal(0, common.statusCode);
            Assert.Equal(new[] { 3, 4 }, common.data);
            Assert.Equal(new[] { 3, 4 }, HttpRequesHelper.GetCommonHttpRequest<List<int>>(host, "/common").data);
            // GetHttpRequest turns the bare body into T directly, without an envelope.
            Assert.Equal(new[] { 1, 2 }, HttpRequesHelper.GetHttpRequest<List<int>>(host, "/plain"));

            string tokenPath = "/token" + Guid.NewGuid().ToString("N");
            HttpRequesHelper.PostCommonHttpRequestWithToken<object, List<int>>(host, tokenPath, new { a = 1 }, false, "abc");
            // The token "abc" must arrive as the header "Bearer abc".
            Assert.Equal("Bearer abc", Received(tokenPath).Single().Authorization);

            // An empty reply body gives null, not an exception.
            Assert.Null(HttpRequesHelper.PostHttpRequest<object, MesResult>(host, "/empty", new { a = 1 }, null));
            Assert.Null(HttpRequesHelper.GetCommonHttpRequest<List<int>>(host, "/empty"));
            // Port 1 on loopback refuses the connection, and the HttpRequestException comes out to
            // the caller.
            Assert.ThrowsAny<HttpRequestException>(() => HttpRequesHelper.GetHttpRequest<List<int>>("http://127.0.0.1:1", "/plain"));
        }

        [Fact]
        public void RecordedCallLeavesTwoRowsPairedByRemark()
        {
            string url = "/record" + Guid.NewGuid().ToString("N");
            // With the final argument true, the call is recorded in HttpRequestRecord.
            HttpRequesHelper.PostHttpRequest<object, MesResult>(host, url, new { a = 1 }, null, true);

            using (DbModel db = new DbModel())
            {
                // The unique URL keeps rows from earlier runs out of the count.
                var rows = db.HttpRequestRecord.Where(x => x.url == url).ToList();
                Assert.Equal(2, rows.Count);
                Assert.Equal(rows[0].remark, rows[1].remark);
                // The two rows share a remark. One row holds the reply body and the other has an
                // empty retResult.
                Assert.Single(rows, x => x.retResult == "{\"statusCode\":0,\"data\":[3,4]}");
                Assert.Single(rows, x => x.retResult == "");
            }
        }
    }
}
