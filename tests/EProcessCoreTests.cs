using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using norviNia.Core.Database;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Common;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Core.Forms;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Server;
using Xunit;

namespace norviNia.Tests
{
    public class EProcessCoreTests
    {
        [Fact]
        public void ActivityKeepsItsTimeLimitAndReadOnlyDomainsThroughSerialization()
        {
            ActivityItem activity = new ActivityItem();
            activity.Name = "审核";
            activity.ActivityPattern = FlowPattern.SynchronousJoin;
            activity.actTimeLimitSetting.tmLengthTotalSeconds = 3 * 86400 + 2 * 3600;
            DomainItem domain = new DomainItem();
            domain.Oid = 42;
            domain.DomainName = "意见";
            activity.DomainReadOnlyList.Add(domain);
            activity.CancelItemList.Add("0270");

            ActivityItem copy;
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, activity);
                stream.Position = 0;
                copy = (ActivityItem)new BinaryFormatter().Deserialize(stream);
            }

            Assert.Equal("审核", copy.Name);
            Assert.Equal(FlowPattern.SynchronousJoin, copy.ActivityPattern);
            Assert.Equal("3天2小时", copy.actTimeLimitSetting.TimeLimitDesc);
            DomainItem domainCopy = Assert.IsType<DomainItem>(Assert.Single(copy.DomainReadOnlyList));
            Assert.Equal(42, domainCopy.Oid);
            Assert.Equal("意见", domainCopy.DomainName);
            Assert.Equal(new[] { "0270" }, copy.CancelItemList);
        }

        /// <summary>
        /// The flow image the editor saves for the diagram page (flow/flowimg.aspx) is drawn on white, for a transparent
        /// background and for a white one.
        /// </summary>
        [Fact]
        public void FlowImageIsDrawnOnWhite()
        {
            foreach (Color back in new[] { Color.Transparent, Color.White })
            {
                CsFlowDocument flow = ProcessEditorServerTests.NewFlow();
                flow.BackColor = back;
                byte[] jpeg = new FlowIllustrator(flow, 0).FlowIllustrate(null);
                using (Bitmap image = new Bitmap(new MemoryStream(jpeg)))
                {
                    Color corner = image.GetPixel(image.Width - 1, image.Height - 1);
                    Assert.True(corner.R > 240 && corner.G > 240 && corner.B > 240, back + ": " + corner);
                }
            }
        }

        /// <summary>Dragging two selected steps moves the link between them (not itself selected) along whole.</summary>
        [Fact]
        public void DraggingTwoLinkedStepsMovesTheirLinkWhole()
        {
            CsFlowDocument doc = new CsFlowDocument();
            CsFlowEntity fill = ProcessEditorServerTests.Add(doc, new CsManualTrans(new RectangleF(40, 10, 25, 12)), "填写");
            CsFlowEntity check = ProcessEditorServerTests.Add(doc, new CsManualTrans(new RectangleF(80, 10, 25, 12)), "审批");
            CsNavigation link = ProcessEditorServerTests.Link(doc, fill, check);
            RectangleF before = link.BoundRectangle;
            doc.SelectedEntities.Add(fill);
            doc.SelectedEntities.Add(check);
            using (Panel panel = new Panel())
            {
                doc.OnMouseDown(50, 15, MouseButtons.Left, panel);
                doc.OnMouseMove(60, 35, MouseButtons.Left, panel);
                doc.OnMouseUp(panel);
            }
            before.Offset(10, 20);
            Assert.Equal(before, link.BoundRectangle);
        }

        /// <summary>Every open form but the one given answers OK (message boxes, the form picker) while the call runs.</summary>
        private static void AnswerOk(Form keep, Action<Form> before, Action call)
        {
            Timer ok = new Timer { Interval = 300 };
            ok.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != keep).ToList())
                {
                    before(f);
                    f.DialogResult = DialogResult.OK;
                }
            };
            ok.Start();
            call();
            ok.Stop();
        }

        /// <summary>
        /// A step's business-table form (添加表单) takes the next business OID that no form of the step holds: with business
        /// form 1 and plain form 2, the new one gets 3.
        /// </summary>
        [Fact]
        public void BusinessTableFormTakesAnOidNoOtherFormOfTheStepHolds()
        {
            ProcessItemInfo.IServer = new GdFlowData(new DatabaseHelper());
            ActivityItem step = new ActivityItem();
            step.ActivityXForms.Add(new ActivityXFormItem { XFormOID = 1, XFormName = "明细", XBizTBName = "XBIZ_A" });
            step.ActivityXForms.Add(new ActivityXFormItem { XFormOID = 2, XFormName = "申请单" });
            using (DlgActivityProp dlg = new DlgActivityProp())
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                dlg.ActivityItemInfo = step;
                typeof(DlgActivityProp).GetMethod("ConstructXFromDg", flags).Invoke(dlg, null);
                AnswerOk(dlg, f =>
                {
                    TreeView tree = f.Controls.OfType<TreeView>().FirstOrDefault();
                    if (tree == null) return;
                    TreeNode node = new TreeNode("汇总") { Tag = new TreeNodeFormInfo { NodeType = NodeFormInfoType.BizForm, State = 1, BizTableName = "XBIZ_B", Name = "汇总" } };
                    tree.Nodes.Add(node);
                    tree.SelectedNode = node;
                }, () => typeof(DlgActivityProp).GetMethod("butAddForm_Click", flags).Invoke(dlg, new object[] { null, EventArgs.Empty }));
                DataTable forms = (DataTable)typeof(DlgActivityProp).GetField("dtForm", flags).GetValue(dlg);
                Assert.Equal(new long[] { 1, 2, 3 }, forms.Rows.Cast<DataRow>().Select(r => (long)r["OID"]));
            }
        }

        /// <summary>A navigation line's condition (提交 of its condition grid) on a decimal variable takes a value with a fraction.</summary>
        [Fact]
        public void NavigationConditionOnADecimalVariableTakesAFraction()
        {
            ProcessItemInfo.ProcessDefItem = new ProcessDefinition();
            ProcessItemInfo.ProcessDefItem.VariableList.Add(new ProcessVariableItem { ID = "9001", Name = "金额", VarType = VariableType.Decimal });
            ProcessItemInfo.ActionIDAndNameList = new Dictionary<string, string>();
            ActivityItem line = new ActivityItem();
            using (DlgNavProp dlg = new DlgNavProp())
            {
                dlg.ActivityItemInfo = line;
                dlg.Show();
                DataGridView grid = (DataGridView)typeof(DlgNavProp).GetField("dgFilter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                grid.Rows[0].Cells[1].Value = "金额";
                grid.Rows[0].Cells[2].Value = ">";
                grid.Rows[0].Cells[3].Value = "2.5";
                AnswerOk(dlg, f => { }, () => typeof(DlgNavProp).GetMethod("dgFilter_CellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dlg, new object[] { grid, new DataGridViewCellEventArgs(5, 0) }));
                FilterItem filter = Assert.IsType<FilterItem>(Assert.Single(line.FilterList));
                Assert.Equal(2.5m, filter.Value);
            }
        }
    }
}
