using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using norviNia.Core.Database;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Server;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The process editor's server: a flow version saved with its steps, reopened, published, enabled and deleted.
    /// </summary>
    public class ProcessEditorServerTests
    {
        private readonly DatabaseHelper db = new DatabaseHelper();
        private readonly GdFlowData server = new GdFlowData(new DatabaseHelper());
        /// <summary>
        /// Ticks has more than ten digits, so Substring(10) keeps the fast-changing tail. This
        /// keeps business codes and names apart across runs.
        /// </summary>
        private readonly string tag = DateTime.Now.Ticks.ToString().Substring(10);

        /// <summary>
        /// start → 填写 (by the root administrators' post) → 分流 (manual route, by the initiator) → 审批 (by admin) → end,
        /// and 分流 → end
        /// </summary>
        internal static CsFlowDocument NewFlow()
        {
            CsFlowDocument doc = new CsFlowDocument();
            CsFlowEntity start = Add(doc, new CsOrigination(new RectangleF(10, 10, 12, 12)), "开始");
            CsFlowEntity fill = Add(doc, new CsManualTrans(new RectangleF(40, 10, 25, 12)), "填写");
            // The post 10200 is stored as the step's participant data, which is checked after the
            // save.
            fill.ActivityItemInfo.ParticipantItem = ParticipantType.SpecifiedPost;
            fill.ActivityItemInfo.ParticipantList.Add(new ParticipantItem { Oid = 10200, Name = "根机构管理员岗位" });
            CsFlowEntity route = Add(doc, new CsManualRoute(new RectangleF(80, 10, 25, 12)), "分流");
            // The route is performed by the initiator, who is 10000 when the engine test starts
            // the process.
            route.ActivityItemInfo.ParticipantItem = ParticipantType.ProcessInitiator;
            CsFlowEntity check = Add(doc, new CsManualTrans(new RectangleF(120, 10, 25, 12)), "审批");
            check.ActivityItemInfo.ParticipantList.Add(new ParticipantItem { Oid = 10000, Name = "系统管理员" });
            CsFlowEntity end = Add(doc, new CsEnd(new RectangleF(160, 40, 12, 12)), "结束");
            Link(doc, start, fill);
            Link(doc, fill, route);
            Link(doc, route, check);
            Link(doc, route, end);
            Link(doc, check, end);
            return doc;
        }

        internal static CsFlowEntity Add(CsFlowDocument doc, CsFlowEntity entity, string name)
        {
            doc.Add(entity);
            entity.ActivityItemInfo.Name = name;
            return entity;
        }

        internal static CsNavigation Link(CsFlowDocument doc, CsFlowEntity from, CsFlowEntity to)
        {
            CsNavigation nav = new CsNavigation(new ArrayList { new PointF(from.Right, from.Y), new PointF(to.X, to.Y) });
            // Both the Start/NavStart ids and the End/NavEnd ids are set from the same activity
            // ids.
            nav.StartActivityID = nav.NavStartActivityID = from.ActivityItemInfo.ID;
            nav.EndActivityID = nav.NavEndActivityID = to.ActivityItemInfo.ID;
            doc.Add(nav);
            return nav;
        }

        private static byte[] Serialize(CsFlowDocument doc)
        {
            byte[] buffer;
            string msg;
            Assert.True(doc.Serialize(out buffer, out msg), msg);
            return buffer;
        }

        private long NewBusiness()
        {
            // long.MinValue for both oids asks for a new business. long.MinValue comes back when
            // the save is refused.
            long biz = server.SaveBussinessInfo(long.MinValue, long.MinValue, "T" + tag, "测试业务" + tag, 1, "", 5000, 10000);
            Assert.NotEqual(long.MinValue, biz);
            return biz;
        }

        [Fact]
        public void SavedFlowIsReopenedPublishedEnabledAndDeleted()
        {
            long biz = NewBusiness();
            string name = "测试业务" + tag;
            CsFlowDocument doc = NewFlow();
            // The paths are found before serializing, so the saved forwardpaths2 column has them.
            doc.ForwardPathsWithoutLoops = new FlowInspector(doc.Entities, 100).GetAllForwardIDPathsWithoutLoops();
            long oid;
            Assert.True(server.SaveNewWorkFlow(name, out oid, "T" + tag, 10000, DateTime.Now, "1.0", "测试", new CSObject(Serialize(doc), true)));
            CSObject flow = new CSObject(Serialize(doc), true);
            flow.Oid = oid;
            // SaveNewWorkFlow only creates the version. The step definitions are written by this
            // second save, which needs Oid set to that version.
            server.SaveBizDefAndActDefs(flow);

            // Sorting by isfirst puts the first step on top. Only the three steps are stored (填写,
            // 分流, 审批), not the start or end nodes.
            DataTable acts = db.ExecuteDataTable("select activityname from eng_activitydefinition where bizdefoid = @p0 order by isfirst desc", oid);
            Assert.Equal(3, acts.Rows.Count);
            Assert.Equal("填写", acts.Rows[0][0]);
            Assert.Equal(1, Convert.ToInt32(db.ExecuteDataTable("select count(*) from eng_activitydefinition where bizdefoid = @p0 and isfirst = 1", oid).Rows[0][0]));
            string paths = db.ExecuteDataTable("select forwardpaths2 from eng_businessdefinition where oid = @p0", oid).Rows[0][0].ToString();
            // forwardpaths2 holds one path per CRLF-separated line, two for this flow.
            Assert.Equal(2, paths.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.Equal("10200", db.ExecuteDataTable("select participantdata from eng_activitydefinition where bizdefoid = @p0 and activityname = '填写'", oid).Rows[0][0]);

            CsFlowDocument reopened;
            using (MemoryStream ms = new MemoryStream(server.GetWorkFlow(oid, true).OriginalBuffer))
            {
                reopened = (CsFlowDocument)new BinaryFormatter().Deserialize(ms);
            }
            // 10 entities are the 5 nodes plus the 5 links.
            Assert.Equal(10, reopened.Entities.Count);
            Assert.Equal("1.0", server.GetProcessDefine(name).Tables[0].Rows[0]["VERSION"]);

            // A version can only be set as the running one after it is released. ReleaseWorkFlow
            // returns null on success and a message otherwise.
            Assert.False(server.SetProcessVersion(biz, oid));
            Assert.Null(server.ReleaseWorkFlow(oid, 10000));
            Assert.Equal("此流程已经发布。", server.ReleaseWorkFlow(oid, 10000));
            Assert.True(server.SetProcessVersion(biz, oid));
            Assert.Equal(oid, server.GetRunFlowDefinitionOid(name));

            Assert.True(server.DeleteFlow(oid, true));
            Assert.Equal(0, server.GetProcessDefine(name).Tables[0].Rows.Count);
            Assert.Empty(server.GetActivtyItemList(oid));
            // With the flow deleted, no running definition is left, and the lookup returns
            // long.MinValue.
            Assert.Equal(long.MinValue, server.GetRunFlowDefinitionOid(name));
            // The business row is removed last, after its flow.
            db.ExecuteNonQuery("delete from eng_business where oid = " + biz);
        }

        [Fact]
        public void VersionWithoutSavedFlowOrStepsIsNotPublished()
        {
            long biz = NewBusiness();
            long oid;
            // With a null buffer, release is refused as never saved. An empty saved document is
            // refused as having no steps, and its state stays 0.
            Assert.True(server.SaveNewWorkFlow("测试业务" + tag, out oid, "T" + tag, 10000, DateTime.Now, "1.0", "", null));
            Assert.Equal("流程尚未保存。", server.ReleaseWorkFlow(oid, 10000));

            CSObject empty = new CSObject(Serialize(new CsFlowDocument()), false);
            empty.Oid = oid;
            server.SaveBizDefAndActDefs(empty);
            Assert.Equal("流程没有环节。", server.ReleaseWorkFlow(oid, 10000));
            Assert.Equal("0", db.ExecuteDataTable("select state from eng_businessdefinition where oid = @p0", oid).Rows[0][0].ToString());

            // A second business with the same name but another code is refused.
            Assert.Equal(long.MinValue, server.SaveBussinessInfo(long.MinValue, long.MinValue, "T2", "测试业务" + tag, 1, "", 5000, 10000));
            server.DeleteFlow(oid, false);
            db.ExecuteNonQuery("delete from eng_business where oid = " + biz);
        }

        /// <summary>
        /// What the editor publishes is what the engine runs: the published version is started, 填写 goes to the manual route
        /// (a route to the engine, by the initiator), the route to 审批 (by the given user), and 审批 ends the process.
        /// </summary>
        [Fact]
        public void PublishedFlowIsStartedAndRunToItsEndByTheEngine()
        {
            long biz = NewBusiness();
            CsFlowDocument doc = NewFlow();
            doc.ForwardPathsWithoutLoops = new FlowInspector(doc.Entities, 100).GetAllForwardIDPathsWithoutLoops();
            long oid;
            Assert.True(server.SaveNewWorkFlow("测试业务" + tag, out oid, "T" + tag, 10000, DateTime.Now, "1.0", "测试", null));
            CSObject flow = new CSObject(Serialize(doc), true);
            flow.Oid = oid;
            server.SaveBizDefAndActDefs(flow);
            Assert.Null(server.ReleaseWorkFlow(oid, 10000));

            ProcessController pc = new ProcessController();
            WorkListHandler wlh = new WorkListHandler();
            // 10000 starts it in post 10200, the post 填写 is assigned to.
            WorkItem wi = pc.StartProcess(oid, "编辑器的流程", norviNia.Core.Meta.WorkImportance.General, 10000, 10200, 0, 0, norviNia.Core.Meta.BusinessSecrecyLevel.NONE, 0);
            Assert.True(wi != null, pc.LastError);
            Assert.Equal("填写", wi.ActivityName);
            foreach (string step in new[] { "分流", "审批" })
            {
                // Each step offers exactly one next activity with the single performer 10000: the
                // initiator for 分流 and the named user for 审批.
                ActivityInstruction next = Assert.Single(wlh.GetSubmitInstruction(wi.AssignOID).ActivityInstructions);
                Assert.Equal(step, next.ActivityName);
                Assert.Equal(10000, Assert.Single(next.PerformerInstructions).PerformerOID);
                Assert.True(wlh.Submit(wi.AssignOID, new ActivityInstructionList { next }, null), wlh.LastError);
                // The new assignment is the highest assignment oid of that step in this process.
                long item = Convert.ToInt64(db.ExecuteDataTable("select max(a.oid) from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                    "where b.processoid = @p0 and b.activityname = @p1", wi.ProcessOID, step).Rows[0][0]);
                Assert.True(wlh.Accept(item), wlh.LastError);
                wi = wlh.GetWorkItem(item, false, false, false);
                Assert.Equal(step == "分流" ? norviNia.Core.Meta.ActivityType.Route : norviNia.Core.Meta.ActivityType.Manual, wi.ActivityType);
                Assert.True(wi.IsActivityLast);
            }
            Assert.True(pc.FinishProcess(wi.AssignOID, 1), pc.LastError);
            Assert.Equal((int)norviNia.Core.Meta.ProcessState.正常结束, Convert.ToInt32(db.ExecuteDataTable("select state from eng_process where oid = @p0", wi.ProcessOID).Rows[0][0]));

            // Rows are deleted children first: assignment log, assignments, activities, process,
            // then the flow and the business.
            db.ExecuteNonQuery("delete from eng_assignlog where assignoid in (select a.oid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "where b.processoid = " + wi.ProcessOID + ")");
            db.ExecuteNonQuery("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid = " + wi.ProcessOID + ")");
            db.ExecuteNonQuery("delete from eng_activity where processoid = " + wi.ProcessOID);
            db.ExecuteNonQuery("delete from eng_process where oid = " + wi.ProcessOID);
            server.DeleteFlow(oid, true);
            db.ExecuteNonQuery("delete from eng_business where oid = " + biz);
        }

        /// <summary>
        /// A flow saved through the server with the form 费用申请单 attached (the flow properties' form list) and enabled is
        /// started on the site's start page, and its work item opens with that form.
        /// </summary>
        [Fact]
        public void FlowSavedWithAFormStartsOnTheSiteWithTheForm()
        {
            long biz = NewBusiness();
            CsFlowDocument doc = NewFlow();
            doc.ForwardPathsWithoutLoops = new FlowInspector(doc.Entities, 100).GetAllForwardIDPathsWithoutLoops();
            ProcessFormItem form = new ProcessFormItem { OID = 80002, BussinessName = "综合业务" };
            form.Name = "费用申请单";
            doc.ProcessDefinitionInfo.FormList.Add(form);
            long oid;
            Assert.True(server.SaveNewWorkFlow("测试业务" + tag, out oid, "T" + tag, 10000, DateTime.Now, "1.0", "测试", null));
            CSObject flow = new CSObject(Serialize(doc), true);
            flow.Oid = oid;
            server.SaveBizDefAndActDefs(flow);
            Assert.Null(server.ReleaseWorkFlow(oid, 10000));
            Assert.True(server.SetProcessVersion(biz, oid));

            SiteClient site = new SiteClient();
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
            string page = site.PostBack("CurWork/NewBizWork.aspx", SiteClient.Form("txtSubject", "编辑器的表单" + tag, "txtSelBizOID", biz.ToString(), "btnSave", " 下一步 "));
            // The new assignment oid is read from the newassign script variable on the answer
            // page.
            long assign = long.Parse(Regex.Match(page, "var newassign = \"(\\d+)\"").Groups[1].Value);
            long proc = Convert.ToInt64(db.ExecuteDataTable("select b.processoid from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                "where a.oid = @p0", assign).Rows[0][0]);
            // The request key, assign followed by "wkitem", is registered before main.aspx is
            // opened with that source.
            site.Get("Common/utl.aspx?cmd=regrequest&sk=" + assign + "wkitem");
            Assert.Contains("oldform.aspx?assign=" + assign + "&form=", site.Get("CurWork/main.aspx?assign=" + assign + "&source=wkitem"));
            long formOid = Convert.ToInt64(db.ExecuteDataTable("select oid from eng_activityform where processoid = @p0", proc).Rows[0][0]);
            Assert.Contains("tbcolname=\"BIZ_FYSQ.SQR\"", site.Get("CurWork/oldformcnt.aspx?assign=" + assign + "&form=" + formOid +
                "&title=" + Uri.EscapeDataString("费用申请单") + "&source=wkitem&cansave=1"));

            foreach (string table in new[] { "eng_activityform", "eng_processform" })
                db.ExecuteNonQuery("delete from " + table + " where processoid = " + proc);
            db.ExecuteNonQuery("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid = " + proc + ")");
            db.ExecuteNonQuery("delete from eng_activity where processoid = " + proc);
            db.ExecuteNonQuery("delete from eng_process where oid = " + proc);
            server.DeleteFlow(oid, true);
            // DeleteFlow with true also removes the flow's form links.
            Assert.Equal(0, Convert.ToInt32(db.ExecuteDataTable("select count(*) from eng_businessdefform where bizdefoid = @p0", oid).Rows[0][0]));
            db.ExecuteNonQuery("delete from eng_business where oid = " + biz);
        }
    }
}
