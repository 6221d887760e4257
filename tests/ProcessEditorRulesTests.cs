using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using norviNia.Core.Database;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Editor;
using norviNia.EProcess.Editor.Forms;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Controls;
using norviNia.EProcess.Server;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The rules of the process model that the editor checks (its build) before it saves a released flow or
    /// publishes one. The editor is created as the shell creates it, connected by remoting to the server, which this
    /// test process serves; its forms need a display (the test run has one under Xvfb).
    /// </summary>
    public class ProcessEditorRulesTests
    {
        /// <summary>
        /// This is static, so the channel is registered and the server marshalled once per test
        /// process. Registering a second channel under the same name would throw.
        /// </summary>
        private static readonly string Url = Serve();

        private static string Serve()
        {
            Hashtable props = new Hashtable();
            props["name"] = "ProcessEditorRulesTests";
            // Port 0 lets the system pick a free port. The real URI is read back from ChannelData
            // below.
            props["port"] = 0;
            props["bindTo"] = "127.0.0.1";
            TcpChannel channel = new TcpChannel(props, null, null);
            ChannelServices.RegisterChannel(channel, false);
            // The object URI "GdFlowData" must match the tail of the URL returned below.
            RemotingServices.Marshal(new GdFlowData(new DatabaseHelper()), "GdFlowData");
            return ((ChannelDataStore)channel.ChannelData).ChannelUris[0] + "/GdFlowData";
        }

        /// <summary>The rows (type, message) of the editor's build of doc</summary>
        private static DataTable Build(CsFlowDocument doc)
        {
            using (MainForm editor = new MainForm("admin", "系统管理员", Url, new Hashtable(), null))
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                ((CsDrawingPanel)typeof(MainForm).GetField("drawingPanel", flags).GetValue(editor)).CurrentDocument = doc;
                typeof(MainForm).GetMethod("BuildFlow", flags).Invoke(editor, new object[] { false, false });
                // The table is copied before the form is disposed, so the rows outlive the editor.
                return ((DataTable)typeof(MainForm).GetField("_buildTable", flags).GetValue(editor)).Copy();
            }
        }

        private static string Errors(DataTable build)
        {
            string s = "";
            // Only rows of type error count. Each message ends with "|", so an empty string means
            // no errors.
            foreach (DataRow row in build.Select("extype = '错误'"))
            {
                s += row["info"] + "|";
            }
            return s;
        }

        /// <summary>The flow properties' input tables BIZ_A..BIZ_D with BIZ_B and BIZ_C checked, moved by the button named</summary>
        private static List<string> MoveInputTables(string button)
        {
            // IServer is static, so it stays set for the rest of the test process.
            ProcessItemInfo.IServer = new GdFlowData(new DatabaseHelper());
            using (DlgFlowProp dlg = new DlgFlowProp(0))
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                List<string> tables = (List<string>)typeof(DlgFlowProp).GetField("InputBizTables", flags).GetValue(dlg);
                // The names go into the dialog's own list before InitBizTableName fills the
                // checked list, so items 1 and 2 are BIZ_B and BIZ_C.
                tables.AddRange(new[] { "BIZ_A", "BIZ_B", "BIZ_C", "BIZ_D" });
                typeof(DlgFlowProp).GetMethod("InitBizTableName", flags).Invoke(dlg, null);
                CheckedListBox list = (CheckedListBox)typeof(DlgFlowProp).GetField("cbBizTable", flags).GetValue(dlg);
                list.SetItemChecked(1, true);
                list.SetItemChecked(2, true);
                typeof(DlgFlowProp).GetMethod(button, flags).Invoke(dlg, new object[] { null, EventArgs.Empty });
                return tables;
            }
        }

        [Fact]
        public void CheckedAdjacentInputTablesMoveUpTogether()
        {
            // The checked block B,C moves up as one: A,B,C,D becomes B,C,A,D. Moving down gives
            // A,D,B,C.
            Assert.Equal(new[] { "BIZ_B", "BIZ_C", "BIZ_A", "BIZ_D" }, MoveInputTables("butBizTableUp_Click"));
        }

        [Fact]
        public void CheckedAdjacentInputTablesMoveDownTogether()
        {
            Assert.Equal(new[] { "BIZ_A", "BIZ_D", "BIZ_B", "BIZ_C" }, MoveInputTables("butBizTableDown_Click"));
        }

        [Fact]
        public void FlowWithStartStepsRouteAndEndBuildsAndFindsItsPaths()
        {
            CsFlowDocument doc = ProcessEditorServerTests.NewFlow();
            DataTable build = Build(doc);
            Assert.Equal("", Errors(build));
            Assert.Equal("编译成功。", build.Rows[0]["info"]);
            // The two paths are start→填写→分流→审批→结束 and start→填写→分流→结束.
            Assert.Equal(2, doc.ForwardPathsWithoutLoops.Count);
        }

        [Fact]
        public void BrokenFlowsGetTheEditorsErrors()
        {
            // This flow has only a start and one step with no end. It must raise three errors, but
            // not the missing-start error.
            CsFlowDocument doc = new CsFlowDocument();
            CsFlowEntity start = ProcessEditorServerTests.Add(doc, new CsOrigination(new RectangleF(10, 10, 12, 12)), "开始");
            CsFlowEntity fill = ProcessEditorServerTests.Add(doc, new CsManualTrans(new RectangleF(40, 10, 25, 12)), "填写");
            ProcessEditorServerTests.Link(doc, start, fill);
            string errors = Errors(Build(doc));
            Assert.Contains("过程至少有两个环节。", errors);
            Assert.Contains("必须有流程终止节点，并且只能有一个。", errors);
            Assert.Contains("流程有断点。", errors);
            Assert.DoesNotContain("必须有流程开始节点", errors);

            // Here the route has a single exit and one step has an empty name. The chain still
            // reaches the end, so there is no break error.
            doc = new CsFlowDocument();
            start = ProcessEditorServerTests.Add(doc, new CsOrigination(new RectangleF(10, 10, 12, 12)), "开始");
            CsFlowEntity route = ProcessEditorServerTests.Add(doc, new CsManualRoute(new RectangleF(40, 10, 25, 12)), "分流");
            CsFlowEntity check = ProcessEditorServerTests.Add(doc, new CsManualTrans(new RectangleF(80, 10, 25, 12)), "");
            CsFlowEntity end = ProcessEditorServerTests.Add(doc, new CsEnd(new RectangleF(120, 10, 12, 12)), "结束");
            ProcessEditorServerTests.Link(doc, start, route);
            ProcessEditorServerTests.Link(doc, route, check);
            ProcessEditorServerTests.Link(doc, check, end);
            errors = Errors(Build(doc));
            Assert.Contains("人工路由必须至少有两条出口路径。", errors);
            Assert.Contains("节点名称为空。", errors);
            Assert.DoesNotContain("流程有断点。", errors);
        }

        [Fact]
        public void SerialStepWithTwoForwardLinksIsAnError()
        {
            CsFlowDocument doc = new CsFlowDocument();
            CsFlowEntity start = ProcessEditorServerTests.Add(doc, new CsOrigination(new RectangleF(10, 10, 12, 12)), "开始");
            CsFlowEntity fill = ProcessEditorServerTests.Add(doc, new CsManualTrans(new RectangleF(40, 10, 25, 12)), "填写");
            CsFlowEntity check = ProcessEditorServerTests.Add(doc, new CsManualTrans(new RectangleF(80, 10, 25, 12)), "审批");
            CsFlowEntity review = ProcessEditorServerTests.Add(doc, new CsManualTrans(new RectangleF(80, 40, 25, 12)), "复核");
            CsFlowEntity end = ProcessEditorServerTests.Add(doc, new CsEnd(new RectangleF(120, 10, 12, 12)), "结束");
            ProcessEditorServerTests.Link(doc, start, fill);
            ProcessEditorServerTests.Link(doc, fill, check);
            // 填写 is a serial, non-route step with two forward links.
            ProcessEditorServerTests.Link(doc, fill, review);
            ProcessEditorServerTests.Link(doc, check, end);
            ProcessEditorServerTests.Link(doc, review, end);
            Assert.Contains("串行非路由节点只能有一条前导导航线。", Errors(Build(doc)));
        }
    }
}
