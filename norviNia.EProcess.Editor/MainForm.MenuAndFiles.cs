/*
 * Runs the editor's main menu commands and the local-file and server saves behind them. A menu
 * click is dispatched on the clicked item's Tag text to a helper. NewFlow creates a process
 * definition through the property dialog, serializes a fresh document, registers it on the server
 * and adds a version node to the navigation tree. Save serializes the current document, checks
 * released flows with BuildFlow, then uploads the definition, a flow image and an operator log
 * entry, while SaveFile and OpenFile write and read the serialized document as a local file. These
 * helpers share drawingPanel.CurrentDocument, _selFlowNode, _isFlowModified, _copyingEntities and
 * the static ProcessItemInfo.ProcessDefItem, and most commands do nothing unless both a current
 * document and a selected flow node exist.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Core.Base;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using norviNia.EProcess.Framework.Controls;
using System.Drawing;
using System.Data;
namespace norviNia.EProcess.Editor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Dispatches on the clicked item's Tag text. The modifier-key flags computed first are
        /// passed on only to NewFlow and Save.
        /// </summary>
        private void mainMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            //起始组合 Ctrl+Shift
            bool ctrlKeyPressed = Control.ModifierKeys == Keys.Control;
            // Both equality tests are true only when that key is held alone, so holding Ctrl+Shift
            // makes both false; the combined test below sets both back to true for that case.
            bool shiftKeyPressed = Control.ModifierKeys == Keys.Shift;


            // Masks each key separately, so this is true whenever Ctrl and Shift are both down,
            // even if Alt is also held.
            bool ctrlShiftKeyPressed = ((Control.ModifierKeys & Keys.Control) != 0) && ((Control.ModifierKeys & Keys.Shift) != 0);
            if (ctrlShiftKeyPressed)
            {
                ctrlKeyPressed = true;
                shiftKeyPressed = true;
            }

            // Untagged items return here, before the owner strip is hidden, so the menu stays as
            // it was.
            if (e.ClickedItem.Tag == null) return;

            // The owning strip stays hidden while the command runs. The check after the switch
            // shows it again for every tag except Exit, including commands that leave the switch
            // early through break.
            e.ClickedItem.Owner.Visible = false;


            CsEntity entity = null;
            switch (e.ClickedItem.Tag.ToString())
            {
                case "New":
                    NewFlow(ctrlKeyPressed, shiftKeyPressed);
                    RefreshButtonsState();
                    break;
                case "Open":
                    OpenFile();
                    RefreshButtonsState();
                    break;
                case "SaveFile":
                    SaveFile();
                    RefreshButtonsState();
                    break;
                case "SaveAs":
                    SaveAs();
                    RefreshButtonsState();
                    break;
                case "Save":
                    // Only Save checks the UI lock; every other menu command runs without checking
                    // it.
                    if (this.isUILocked())
                    {
                        System.Windows.Forms.MessageBox.Show("系统已锁定，请解锁系统后再操作。", "流程编辑器", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Save(true, ctrlKeyPressed, shiftKeyPressed);
                    }
                    RefreshButtonsState();
                    break;
                case "Exit":
                    this.Close();
                    break;

                case "Nav":
                    navPanel.Visible = !navPanel.Visible;
                    RefreshButtonsState();
                    break;
                case "Build":
                    buildPanel.Visible = !buildPanel.Visible;
                    RefreshButtonsState();
                    break;
                case "ShowGrid":
                    // Grid commands need both a loaded document and a selected flow node;
                    // otherwise the click is ignored silently and the button state is not
                    // refreshed.
                    if (drawingPanel.CurrentDocument == null || _selFlowNode == null) break;
                    drawingPanel.ShowGrid = !drawingPanel.ShowGrid;
                    RefreshButtonsState();
                    break;
                case "GridSetup":
                    if (drawingPanel.CurrentDocument == null || _selFlowNode == null) break;

                    drawingPanel.ShowGridSetupDialog();
                    break;
                case "Cut":
                    // Cut replaces the clipboard list with the entities that CutEntities removes
                    // from the document. Clearing _isCopyEntities means a later Paste skips
                    // SetPasteEntityActivityID and pastes the list unchanged.
                    _copyingEntities.Clear();
                    _copyingEntities = drawingPanel.CurrentDocument.CutEntities();

                    drawingPanel.Invalidate();

                    _isFlowModified = true;
                    _isCopyEntities = false;
                    RefreshButtonsState();
                    break;
                case "Copy":
                    // The clipboard list receives each selected entity's Clone result, not the
                    // selected entity itself, and the flag makes Paste reassign activity IDs
                    // first.
                    _isCopyEntities = true;
                    _copyingEntities.Clear();
                    foreach (CsEntity ent in drawingPanel.CurrentDocument.SelectedEntities)
                    {
                        entity = ent;
                        _copyingEntities.Add(entity.Clone());
                    }
                    RefreshButtonsState();
                    break;
                case "Paste":

                    // When CheckPasteEntity reports true, the paste is refused with a message that
                    // navigation lines cannot be pasted, and the document is left as it was.
                    if (CheckPasteEntity())
                    {
                        MessageBox.Show("导航线不允许粘贴。");
                        break;
                    }
                    if (_isCopyEntities) SetPasteEntityActivityID();

                    // _copyingEntities is not cleared after pasting, so pressing Paste again
                    // pastes the same list again.
                    drawingPanel.CurrentDocument.PasteEntities(_copyingEntities);
                    drawingPanel.Invalidate();

                    _isFlowModified = true;
                    RefreshButtonsState();
                    break;
                case "SelectAll":
                    if (drawingPanel.CurrentDocument == null || _selFlowNode == null) break;
                    drawingPanel.CurrentDocument.SelectAll();

                    drawingPanel.Invalidate();

                    RefreshButtonsState();
                    break;
                case "About":
                    norviNia.EProcess.Editor.Forms.DlgAbout dlgAbout = new norviNia.EProcess.Editor.Forms.DlgAbout(_licSN, _licUserName,_isTrial);
                    dlgAbout.ShowDialog();
                    break;
                case "Help":
                    // The help file is expected in the folder of the running assembly. The path is
                    // cut at its last backslash and help.chm is appended; if the file is missing,
                    // the click does nothing.
                    String filePath = this.GetType().Assembly.Location;
                    int indexPos = filePath.LastIndexOf("\\");
                    filePath = filePath.Substring(0, indexPos);
                    filePath += "\\help.chm";
                    if (File.Exists(filePath))
                    {
                        Help.ShowHelp(this, filePath);
                    }
                    break;
            }

            // Exit is excluded because Close has already been requested for the form.
            if (e.ClickedItem.Tag.ToString() != "Exit")
                e.ClickedItem.Owner.Visible = true;

        }


        /// <summary>
        /// 获取ecosConfig配置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        internal string GetECOSConfig(string key)
        {
            // Without a moduleCallBack the result is null. Otherwise the host is asked with the
            // command "getecosconfig" and the key, and a null reply also gives null.
            if (moduleCallBack == null) return null;

            object resObj = moduleCallBack(this, null, "getecosconfig", new object[] { key });

            if (resObj == null) return null;

            return resObj.ToString();
        }

        /// <summary>
        /// Creates a new flow under the selected business node in a fixed order: validate the
        /// selection, offer to save pending changes, edit the properties in a dialog, build an
        /// empty document, save it to the server, then add and select a tree node.
        /// </summary>
        private void NewFlow(bool ctrlKeyPressed, bool shiftKeyPressed)
        {
            try
            {
                // The selected node must be a business-info node, because its Text becomes the
                // flow name and its TreeNodeInfo.Code becomes the business code sent to the
                // server.
                TreeNode catalogNode = navTreeView.SelectedNode;
                if (catalogNode == null)
                {
                    MessageBox.Show("请选择业务信息节点", "流程编辑器提示");
                    return;
                }
                // The cast assumes every tree node's Tag is a TreeNodeInfo. If it is not, the
                // exception is caught by the outer catch and shown.
                norviNia.EProcess.Editor.Common.TreeNodeInfo catalogNodeInfo = (norviNia.EProcess.Editor.Common.TreeNodeInfo)catalogNode.Tag;
                if (catalogNodeInfo.NodeType != norviNia.EProcess.Editor.Common.NodeInfoType.BussinessInfo)
                {
                    MessageBox.Show("请选择业务信息节点", "流程编辑器提示");
                    return;
                }

                string bizName = catalogNode.Text;
                string bizCode = catalogNodeInfo.Code;

                // Because && short-circuits, Save runs only when the user answers Yes, and only a
                // failed save aborts. Answering No discards the changes.
                if (_isFlowModified)
                {
                    string currentDefNameAndVer = getCurrentDefNameAndVer();

                    if (MessageBox.Show(string.Format("流程\"{0}\"已经被修改，是否保存？", currentDefNameAndVer), "流程编辑器提示", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes &&
                        !this.Save(true, ctrlKeyPressed, shiftKeyPressed))
                    {
                        MessageBox.Show("保存失败，请重新保存。", "流程编辑器提示");
                        return;
                    }
                }
                // The dialog is created with the maximum attachment size in KB.
                norviNia.EProcess.Editor.Forms.DlgFlowProp frmFlowProp = new norviNia.EProcess.Editor.Forms.DlgFlowProp(this.getMaxAttachFileLenKB());

                // The new definition goes into the static ProcessDefItem and is handed to the
                // dialog as WorkFlowProp, so the dialog edits that same object. If the dialog is
                // cancelled, ProcessDefItem still holds the new, unsaved definition.
                norviNia.EProcess.Core.ProcessItemInfo.ProcessDefItem = new ProcessDefinition();
                norviNia.EProcess.Core.ProcessItemInfo.ProcessDefItem.CreateTime = DateTime.Now.ToString();
                norviNia.EProcess.Core.ProcessItemInfo.ProcessDefItem.CreateUserOid = norviNia.EProcess.Core.ProcessItemInfo.UserOid;
                norviNia.EProcess.Core.ProcessItemInfo.ProcessDefItem.CreateUserName = this._userName;

                frmFlowProp.WorkFlowProp = norviNia.EProcess.Core.ProcessItemInfo.ProcessDefItem;

                //扫描流程中所有正文审批环节,将所有正文电子表单名称加入到属性对话框中
                List<String> xForms = new List<string>();
                //扫描流程中所有关联表单环节,将所有关联电子表单名称加入到属性对话框中
                List<long> xFormsOid = new List<long>();
                // Scans the document that is still open before the new one replaces it. A form
                // with an empty XBizTBName is collected by XFormOID, and any other form by its
                // table name, each without duplicates. For example, the items (name A), (name
                // empty, OID 7), (name A) give the lists [A] and [7].
                if (drawingPanel.CurrentDocument != null)
                {
                    foreach (IEntity entity in drawingPanel.CurrentDocument.Entities)
                    {
                        if (entity.CsEtityType == EntityType.FlowEntity && ((CsFlowEntity)entity).ActivityItemInfo.ActivityXForms.Count > 0)
                        {
                            foreach (norviNia.EProcess.Common.ActivityXFormItem item in ((CsFlowEntity)entity).ActivityItemInfo.ActivityXForms)
                            {
                                if (string.IsNullOrEmpty(item.XBizTBName))
                                {
                                    if (!xFormsOid.Contains(item.XFormOID))
                                    {
                                        xFormsOid.Add(item.XFormOID);
                                    }
                                }
                                else
                                {
                                    if (!xForms.Contains(item.XBizTBName))
                                    {
                                        xForms.Add(item.XBizTBName);
                                    }
                                }

                            }
                        }
                    }
                }
                frmFlowProp.XSingleForm_TableNames = xForms;
                frmFlowProp.XBizForm_TableOids = xFormsOid;

                if (frmFlowProp.ShowDialog() == DialogResult.OK)
                {
                    this.drawingPanel.Visible = true;
                    //清空删除栈;
                    norviNia.EProcess.Framework.Utilities.History<EntityCollection>.Delete();

                    // The document is replaced before anything is saved to the server, so a later
                    // failure returns with the new, unsaved document still on screen.
                    drawingPanel.CurrentDocument = new CsFlowDocument();

                    ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo = norviNia.EProcess.Core.ProcessItemInfo.ProcessDefItem;

                    // The release-check delegate must be attached to every new or loaded document;
                    // OpenFile attaches it in the same way.
                    drawingPanel.CurrentDocument.IsHaveRealseFlowActivity = new norviNia.EProcess.Framework.IsHaveRealseActivity(IsReleaseHaveActivity);

                    _isFlowModified = true;
                    // _selFlowNode is cleared so the bind and ID set-up calls below run with no
                    // flow node selected. It stays null until the new tree node is assigned
                    // further down.
                    _selFlowNode = null;


                    this.SetProcessItemInfo();
                    _selFlowNode = null;
                    this.BuildDataBind(false);
                    this._copyingEntities.Clear();
                    this.InitAllID();
                    this.ActivityItemDataBind();
                    this.drawingPanel.Invalidate(true);


                    string versionNum =frmFlowProp.WorkFlowProp.VersionNum;
                    long userOid = norviNia.EProcess.Core.ProcessItemInfo.UserOid;
                    string author=frmFlowProp.WorkFlowProp.Author;
                    DateTime createDate=DateTime.Now;

                    // Uses the same serialize order as Save and SaveFile: SetFlowLastItem first,
                    // then clear the selection, then Serialize. A false result returns with the
                    // message text.
                    SetFlowLastItem();
                    byte[] buffer = null;
                    string msg = null;
                    drawingPanel.CurrentDocument.SelectedEntities.Clear();
                    bool result = drawingPanel.CurrentDocument.Serialize(out buffer, out msg);
                    if (!result)
                    {
                        MessageBox.Show(msg, "流程编辑器提示");
                        return;
                    }
                    norviNia.EProcess.Common.CSObject flowBuffer = null;
                    try
                    {
                        // If the CSObject wrapper cannot be built from the serialized bytes, the
                        // exception message is shown and creation stops before anything is sent to
                        // the server.
                        flowBuffer = new norviNia.EProcess.Common.CSObject(buffer, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("客户端压缩流程失败：{0}", ex.Message), "流程编辑器提示");
                        return;
                    }


                    // MinValue is a placeholder; SaveNewWorkFlow overwrites it through its out
                    // parameter.
                    long newFlowDefineOid = Int64.MinValue;

                     

                    // Only a true result from SaveNewWorkFlow continues; on false the flow is not
                    // added to the tree, although the document has already been replaced.
                    if (!norviNia.EProcess.Core.ProcessItemInfo.IServer.SaveNewWorkFlow( 
                        bizName, out newFlowDefineOid, bizCode, userOid, createDate, versionNum, author, flowBuffer))
                    {
                        MessageBox.Show("无法保存新建流程。", "流程编辑器提示");
                        return;
                    }
                    // Activity information can be saved only after the server has returned the new
                    // definition OID.
                    SaveActivityInfo(newFlowDefineOid);

                    // The node text is the version number, and image indices 4 and 5 are used for
                    // its normal and selected states. IsLoadedChild is true because a new flow has
                    // no children to load, and IsRelease false marks it as unreleased.
                    TreeNode node = new TreeNode();
                    node.Text = versionNum;
                    node.ImageIndex = 4;
                    node.SelectedImageIndex = 5;

                    norviNia.EProcess.Editor.Common.TreeNodeInfo eInfo = new norviNia.EProcess.Editor.Common.TreeNodeInfo();
                    eInfo.Code = bizCode;
                    eInfo.Oid = newFlowDefineOid;
                    eInfo.NodeType = norviNia.EProcess.Editor.Common.NodeInfoType.Process;
                    eInfo.IsRelease = false;
                    eInfo.IsLoadedChild = true;
                    eInfo.Name = bizName;
                    eInfo.CreateOID = norviNia.EProcess.Core.ProcessItemInfo.UserOid;

                    // The static FlowOid now points at the new definition, for code that reads the
                    // current flow from ProcessItemInfo.
                    norviNia.EProcess.Core.ProcessItemInfo.FlowOid = newFlowDefineOid;

                    node.Tag = eInfo;
                    catalogNode.Nodes.Add(node);
                    // isNewFlow is true only while SelectedNode is being assigned, so it covers
                    // only the selection change caused by creating the flow.
                    this.isNewFlow = true;
                    this._selFlowNode = node;
                    this.navTreeView.SelectedNode = node;
                    this.isNewFlow = false;
                    this.SetStauteInfo();


                    // The log entry names the business node followed by the version in 【】, for
                    // example BizA【1.0】.
                    norviNia.EProcess.Core.ProcessItemInfo.IServer.WriteOperatorLog(
                        "流程编辑器",
                        "", 
                        "新建", 
                        String.Concat(catalogNode.Text,"【",node.Text , "】"),
                        "",
                        norviNia.EProcess.Core.ProcessItemInfo.UserOid,
                        this._machineIp);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above ends here with only a message; steps already
                // done, such as the server save, are not undone.
                MessageBox.Show("流程编辑器新建流程提示："+ex.Message);
            }
         }

        /// <summary>
        /// Each list entry must contain a code between 【 and 】. That code is cut out, and the codes
        /// are joined with commas. For example, ["Alpha【u01】", "Beta【u02】"] gives "u01,u02", and an
        /// empty list gives "". An entry with no closing 】 gives Substring a negative length and
        /// throws.
        /// </summary>
        private void SetMessageUsers(List<string> MsgUserList, List<string> MsgNFUserList, int MsgFilter, List<string> MsgFlowUserList, 
            List<string> MsgFlowNFUserList, int MsgFlowFilter, long oid)
        {
            string MsgUsers ="";
            foreach (string user in MsgUserList)
            {
                int pos = user.IndexOf("【");
                int pos1 = user.IndexOf("】");
                string userC = user.Substring(pos + 1, pos1 - pos - 1);
                MsgUsers += userC + ",";
            }
            // TrimEnd removes only the trailing comma added after the last code. The Length check
            // makes an empty list give "", which is then sent to the server as is.
            if (MsgUsers.Length > 0)
                MsgUsers = MsgUsers.TrimEnd(',');

            string MsgNFUsers = "";
            foreach (string user in MsgNFUserList)
            {
                int pos = user.IndexOf("【");
                int pos1 = user.IndexOf("】");
                string userC = user.Substring(pos + 1, pos1 - pos - 1);
                MsgNFUsers += userC + ",";
            }
            if (MsgNFUsers.Length > 0)
                MsgNFUsers = MsgNFUsers.TrimEnd(',');

            string MsgFlowUsers = "";
            foreach (string user in MsgFlowUserList)
            {
                int pos = user.IndexOf("【");
                int pos1 = user.IndexOf("】");
                string userC = user.Substring(pos + 1, pos1 - pos - 1);
                MsgFlowUsers += userC + ",";
            }
            if (MsgFlowUsers.Length > 0)
                MsgFlowUsers = MsgFlowUsers.TrimEnd(',');

            string MsgFlowNFUsers = "";
            foreach (string user in MsgFlowNFUserList)
            {
                int pos = user.IndexOf("【");
                int pos1 = user.IndexOf("】");
                string userC = user.Substring(pos + 1, pos1 - pos - 1);
                MsgFlowNFUsers += userC + ",";
            }
            if (MsgFlowNFUsers.Length > 0)
                MsgFlowNFUsers = MsgFlowNFUsers.TrimEnd(',');
            // All four joined lists and both filter values are sent to the server in one call for
            // the given OID.
            norviNia.EProcess.Core.ProcessItemInfo.IServer.UpdateBizFlowMsgUserList(
                MsgUsers, MsgNFUsers, MsgFilter, MsgFlowUsers, MsgFlowNFUsers, MsgFlowFilter, oid);
        }

        /// <summary>
        /// Uses the same 【】 extraction as SetMessageUsers, but the result starts as null. An empty
        /// list therefore sends null to SaveProcessInfo rather than "", while ["X【b1】"] sends "b1".
        /// </summary>
        private void SetProcessInfo(long oid, int limitDays, int limitHours, int limitMins, List<string> subBizs)
        {
            string subBizsCode = null;
            foreach (string user in subBizs)
            {
                int pos = user.IndexOf("【");
                int pos1 = user.IndexOf("】");
                string userC = user.Substring(pos + 1, pos1 - pos - 1);
                subBizsCode += userC + ",";
            }
            if (!string.IsNullOrEmpty(subBizsCode))
                subBizsCode = subBizsCode.TrimEnd(',');

            norviNia.EProcess.Core.ProcessItemInfo.IServer.SaveProcessInfo(oid, limitDays, limitHours, limitMins, subBizsCode);
        }


        /// <summary>
        /// Only an entity whose exact runtime type is CsGroupEntity is added, and it is inserted at
        /// index 0 so it comes first in the collection. Any other entity returned by the dialog is
        /// dropped, although the panel is still repainted.
        /// </summary>
        private void AddGroupEntityFile()
        {
            norviNia.EProcess.Editor.Forms.DlgGroupItem frmGroupItem = new norviNia.EProcess.Editor.Forms.DlgGroupItem();
            if (frmGroupItem.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                IEntity entity = frmGroupItem.GroupEntity;
                if (entity != null)
                {
                    if (entity.GetType() == typeof(CsGroupEntity))
                    {
                        if (drawingPanel.CurrentDocument.Entities.Count == 0)
                            drawingPanel.CurrentDocument.Entities.Add(entity);
                        else
                            drawingPanel.CurrentDocument.Entities.Insert(0, entity);
                    }
                    drawingPanel.Invalidate();
                }
            }
        }

        private void SaveFile()
        {
            // Needs a loaded document and a selected flow node; otherwise nothing is saved.
            if (drawingPanel.CurrentDocument == null || _selFlowNode == null) return;

            string filter = "流程文件 (*.gwf)|*.gwf";
            SaveFileDialog sFileDialog = new SaveFileDialog();
            sFileDialog.Title = "保存流程文件";
            // The template filter (.dll) is offered only when the document is a single group whose
            // members are all GraphEntity. A group that contains even one flow entity keeps the
            // .gwf filter.
            if (drawingPanel.CurrentDocument.Entities.Count == 1)
            {
                IEntity entity = drawingPanel.CurrentDocument.Entities[0];
                if (entity.GetType() == typeof(CsGroupEntity))
                {
                    bool hasOtherEntity = false;
                    foreach (IEntity groupedEntity in ((CsGroupEntity)entity).GroupedEntities)
                    {
                        if (groupedEntity.CsEtityType != EntityType.GraphEntity)
                            hasOtherEntity = true;
                    }
                    if (!hasOtherEntity)
                    {
                        filter = "组合图元 (*.dll)|*.dll";
                        sFileDialog.Title = "保存组合图元模版文件";
                    }
                }
            }
            sFileDialog.OverwritePrompt = true;
            sFileDialog.CheckPathExists = true;
            sFileDialog.Filter = filter;
            if (sFileDialog.ShowDialog() != DialogResult.OK) return;

            FileStream fileStream = null;
            try
            {
                SetFlowLastItem();

                byte[] buffer = null;
                string msg = null;
                drawingPanel.CurrentDocument.SelectedEntities.Clear();
                bool result = drawingPanel.CurrentDocument.Serialize(out buffer, out msg);

                if (!result)
                {
                    MessageBox.Show(msg, "流程编辑器提示");
                    return;
                }

                // FileMode.Create truncates an existing file, which the overwrite prompt has
                // already confirmed. The raw serialized bytes are written with no compression or
                // wrapper, in the form OpenFile reads back.
                fileStream = new FileStream(sFileDialog.FileName, FileMode.Create);
                fileStream.Write(buffer, 0, buffer.Length);
                // A local file save clears the modified flag in the same way a server save does.
                _isFlowModified = false;

                // A Point.Empty value means no scroll position was recorded, so the panel's scroll
                // position is left unchanged.
                if (_minFormScrollPos != Point.Empty)
                {
                    drawPanelParent.AutoScrollPosition = _minFormScrollPos;
                }

                MessageBox.Show("保存文件成功。", "流程编辑器提示", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
            finally
            {
                if (fileStream != null) fileStream.Close();
            }
        }

        private void OpenFile()
        {
            // Opening a file requires a selected, unreleased flow. Because it replaces every
            // entity, the user must confirm when the document is not empty.
            if (drawingPanel.CurrentDocument == null || _selFlowNode == null) return;
            if (this.IsRealseFlow()) return;
            if (drawingPanel.CurrentDocument.Entities.Count > 0)
            {
                if (MessageBox.Show("文件打开后当前所有环节将被删除,是否继续？", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }

            string filter = "流程文件 (*.gwf)|*.gwf";

            OpenFileDialog oFileDialog = new OpenFileDialog();
            oFileDialog.Filter = filter;
            if (oFileDialog.ShowDialog() != DialogResult.OK) return;

            try
            {
                // Reads the whole file into memory. int.Parse of the length makes files larger
                // than int.MaxValue bytes throw, and that error is shown by the catch.
                FileStream fileStream = new FileStream(oFileDialog.FileName, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[fileStream.Length];
                BinaryReader binaryReader = new BinaryReader(fileStream);
                binaryReader.Read(buffer, 0, int.Parse(fileStream.Length.ToString()));
                binaryReader.Close();
                fileStream.Close();


                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // The FlowFileBinder is consulted to resolve types while the document is
                // deserialized. If the file holds something other than a CsFlowDocument, the cast
                // throws and the message is shown.
                binaryFormatter.Binder = new norviNia.EProcess.Editor.Common.FlowFileBinder();
                MemoryStream memoryStream = new MemoryStream(buffer);

                drawingPanel.CurrentDocument = (CsDocument)(CsFlowDocument)binaryFormatter.Deserialize(memoryStream);
                // The release-check delegate is attached again after loading, as NewFlow does for
                // a new document.
                drawingPanel.CurrentDocument.IsHaveRealseFlowActivity = new norviNia.EProcess.Framework.IsHaveRealseActivity(this.IsReleaseHaveActivity);


                ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.CreateTime = DateTime.Now.ToString();
                ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.VersionNum = _selFlowNode.Text;
                if (_userName != null)
                {
                    ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.CreateUserOid = norviNia.EProcess.Core.ProcessItemInfo.UserOid;
                    ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.CreateUserName = this._userName;
                }
                // Clears the undo history, rebinds the build list and activities, and rebuilds IDs
                // for the loaded entities. The modified flag is not set here.
                this.SetProcessItemInfo();
                drawingPanel.Invalidate();
                memoryStream.Close();
                norviNia.EProcess.Framework.Utilities.History<EntityCollection>.Delete();

                this.BuildDataBind(false);
                this.InitAllID();
                this.ActivityItemDataBind();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }

        }

        /// <summary>
        /// Returns false when there is no document or flow node, when serialization fails, when a
        /// released flow has build errors, or when the upload wrapper cannot be built. isHint
        /// controls only whether the success dialog appears.
        /// </summary>
        private bool Save(bool isHint, bool ctrlKeyPressed, bool shiftKeyPressed)
        {
            if (drawingPanel.CurrentDocument == null || _selFlowNode == null) return false;

            SetFlowLastItem();

            try
            {
                // A failure while calculating entity pixel positions is shown, but the save
                // continues with the positions as they are.
                this.CalculateEntityPixelPosition(drawingPanel.CurrentDocument);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }

            byte[] buffer = null;
            string msg = null;
            drawingPanel.CurrentDocument.SelectedEntities.Clear();
            bool result = drawingPanel.CurrentDocument.Serialize(out buffer, out msg);
            if (!result)
            {
                MessageBox.Show("流程序列化失败：\r\n" + msg, "流程编辑器提示");
                return false;
            }

            try
            {
                norviNia.EProcess.Editor.Common.TreeNodeInfo catalogInfo = (norviNia.EProcess.Editor.Common.TreeNodeInfo)_selFlowNode.Tag;

                // For a released flow, BuildFlow fills _buildTable, and any row whose extype is
                // the error label aborts the save; otherwise the revision time and user are
                // stamped. For an unreleased flow, the creation fields are stamped again instead.
                if (catalogInfo.IsRelease)
                {
                    this.BuildFlow(ctrlKeyPressed, shiftKeyPressed);
                    if (_buildTable.Rows.Count > 0)
                    {
                        string filter = "extype = '错误'";
                        DataRow[] rows = null;
                        rows = _buildTable.Select(filter);
                        if (rows != null && rows.Length > 0)
                        {
                            MessageBox.Show("流程有错误，保存失败。", "流程编辑器提示");
                            return false;
                        }
                    }
                    ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.RevisioneTime = DateTime.Now.ToString();
                    ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.RevisioneUserOid = norviNia.EProcess.Core.ProcessItemInfo.UserOid;
                    ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.RevisioneUserName = this._userName;
                }
                else
                {
                    ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.CreateTime = DateTime.Now.ToString();
                    ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.CreateUserOid = norviNia.EProcess.Core.ProcessItemInfo.UserOid;
                    ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo.CreateUserName = this._userName;
                }
                // The bytes were serialized before the time and user stamps above, so the stamps
                // reach the server only if ConstructCSObject reads them from the current document.
                norviNia.EProcess.Common.CSObject flowBuffer = null;
                try
                {
                    flowBuffer = ConstructCSObject(buffer);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("准备上传数据失败：\r\n" + ex.Message, "流程编辑器提示");
                    return false;
                }

                // The definition and activity definitions are uploaded together in one call.
                norviNia.EProcess.Core.ProcessItemInfo.IServer.SaveBizDefAndActDefs(flowBuffer);

                string text = "业务流程:" + _selFlowNode.Parent.Text + "【" + _selFlowNode.Text + "】保存成功";
                string memo = "";
                try
                {
                    // A failure rendering or uploading the flow image does not fail the save. It
                    // is appended to the success text and recorded in the log memo instead.
                    byte[] bytes = new norviNia.EProcess.Core.Common.FlowIllustrator(
                        (CsFlowDocument)drawingPanel.CurrentDocument,catalogInfo.Oid).FlowIllustrate(null);
                    norviNia.EProcess.Core.ProcessItemInfo.IServer.SaveImageFile(catalogInfo.Oid, bytes);
                    text += "。";
                }
                catch (Exception ex)
                {
                    text += "，但上传流程图失败：\r\n" + ex.Message;
                    memo = "保存成功，但上传流程图失败。";
                }

                // The log names the parent node followed by the version in 【】 when a parent
                // exists, and only the node text otherwise.
                TreeNode node = _selFlowNode.Parent;
                if (node != null)
                    norviNia.EProcess.Core.ProcessItemInfo.IServer.WriteOperatorLog("流程编辑器", "", "修改", node.Text + "【" + _selFlowNode.Text + "】", memo, norviNia.EProcess.Core.ProcessItemInfo.UserOid, this._machineIp);
                else
                    norviNia.EProcess.Core.ProcessItemInfo.IServer.WriteOperatorLog("流程编辑器", "", "修改", _selFlowNode.Text, memo, norviNia.EProcess.Core.ProcessItemInfo.UserOid, this._machineIp);

                if (_minFormScrollPos != Point.Empty)
                {
                    drawPanelParent.AutoScrollPosition = _minFormScrollPos;
                }

                // The modified flag is cleared only after the upload and the log call have
                // returned.
                _isFlowModified = false;


                if (isHint) MessageBox.Show(text, "流程编辑器");

            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败：\r\n" + ex.Message, "流程编辑器提示");
            }
            
            // Runs after the try block and points the static ProcessDefItem at the current
            // document's definition, so later dialogs such as NewFlow's start from the saved
            // state.
            norviNia.EProcess.Core.ProcessItemInfo.ProcessDefItem = ((CsFlowDocument)drawingPanel.CurrentDocument).ProcessDefinitionInfo;
            return true;
        }
    }

}
