using System;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The web service ECOBPMService.asmx over SOAP 1.1 against the running site, with the caller demo/demo123 of
    /// files/configs/wsauths.xml: a process is started, an attachment uploaded, the work submitted and the process read back.
    /// </summary>
    public class BpmServiceTests : IDisposable
    {
        /// <summary>
        /// Tick-based subject so each run's rows can be found and removed by subject alone. Ticks
        /// ending in 123456 give "WS123456"; the value is always "WS" plus 0 to 999999.
        /// </summary>
        private readonly string subject = "WS" + DateTime.Now.Ticks % 1000000;
        private readonly HttpClient http = new HttpClient { BaseAddress = new Uri(SiteClient.Root) };

        /// <summary>
        /// Deletes children before parents. Every subquery reaches its rows through eng_process by
        /// subject, so the process row must go last or the earlier deletes would match nothing.
        /// </summary>
        public void Dispose()
        {
            string procs = "(select oid from eng_process where subject = :p0)";
            DbAccess.Execute("delete from frm_activityattach where activityoid in (select oid from eng_activity where processoid in " + procs + ")", subject);
            DbAccess.Execute("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where b.processoid in " + procs + ")", subject);
            DbAccess.Execute("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid in " + procs + ")", subject);
            DbAccess.Execute("delete from eng_activity where processoid in " + procs, subject);
            DbAccess.Execute("delete from eng_process where subject = :p0", subject);
        }

        /// <summary>
        /// The header ID and Code travel as Base64 of the UTF-8 bytes.
        /// </summary>
        private static string B64(string s)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }

        // Calls a web method; returns the JSON text the method answers.
        private string Call(string method, string args, string id = "demo", string code = "demo123")
        {
            // The args are pasted in unescaped, so callers must pass well-formed XML fragments in
            // the b namespace.
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" " +
                "xmlns:b=\"http://www.norvinia.example/ws/bpm/\"><soap:Header><b:ecoSoapHeader><b:ID>" + B64(id) + "</b:ID><b:Code>" + B64(code) +
                "</b:Code></b:ecoSoapHeader></soap:Header><soap:Body><b:" + method + ">" + args + "</b:" + method + "></soap:Body></soap:Envelope>";
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, "ECOBPMService.asmx");
            req.Content = new StringContent(envelope, Encoding.UTF8, "text/xml");
            // SOAP 1.1 routes on this quoted header, which must be namespace plus method name.
            req.Headers.Add("SOAPAction", "\"http://www.norvinia.example/ws/bpm/" + method + "\"");
            // The HTTP status is not checked. A fault body simply fails the match below and yields
            // an empty string.
            string xml = http.SendAsync(req).Result.Content.ReadAsStringAsync().Result;
            // The result element holds JSON escaped as XML text, hence the HtmlDecode. Because "."
            // stops at line breaks, a result spanning lines also yields "".
            return System.Net.WebUtility.HtmlDecode(Regex.Match(xml, "<" + method + "Result>(.*)</" + method + "Result>").Groups[1].Value);
        }

        [Fact]
        public void ProcessIsStartedGivenAnAttachmentSubmittedAndReadBack()
        {
            string ret = Call("NewBizProcess", "<b:bizOID>7060</b:bizOID><b:subject>" + subject + "</b:subject><b:importance>0</b:importance>" +
                "<b:draftUserOID>10000</b:draftUserOID><b:draftUserPostOID>0</b:draftUserPostOID>");
            // Matches the exact field order code, info, WorkItem. An empty string or an error JSON
            // fails with the reply as the message.
            Match m = Regex.Match(ret, "\"code\":0,\"info\":\"\",\"WorkItem\":\\{\"ProcOID\":(\\d+),\"AssignOID\":(\\d+)\\}");
            Assert.True(m.Success, ret);
            string proc = m.Groups[1].Value, assign = m.Groups[2].Value;
            // A process started for business 7060 must carry department catalog 7040.
            Assert.Equal(7040L, DbAccess.ScalarInt64("select deptcatalogoid from eng_process where oid = :p0", long.Parse(proc)));

            // The file name is non-ASCII, and the stored row must record a positive upload post
            // and a time.
            Assert.Contains("\"code\":0", Call("UploadAttachFile", "<b:assignOID>" + assign + "</b:assignOID><b:fileName>说明.txt</b:fileName><b:readOnly>true</b:readOnly>" +
                "<b:base64FileBuffer>" + B64("内容") + "</b:base64FileBuffer>"));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from frm_activityattach where uploadassignoid = :p0 and uploadpostoid > 0 and uploadtime is not null", long.Parse(assign)));
            // A second upload on the same assignment, named "a b.txt" and not read-only, must
            // answer code 20.
            Assert.Contains("\"code\":20", Call("UploadAttachFile", "<b:assignOID>" + assign + "</b:assignOID><b:fileName>a b.txt</b:fileName><b:readOnly>false</b:readOnly>" +
                "<b:base64FileBuffer>" + B64("x") + "</b:base64FileBuffer>"));
            // Submitting to user 7030 must open a state-1 assignment for them at activity '审批'.
            // The attachment must follow with title '说明', without its extension.
            Assert.Contains("\"code\":0", Call("SubmitWork", "<b:assignOID>" + assign + "</b:assignOID><b:opinion>请审批</b:opinion><b:toUserOID>7030</b:toUserOID>" +
                "<b:toUserPostOID>0</b:toUserPostOID><b:sendSMS>false</b:sendSMS><b:sendEmail>false</b:sendEmail>"));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "where b.processoid = :p0 and b.activityname = '审批' and a.performeroid = 7030 and a.state = 1", long.Parse(proc)));
            Assert.Equal(1L, DbAccess.ScalarInt64("select count(*) from frm_activityattach f inner join eng_activity b on f.activityoid = b.oid " +
                "where b.processoid = :p0 and b.activityname = '审批' and f.title = '说明' and f.state = 1", long.Parse(proc)));
            // Submitting the already submitted assignment again must answer 1100.
            Assert.Contains("\"code\":1100", Call("SubmitWork", "<b:assignOID>" + assign + "</b:assignOID><b:opinion>x</b:opinion><b:toUserOID>7030</b:toUserOID>" +
                "<b:toUserPostOID>0</b:toUserPostOID><b:sendSMS>false</b:sendSMS><b:sendEmail>false</b:sendEmail>"));

            // After submission the process reads back with State 2.
            ret = Call("GetProcess", "<b:procOID>" + proc + "</b:procOID>");
            Assert.Contains("\"Process\":{\"OID\":" + proc + ",\"Subject\":\"" + subject + "\",\"State\":2", ret);
        }

        [Fact]
        public void UnknownCallerAndUnknownUserAreRefused()
        {
            // These are exact string matches, so the info text, the field order and the null
            // resultobj are all part of the contract.
            Assert.Equal("{\"code\":12,\"info\":\"未授权的调用方。\",\"resultobj\":null}", Call("GetProcess", "<b:procOID>1</b:procOID>", "demo", "wrong"));
            // An unknown draft user is refused with 1300, and the user id appears in the message.
            Assert.Equal("{\"code\":1300,\"info\":\"用户【999999】不存在。\",\"resultobj\":null}", Call("NewBizProcess", "<b:bizOID>7060</b:bizOID><b:subject>" + subject +
                "</b:subject><b:importance>0</b:importance><b:draftUserOID>999999</b:draftUserOID><b:draftUserPostOID>0</b:draftUserPostOID>"));
        }
    }
}
