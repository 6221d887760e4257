using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Editor.Common;
using norviNia.EProcess.Editor.Forms;
using norviNia.EProcess.Framework;

namespace norviNia.EProcess.Editor
{
    /// <summary>
    /// The members of the editor's main form that its menus, toolbars and flow actions call and that
    /// the repository's pieces of MainForm lack.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>Shows the flow being edited in the status bar.</summary>
        private void SetStauteInfo()
        {
            // Blank when no flow is selected.
            toolSelStatu.Text = _selFlowNode == null ? "" : "当前流程：" + getCurrentDefNameAndVer();
        }

        /// <summary>Makes the open document's process definition the current one for the dialogs.</summary>
        private void SetProcessItemInfo()
        {
            if (drawingPanel.CurrentDocument == null) return;
            ProcessItemInfo.ProcessDefItem = ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo;
            // With no flow node selected, FlowOid keeps its previous value.
            if (_selFlowNode != null) ProcessItemInfo.FlowOid = ((TreeNodeInfo)_selFlowNode.Tag).Oid;
        }

        /// <summary>The flow being edited is a released version.</summary>
        private bool IsRealseFlow()
        {
            return _selFlowNode != null && ((TreeNodeInfo)_selFlowNode.Tag).IsRelease;
        }

        /// <summary>The flow buffer that Save sends: the serialized document, compressed, and its version.</summary>
        private CSObject ConstructCSObject(byte[] buffer)
        {
            CSObject flow = new CSObject(buffer, true);
            // Needs _selFlowNode set; its Tag supplies the flow's Oid.
            flow.Oid = ((TreeNodeInfo)_selFlowNode.Tag).Oid;
            return flow;
        }

        /// <summary>另存为：saves the drawing as a picture.</summary>
        private void SaveAs()
        {
            if (drawingPanel.CurrentDocument == null) return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "另存为图片";
            dlg.Filter = "位图 (*.bmp)|*.bmp";
            dlg.OverwritePrompt = true;
            if (dlg.ShowDialog() != DialogResult.OK) return;
            string err;
            using (Graphics g = drawingPanel.CreateGraphics())
            {
                // A failed save shows the message the document returns. The panel's Graphics is
                // disposed either way.
                if (!drawingPanel.CurrentDocument.SaveToBitmapFile(dlg.FileName, out err, g))
                    MessageBox.Show(err, "流程编辑器提示");
            }
        }

        /// <summary>
        /// 克隆当前打开流程：saves the open flow as a new version ("新版本") of the business selected in the
        /// tree (or else of its own business), with its steps, and selects it.
        /// </summary>
        private void SaveAsDB()
        {
            if (drawingPanel.CurrentDocument == null || _selFlowNode == null) return;
            TreeNode bizNode = navTreeView.SelectedNode;
            // When the tree's selection is not a business, the business holding the open flow is
            // used.
            if (bizNode == null || ((TreeNodeInfo)bizNode.Tag).NodeType != NodeInfoType.BussinessInfo) bizNode = _selFlowNode.Parent;
            if (bizNode == null || ((TreeNodeInfo)bizNode.Tag).NodeType != NodeInfoType.BussinessInfo)
            {
                MessageBox.Show("请选择业务信息节点", "流程编辑器提示");
                return;
            }
            TreeNodeInfo bizInfo = (TreeNodeInfo)bizNode.Tag;
            SetFlowLastItem();
            CsFlowDocument doc = (CsFlowDocument)drawingPanel.CurrentDocument;
            doc.SelectedEntities.Clear();
            // Changes the open document itself, so both the saved copy and the document on screen
            // carry "新版本".
            doc.ProcessDefinitionInfo.VersionNum = "新版本";
            byte[] buffer;
            string msg;
            if (!doc.Serialize(out buffer, out msg))
            {
                MessageBox.Show(msg, "流程编辑器提示");
                return;
            }
            long newOid;
            if (!ProcessItemInfo.IServer.SaveNewWorkFlow(bizInfo.Name, out newOid, bizInfo.Code, ProcessItemInfo.UserOid, DateTime.Now,
                "新版本", doc.ProcessDefinitionInfo.Author, new CSObject(buffer, true)))
            {
                MessageBox.Show("无法保存新建流程。", "流程编辑器提示");
                return;
            }
            // Steps are saved only after the new flow exists, since they are keyed by newOid.
            SaveActivityInfo(newOid);
            TreeNode node = new TreeNode("新版本", 4, 5);
            TreeNodeInfo info = new TreeNodeInfo();
            info.Oid = newOid;
            info.Code = bizInfo.Code;
            info.Name = bizInfo.Name;
            info.NodeType = NodeInfoType.Process;
            // The new version has nothing below it to load.
            info.IsLoadedChild = true;
            info.CreateOID = ProcessItemInfo.UserOid;
            node.Tag = info;
            bizNode.Nodes.Add(node);
            // The new version becomes the flow being edited, and is marked modified.
            _selFlowNode = node;
            ProcessItemInfo.FlowOid = newOid;
            navTreeView.SelectedNode = node;
            _isFlowModified = true;
            SetStauteInfo();
            ProcessItemInfo.IServer.WriteOperatorLog("流程编辑器", "", "克隆", bizNode.Text + "【" + node.Text + "】", "", ProcessItemInfo.UserOid, _machineIp);
        }

        /// <summary>业务信息：the properties of the business selected in the tree.</summary>
        private void ShowBiznessProp(bool ctrlKeyPressed, bool shiftKeyPressed)
        {
            TreeNode node = navTreeView.SelectedNode;
            if (node == null || ((TreeNodeInfo)node.Tag).NodeType != NodeInfoType.BussinessInfo)
            {
                MessageBox.Show("请选择业务信息节点", "流程编辑器提示");
                return;
            }
            TreeNodeInfo info = (TreeNodeInfo)node.Tag;
            BusinessInfo bizForm = new BusinessInfo(info.Oid, ProcessItemInfo.UserOid);
            bizForm.IsBizCatalog = ProcessItemInfo.IsBizCatalog;
            if (bizForm.ShowDialog() == DialogResult.OK)
            {
                node.Text = bizForm.BizName;
                info.Name = bizForm.BizName;
                info.Code = bizForm.BizCode;
                info.State = bizForm.BizState;
                // Image 2 shows a business in 正常 state, 8 one in 停用.
                node.ImageIndex = node.SelectedImageIndex = bizForm.BizState == 1 ? 2 : 8;
                ProcessItemInfo.IServer.WriteOperatorLog("流程编辑器", "", "修改业务规划", node.Text, "", ProcessItemInfo.UserOid, _machineIp);
            }
        }

        private void Print()
        {
            if (drawingPanel.CurrentDocument == null) return;
            printDialog1.Document = printDocument1;
            // Prints only when the user confirms the print dialog.
            if (printDialog1.ShowDialog() == DialogResult.OK) printDocument1.Print();
        }

        private void PrintView()
        {
            if (drawingPanel.CurrentDocument == null) return;
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.ShowDialog();
        }

        private void PrintSetup()
        {
            pageSetupDialog1.Document = printDocument1;
            pageSetupDialog1.ShowDialog();
        }

        /// <summary>Prints the drawing in millimetres from the page's margin.</summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (drawingPanel.CurrentDocument == null) return;
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            // MarginBounds are in hundredths of an inch, and × 0.254 gives millimetres to match
            // PageUnit. For example, 100 becomes 25.4 mm.
            e.Graphics.TranslateTransform(e.MarginBounds.Left * 0.254F, e.MarginBounds.Top * 0.254F);
            drawingPanel.CurrentDocument.Print(e.Graphics);
            // The whole drawing goes on a single page.
            e.HasMorePages = false;
        }
    }
}
