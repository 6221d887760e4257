using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using norviNia.Core.Database;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta.Objects;
using norviNia.EForm.Comm;
using norviNia.EForm.Designer;
using norviNia.EForm.Designer.ControlAttribute;
using norviNia.EForm.Designer.Helper;
using norviNia.EForm.HTMLControl;
using norviNia.EForm.Server;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Server;
using norviNia.Web.Business.CurWork;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The form designer's server: a form created, saved with its HTML, tables and extension settings, and loaded again.
    /// </summary>
    public class FormDesignerTests
    {
        private readonly FormData _server = new FormData(new DatabaseHelper());

        [Fact]
        public void SavedFormLoadsWithSameHtmlTablesAndBindings()
        {
            // The sixth value, 79001, is the group that GetBussinessForm(79001) lists the form
            // under further down.
            string oid = _server.PRC_ENG_FORMDEFINITION_INSERT(new[] { "请假单T", "QJT", "tester", "10000", "2024-01-02 03:04:05", "79001", "" });
            var host = new FormExtHost();
            host.CtrlDataSourceList.AddTableName("BIZ_LEAVE");
            host.CtrlDataSourceList.CtrlDbSourceList.Add(new CtrlDataSourceItem { DataSourceType = CtrlDataSourceType.TEXT_TableField, HtmlControlID = "123", TableName = "BIZ_LEAVE", FieldName = "BIZ_LEAVE.APPLICANT", FieldCNName = "请假单.申请人" });
            // Control 123 is both bound to a column and named as domain 申请, which the process
            // editor is expected to list at the end.
            host.DomainList.SetDomain("申请", "123", HtmlControlType.Text);
            byte[] data; string msg;
            Assert.True(host.Serialize(out data, out msg));
            string html = "<HTML><HEAD></HEAD>\r\n<BODY><TABLE><TBODY><TR><TD><SPAN id=1>申请人</SPAN></TD><TD><INPUT id=123></TD></TR></TBODY></TABLE></BODY></HTML>";

            // The table list goes to the form's inputtables column; with one table that column
            // reads just BIZ_LEAVE.
            Assert.True(_server.SaveForm3(oid, html, host.CtrlDataSourceList.TableNameList, data), _server.LastError);

            DataTable dt = _server.GetFormFields(oid);
            // The HTML comes back exactly as saved, including its line break.
            Assert.Equal(html, dt.Rows[0]["DEFINITION"].ToString());
            // Deserialize reports failure through msg, so an empty msg means the extension
            // settings were read.
            FormExtHost loaded = new FormExtHost().Deserialize((byte[])dt.Rows[0]["DATAOBJECT"], out msg);
            Assert.Equal("", msg);
            Assert.Equal("BIZ_LEAVE.APPLICANT", loaded.CtrlDataSourceList.CtrlDbSourceList[0].FieldName);
            Assert.Equal("BIZ_LEAVE", _server.ExecuteDataTable("select inputtables from eng_formdefinition where oid = " + oid).Rows[0][0]);
            // A form just saved has STATE 0.
            Assert.Equal("0", _server.GetBussinessForm(79001).Tables[0].Select("oid = " + oid)[0]["STATE"].ToString());
            // the process editor's step properties list the form's domains from what the designer saved
            byte[] saved = new norviNia.EProcess.Server.GdFlowData(new DatabaseHelper()).GetFormExtendHost(long.Parse(oid));
            Assert.Equal(new[] { "申请" }, new norviNia.EForm.Handler.EFormHandler().GetDomainItemName(saved));
        }

        [Fact]
        public void SavingAFormThatIsNotThereFailsWithItsReason()
        {
            // No form has oid -5, so the save fails and LastError has to name that oid.
            Assert.False(_server.SaveForm3("-5", "<HTML></HTML>", new string[0], new byte[0]));
            Assert.Contains("-5", _server.LastError);
        }

        [Fact]
        public void InitialisedFormMarksBoundControlsWithTheirColumnAndType()
        {
            // The server is a static field, set here rather than left from another test, since
            // xUnit runs tests in no set order.
            MainForm.IServer = _server;
            var host = new FormExtHost();
            host.CtrlDataSourceList.AddTableName("BIZ_LEAVE");
            host.CtrlDataSourceList.CtrlDbSourceList.Add(new CtrlDataSourceItem { DataSourceType = CtrlDataSourceType.TextBox, HtmlControlID = "7", TableName = "BIZ_LEAVE", FieldName = "BIZ_LEAVE.DAYS", FieldCNName = "请假单.天数" });
            string html = "<HTML><HEAD><TITLE></TITLE></HEAD>\r\n<BODY><FORM id=form1><TABLE><TBODY><TR><TD><SPAN id=6>天数</SPAN></TD><TD><INPUT type=text id=7></TD><TD><INPUT type=text id=8></TD></TR></TBODY></TABLE></FORM></BODY></HTML>";

            string result = new GetInitialForm().GetInitialFormData(html, "请假单", host);

            Assert.Contains("<TITLE>请假单</TITLE>", result);
            // The pattern expects tbcolname after id in the tag, in the order the initialiser
            // writes attributes.
            Assert.Matches("<INPUT[^>]* id=7[^>]*tbcolname=BIZ_LEAVE.DAYS", result);
            Assert.Matches("<INPUT[^>]* id=7[^>]*DATATYPE=number", result);
            // Box 8 has no binding in the host, so it gets no column.
            Assert.DoesNotMatch("<INPUT[^>]* id=8[^>]*tbcolname", result);
        }

        /// <summary>
        /// Text boxes bound by dragging their columns from the field tree: the box bound to 天数 is given the column 申请人
        /// that the other box holds: the property dialog refuses it (its message is closed), and the box keeps its own binding.
        /// </summary>
        [Fact]
        public void RefusedColumnBindingLeavesTheBoxItsOwn()
        {
            MainForm.IServer = _server;
            HTMLEditor editor = new HTMLEditor();
            editor.NewDocument("<HTML><BODY><INPUT type=text id=1><INPUT type=text id=2></BODY></HTML>");
            var host = new FormExtHost();
            host.CtrlDataSourceList.AddTableName("BIZ_LEAVE");
            host.CtrlDataSourceList.CtrlDbSourceList.Add(new CtrlDataSourceItem { DataSourceType = CtrlDataSourceType.TEXT_TableField, HtmlControlID = "1", TableName = "BIZ_LEAVE", FieldName = "BIZ_LEAVE.APPLICANT", FieldCNName = "请假单.申请人" });
            host.CtrlDataSourceList.CtrlDbSourceList.Add(new CtrlDataSourceItem { DataSourceType = CtrlDataSourceType.TEXT_TableField, HtmlControlID = "2", TableName = "BIZ_LEAVE", FieldName = "BIZ_LEAVE.DAYS", FieldCNName = "请假单.天数" });
            FormText dlg = new FormText((mshtml.IHTMLElement)editor.Document.getElementById("2"), host, editor);
            // The field list is taken as the first combo box with more than one item, not found by
            // name.
            ComboBox field = dlg.Controls.OfType<ComboBox>().First(c => c.Items.Count > 1);
            Assert.Equal("BIZ_LEAVE.DAYS", ((DropDownListItem)field.SelectedItem).IValue);
            field.SelectedItem = field.Items.Cast<DropDownListItem>().First(i => i.IValue == "BIZ_LEAVE.APPLICANT");

            // Apply refuses the binding with a modal message box and does not return until that
            // box closes. The timer keeps running in the box's message loop and closes every form
            // but the dialog every 300 ms, which lets Invoke return.
            Timer closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != dlg).ToList()) f.Close(); };
            closer.Start();
            // Apply is non-public and declared on FormControlInfo, so it is reached by reflection
            // on that type.
            bool applied = (bool)typeof(FormControlInfo).GetMethod("Apply", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
            // Stopped at once so it cannot close forms that later tests open.
            closer.Stop();

            Assert.False(applied);
            Assert.Equal("BIZ_LEAVE.DAYS", host.CtrlDataSourceList.CtrlDbSourceList.Single(i => i.HtmlControlID == "2").FieldName);
        }

        /// <summary>绝对定位 set by the property dialogs' SetPosition is written as the browser writes it.</summary>
        [Fact]
        public void AbsolutePositionIsWrittenAsTheBrowserWritesIt()
        {
            MainForm.IServer = _server;
            HTMLEditor editor = new HTMLEditor();
            editor.NewDocument("<HTML><BODY><INPUT type=text id=1></BODY></HTML>");
            mshtml.IHTMLElement box = (mshtml.IHTMLElement)editor.Document.getElementById("1");
            // A checked box asks for absolute positioning; the expected text is the quoted,
            // upper-case style MSHTML writes in outerHTML.
            new FormText(box, new FormExtHost(), editor).SetPosition(box, new CheckBox { Checked = true });
            Assert.Contains("style=\"POSITION: absolute\"", box.outerHTML);
        }

        /// <summary>A label that is not positioned, opened in its property dialog and confirmed, stays in the flow of its cell.</summary>
        [Fact]
        public void LabelPropertiesKeepAnUnpositionedLabelInTheFlow()
        {
            HTMLEditor editor = new HTMLEditor();
            editor.NewDocument("<HTML><BODY><TABLE><TBODY><TR><TD><SPAN id=1>天数</SPAN></TD></TR></TBODY></TABLE></BODY></HTML>");
            mshtml.IHTMLElement label = (mshtml.IHTMLElement)editor.Document.getElementById("1");
            FormLabel dlg = new FormLabel(label, new FormExtHost());
            // Show raises Form.Load before ConfirmOption is invoked.
            dlg.Show();
            typeof(FormLabel).GetMethod("ConfirmOption", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
            Assert.DoesNotContain("POSITION", label.outerHTML);
        }

        /// <summary>
        /// A form designed on the sample table 请假单 (BIZ_LEAVE) and attached to a flow saved in the process editor: its work
        /// item's form saved with 天数 (an integer column) 3 writes the row of the process and form.
        /// </summary>
        [Fact]
        public void DesignedFormOnTheSampleTableSavesANumberInItsIntegerColumn()
        {
            // Ticks modulo 100000 adds up to five digits, so runs on the same database do not
            // reuse a form name.
            string name = "请假单I" + DateTime.Now.Ticks % 100000;
            string oid = _server.PRC_ENG_FORMDEFINITION_INSERT(new[] { name, "QJI", "tester", "10000", "2024-01-02 03:04:05", "79001", "" });
            // The columns are bound by tbcolname in the HTML itself, so no extension data is
            // saved.
            Assert.True(_server.SaveForm3(oid, "<HTML><BODY><FORM><INPUT type=text tbcolname=BIZ_LEAVE.APPLICANT><INPUT type=text tbcolname=BIZ_LEAVE.DAYS></FORM></BODY></HTML>",
                new[] { "BIZ_LEAVE" }, new byte[0]), _server.LastError);
            GdFlowData editor = new GdFlowData(new DatabaseHelper());
            CsFlowDocument doc = ProcessEditorServerTests.NewFlow();
            // The loop-free paths are set before the flow is serialized; 100 is passed as it
            // stands.
            doc.ForwardPathsWithoutLoops = new FlowInspector(doc.Entities, 100).GetAllForwardIDPathsWithoutLoops();
            ProcessFormItem form = new ProcessFormItem { OID = long.Parse(oid) };
            form.Name = name;
            doc.ProcessDefinitionInfo.FormList.Add(form);
            long def;
            Assert.True(editor.SaveNewWorkFlow(name, out def, "QJI", 10000, DateTime.Now, "1.0", "", null));
            byte[] buffer; string msg;
            Assert.True(doc.Serialize(out buffer, out msg), msg);
            editor.SaveBizDefAndActDefs(new CSObject(buffer, true) { Oid = def });
            // ReleaseWorkFlow returns null when the release succeeds.
            Assert.Null(editor.ReleaseWorkFlow(def, 10000));

            WorkItem wi = new ProcessController().StartProcess(def, name, norviNia.Core.Meta.WorkImportance.General, 10000, 10200, 0, 0, norviNia.Core.Meta.BusinessSecrecyLevel.NONE, 0);
            HandlerBll hb = new HandlerBll();
            WorkForm wf = hb.GetWorkForms(wi.AssignOID, true)[0];
            // Values are inserted right after the tbcolname text, so the work form's content must
            // hold that text exactly as saved above.
            wf.Content = wf.Content.Replace("tbcolname=BIZ_LEAVE.APPLICANT", "tbcolname=BIZ_LEAVE.APPLICANT value=张三").Replace("tbcolname=BIZ_LEAVE.DAYS", "tbcolname=BIZ_LEAVE.DAYS value=3");
            bool saved = hb.SaveWorkForm(wi.AssignOID, wf);
            // The row is read before cleanup, and the asserts come after it, so a failed assert
            // leaves no rows behind.
            DataTable row = _server.ExecuteDataTable("select applicant, days, formtitle from biz_leave where processoid = " + wi.ProcessOID);

            DatabaseHelper db = new DatabaseHelper();
            db.ExecuteNonQuery("delete from biz_leave where processoid = " + wi.ProcessOID);
            foreach (string t in new[] { "eng_activityform", "eng_processform" })
                db.ExecuteNonQuery("delete from " + t + " where processoid = " + wi.ProcessOID);
            // Rows are deleted children first: assignments through their activities, then
            // activities, then the process, then the flow and the form.
            db.ExecuteNonQuery("delete from eng_assignment where activityoid in (select oid from eng_activity where processoid = " + wi.ProcessOID + ")");
            db.ExecuteNonQuery("delete from eng_activity where processoid = " + wi.ProcessOID);
            db.ExecuteNonQuery("delete from eng_process where oid = " + wi.ProcessOID);
            editor.DeleteFlow(def, true);
            db.ExecuteNonQuery("delete from eng_formdefinition where oid = " + oid);

            Assert.True(saved, hb.Error);
            // Convert.ToInt32 accepts whichever numeric type the provider returns for days.
            Assert.Equal(3, Convert.ToInt32(((DataRow)Assert.Single(row.Rows))["days"]));
            Assert.Equal(name, row.Rows[0]["formtitle"]);
        }
    }
}
