/*
 * These tests drive the running service with tagged text and read back the stored RobotInfo row,
 * its warning JSON, the thirty-day cleanup and the log file. Each test makes a fresh serial number
 * and polls the database for its row. That way rows from earlier runs that share the database
 * never match.
 */
using DataCapture_MA.Const;
using DataCapture_MA.DataHnadle;
using DataCapture_MA.Entity;
using DataCapture_MA.log4Net;
using DataCapture_MA.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace DataCapture_MA.Tests
{
    public class CaptureTests
    {
        public CaptureTests()
        {
            // The only effect is to run Service's static constructor, which launches Main the
            // first time. Every later call does nothing.
            Service.Start();
        }

        private static string NewSerial()
        {
            return "T-" + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// The parser is called directly, without the socket. Row waits until the row is stored.
        /// The test then deserializes WarnningContent, so a null result means the stored content is
        /// JSON null.
        /// </summary>
        private static List<WarningInfo> Warnings(string serial, string warningTags)
        {
            ReceiveDataHandle.AnalysisMeassage($"<KR_SERIALNO>{serial}</KR_SERIALNO>{warningTags}");
            return JsonConvert.DeserializeObject<List<WarningInfo>>(Service.Row(serial).WarnningContent);
        }

        [Fact]
        public void MessageSentToThePortEndsAsARow()
        {
            string serial = NewSerial();
            // Each tag fills one column, for example RAMUSAGE_MB 2048 becomes MemerySpace 2048,
            // and ENUMBER 1 with one MSGBUF entry gives one warning.
            string message = $"<KR_SERIALNO>{serial}</KR_SERIALNO>\n<PRO_NAME[]>WELD</PRO_NAME[]>\n<POS_ACT>X 1, Y 2</POS_ACT>\n"
                + "<AXIS_MOT>A1 3</AXIS_MOT>\n<RAMUSAGE_MB>2048</RAMUSAGE_MB>\n<STOPMESS>TRUE</STOPMESS>\n"
                + "<ENUMBER>1</ENUMBER>\n<MSGBUF[1].NR>1</MSGBUF[1].NR>\n";
            // Disposing the client closes the stream, which lets the server's ReadToEnd return.
            using (TcpClient client = new TcpClient("127.0.0.1", Service.Port))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(message);
                client.GetStream().Write(bytes, 0, bytes.Length);
            }

            RobotInfo row = Service.Row(serial);
            Assert.Equal("WELD", row.ProgramName);
            Assert.Equal("X 1, Y 2", row.TcpCoordinate);
            Assert.Equal("A1 3", row.MotorLocation);
            Assert.Equal(2048, row.MemerySpace);
            Assert.True(row.EmergencyStop);
            Assert.Equal(1, row.WarnningNum);
            Assert.Contains("\"WarningCode\":\"E0001\"", row.WarnningContent);
            // CreateStamp is in Unix seconds, so the row must be stamped within a minute of now.
            Assert.True(Math.Abs(DateTimeOffset.Now.ToUnixTimeSeconds() - row.CreateStamp) < 60);
        }

        [Fact]
        public void WarningRules()
        {
            // ENUMBER 0, or no ENUMBER at all, gives no warning list even when the buffer holds
            // entries.
            Assert.Null(Warnings(NewSerial(), "<ENUMBER>0</ENUMBER><MSGBUF[1].NR>1</MSGBUF[1].NR>"));
            Assert.Null(Warnings(NewSerial(), "<MSGBUF[1].NR>1</MSGBUF[1].NR>"));

            // ENUMBER 2 keeps the first two of three buffer entries. The code 9999 has no
            // dictionary key, so its raw value stays in WarningCache and the code and content stay
            // null.
            var capped = Warnings(NewSerial(), "<ENUMBER>2</ENUMBER><MSGBUF[1].NR>1</MSGBUF[1].NR><MSGBUF[2].NR>9999</MSGBUF[2].NR><MSGBUF[3].NR>3</MSGBUF[3].NR>");
            Assert.Equal(2, capped.Count);
            Assert.Equal("E0001", capped[0].WarningCode);
            Assert.Equal("紧急停止", capped[0].WarningContent);
            Assert.Equal("9999", capped[1].WarningCache);
            Assert.Null(capped[1].WarningCode);
            Assert.Null(capped[1].WarningContent);

            // This changes the shared static dictionary for the rest of the run. Tests run one at
            // a time under the assembly's CollectionBehavior setting.
            CacheWarningDict.WarningDict["7"] = new CacheWarningDict.WarnContenAndCode { WarningCode = "E0007" };
            var noContent = Warnings(NewSerial(), "<ENUMBER>1</ENUMBER><MSGBUF[1].NR>7</MSGBUF[1].NR>");
            Assert.Equal("E0007", noContent[0].WarningCode);
            Assert.Null(noContent[0].WarningContent);
        }

        [Fact]
        public void BadValueLeavesOnlyThatFieldAtDefault()
        {
            string serial = NewSerial();
            // "lots" is not an int and "yes" is not a bool, so only those fields keep their
            // defaults, while "true" still sets HandActivate.
            ReceiveDataHandle.AnalysisMeassage($"<KR_SERIALNO>{serial}</KR_SERIALNO><RAMUSAGE_MB>lots</RAMUSAGE_MB><ROB_STOPPED>yes</ROB_STOPPED><KDO_ACT>true</KDO_ACT><ENUMBER>0</ENUMBER>");

            RobotInfo row = Service.Row(serial);
            Assert.Equal(0, row.MemerySpace);
            Assert.False(row.RobotStop);
            Assert.True(row.HandActivate);
        }

        [Fact]
        public void CleanupRemovesRowsOlderThanThirtyDays()
        {
            string oldSerial = NewSerial();
            string freshSerial = NewSerial();
            using (DbModel db = new DbModel())
            {
                // The stamps lie 31 and 29 days back, on either side of the thirty-day cutoff.
                db.RobotInfo.Add(new RobotInfo { RobotSerialNo = oldSerial, CreateStamp = DateTimeOffset.Now.AddDays(-31).ToUnixTimeSeconds() });
                db.RobotInfo.Add(new RobotInfo { RobotSerialNo = freshSerial, CreateStamp = DateTimeOffset.Now.AddDays(-29).ToUnixTimeSeconds() });
                db.SaveChanges();
            }

            // A new Handler thread is started so the result doesn't depend on when Main's own
            // thread next runs. WaitFor gives it 30 s to delete the old row.
            new Thread(AutoDeleteHistoryDate.Handler) { IsBackground = true }.Start();

            Service.WaitFor(() =>
            {
                using (DbModel db = new DbModel())
                {
                    return !db.RobotInfo.Any(x => x.RobotSerialNo == oldSerial);
                }
            });
            // Row throws a TimeoutException if the fresh row was removed too, and that is the
            // assertion.
            Service.Row(freshSerial);
        }

        [Fact]
        public void LogLineLandsInTheLogFileUnderItsLogger()
        {
            string text = Guid.NewGuid().ToString();
            Log4NetHelper.WriteErrorLog(LogType.PushMes, text);

            string path = Path.Combine(AppContext.BaseDirectory, "logs", "DataCapture_MA.log");
            // FileShare.ReadWrite lets the test read the file while log4net still holds it open
            // for writing.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // The expected text depends on the logger name and on the layout in
                // log4net.config.
                Assert.Contains("PushMes_Error - " + text, reader.ReadToEnd());
            }
        }
    }
}
