/*
 * Manages the editor's navigation tree and stored flows: it adds business nodes, publishes and
 * deletes flow versions, and writes activity settings to the server. All the methods share the
 * open drawing (drawingPanel.CurrentDocument), the selected version node (_selFlowNode) and the
 * TreeNodeInfo tags on tree nodes. To publish, the flow is built into _buildTable and checked for
 * error rows, then saved, validated on the server and released; success can also make it the
 * enabled version. SetFlowLastItem and CanSubmit mark the activities that lead into the End
 * entity. SaveActivityInfo writes each activity and then calls DeleteActiviteInfo to drop stored
 * activities that are no longer drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Editor.Common;
using norviNia.EProcess.Editor.Forms;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Controls;
using norviNia.EProcess.Framework.Utilities;
using DataTable = System.Data.DataTable;
namespace norviNia.EProcess.Editor
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Opens the BusinessInfo dialog and, on OK, adds a node tagged as BussinessInfo and logs
		/// the action. In catalog mode the selected node must be a Bussiness node: its creator, oid
		/// and code seed the dialog, and the new node goes under it. Otherwise the new node goes at
		/// the tree root. Any exception is shown as a message.
		/// </summary>
		private void CreateBizness() {
			try
			{
				System.Windows.Forms.TreeNode selNode = this.navTreeView.SelectedNode;
				// long.MinValue is the same oid value that ReleaseFlow treats as having no stored
				// definition, so it skips the server checks for it.
				norviNia.EProcess.Editor.Forms.BusinessInfo bizForm = new norviNia.EProcess.Editor.Forms.BusinessInfo(long.MinValue, norviNia.EProcess.Core.ProcessItemInfo.UserOid);
				// The department oid is worked out before the dialog opens and is stored in the
				// new node's DeptOid; super-post users get the fixed value 5000 instead.
				long deptOid = norviNia.EProcess.Core.ProcessItemInfo.IServer.GetDepartMentTopOid(norviNia.EProcess.Core.ProcessItemInfo.UserOid);//获取部门Oid
				if (norviNia.EProcess.Core.ProcessItemInfo.IServer.IsSuperPost(norviNia.EProcess.Core.ProcessItemInfo.UserOid))
				{
					deptOid = 5000;
				}
				string deptName = norviNia.EProcess.Core.ProcessItemInfo.IServer.GetDepartMentCNName(deptOid);
				//编辑器中添加业务分类，默认业务分类下是没有业务分类节点的
				if (norviNia.EProcess.Core.ProcessItemInfo.IsBizCatalog)
				{
					bizForm.IsBizCatalog = norviNia.EProcess.Core.ProcessItemInfo.IsBizCatalog;
					// Selection is checked before the dialog opens, so the dialog never appears in
					// catalog mode without a parent node for the result.
					if(null != selNode)
					{
						norviNia.EProcess.Editor.Common.TreeNodeInfo selNodeInfo = (norviNia.EProcess.Editor.Common.TreeNodeInfo)selNode.Tag;
						if (selNodeInfo.NodeType == norviNia.EProcess.Editor.Common.NodeInfoType.Bussiness)
						{
							bizForm.CreateOid = selNodeInfo.CreateOID;
							bizForm.CatalogOid = selNodeInfo.Oid;
							bizForm.BizCode = selNodeInfo.Code;
						}else{
							System.Windows.Forms.MessageBox.Show("请选中业务规划节点。");
							return;
						}
					}else{
						System.Windows.Forms.MessageBox.Show("请选中业务规划节点。");
						bizForm.Dispose();
						return;
					}
				}
				// Only OK changes the tree; cancelling leaves it untouched.
				if (bizForm.ShowDialog() == DialogResult.OK)
				{
					//添加业务节点到树型结构
					norviNia.EProcess.Editor.Common.TreeNodeInfo treeNodeInfo = new norviNia.EProcess.Editor.Common.TreeNodeInfo();
					System.Windows.Forms.TreeNode treeNode = new System.Windows.Forms.TreeNode();
					if (norviNia.EProcess.Core.ProcessItemInfo.IsBizCatalog)
					{
						if (deptName != null)	 // 共性业务让其它部门可以看到
						{
							treeNode.Text = bizForm.BizName;
						}
						else	// 部门专业化流程
						{
							treeNode.Text = bizForm.BizName;
						}
					} else {
						treeNode.Text = bizForm.BizName;
					}
					treeNodeInfo.Oid = bizForm.Oid;
					treeNodeInfo.Name = bizForm.BizName;
					treeNodeInfo.NodeType = norviNia.EProcess.Editor.Common.NodeInfoType.BussinessInfo;
					treeNodeInfo.IsLoadedChild = false; //因为新添加，默认没有子节点
					treeNodeInfo.Code = bizForm.BizCode;
					// The creator is the current user, not the catalog CreateOID that was used to
					// seed the dialog.
					treeNodeInfo.CreateOID = norviNia.EProcess.Core.ProcessItemInfo.UserOid;
					treeNodeInfo.DeptOid = deptOid;
					treeNode.Tag = treeNodeInfo;
					// The icon depends only on whether BizState is 1 or some other value.
					if (bizForm.BizState == 1)
					{
						treeNode.ImageIndex = 2;
						treeNode.SelectedImageIndex = 2;
					}else{
						treeNode.ImageIndex = 8;
						treeNode.SelectedImageIndex = 8;
					}
					// In catalog mode selNode cannot be null here, because the null case returned
					// before the dialog opened.
					if (norviNia.EProcess.Core.ProcessItemInfo.IsBizCatalog)
						selNode.Nodes.Add(treeNode);
					else
						this.navTreeView.Nodes.Add(treeNode);
					// The log is written after the node is added; if logging throws, the catch
					// shows the message but the node stays in the tree.
					norviNia.EProcess.Core.ProcessItemInfo.IServer.WriteOperatorLog("流程编辑器", "", "新建业务规划", treeNode.Text, "", norviNia.EProcess.Core.ProcessItemInfo.UserOid, _machineIp);
				}//end of if (bizForm.ShowDialog() == DialogResult.OK)
			}//end of try
				catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Recomputes which activities have a navigation straight into the End entity. It works in
		/// three passes: clear both flags on every activity and find the End id; collect the
		/// distinct start ids of navigations that end there; then mark those activities and set
		/// HasForwardActivity from CanSubmit. Example: navigations A→End, B→End and B→C mark A and
		/// B only.
		/// </summary>
		private void SetFlowLastItem() {
			//当只有一个开始和一个活动时
			if (this.drawingPanel.CurrentDocument == null || this.drawingPanel.CurrentDocument.Entities.Count == 0)
				return;
			// Stays null when there is no End entity; then only navigations whose EndActivityID is
			// also null match.
			string endActivityId = null;

			foreach (norviNia.EProcess.Framework.IEntity entity in this.drawingPanel.CurrentDocument.Entities) {
				if(entity.CsEtityType == norviNia.EProcess.Framework.EntityType.Activity) {
					((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo.IsLastActivityItem = false;
					((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo.HasForwardActivity = false;
				}
				// With several End entities, the last one enumerated wins.
				if (entity.CsEtityType == norviNia.EProcess.Framework.EntityType.End)
					endActivityId = ((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo.ID;
			}
			//查找与结束节点相连的活动名称
			System.Collections.Generic.IList<string> startIds = new System.Collections.Generic.List<string>();

			foreach (norviNia.EProcess.Framework.IEntity entity in this.drawingPanel.CurrentDocument.Entities) 
			{
				if (entity.CsEtityType == norviNia.EProcess.Framework.EntityType.Navigation)
				{
					string startId = ((norviNia.EProcess.Core.Entities.CsNavigation)entity).StartActivityID;
					string endId = ((norviNia.EProcess.Core.Entities.CsNavigation)entity).EndActivityID;
					// Contains keeps startIds distinct, so an activity with two lines into End is
					// marked only once.
					if (endId == endActivityId && !startIds.Contains(startId))
						startIds.Add(startId);
				}
			}
			foreach (norviNia.EProcess.Framework.IEntity entity in this.drawingPanel.CurrentDocument.Entities)
			{
				if (entity.CsEtityType == norviNia.EProcess.Framework.EntityType.Activity)
				{
					string id = ((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo.ID;
					if (startIds.Contains(id))
					{
						((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo.IsLastActivityItem = true;
						((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo.HasForwardActivity = CanSubmit(id);
					}
				}
			}
		}

		//环节到结束节点的路径是否有条件转移路径
		private bool CanSubmit(string id)
		{
            // Returns true when the given activity has an outgoing navigation with a type other
            // than None that reaches an Activity entity rather than the End. Example: A→End (None)
            // plus a conditional A→B gives true; A→End alone gives false.
            System.Collections.Generic.IList<string> endIds = new System.Collections.Generic.List<string>();

			foreach (norviNia.EProcess.Framework.IEntity entity in this.drawingPanel.CurrentDocument.Entities)
			{
				if (entity.CsEtityType == norviNia.EProcess.Framework.EntityType.Navigation)
				{
					// Navigations whose ActivityNavigation is None are ignored completely.
					if(((norviNia.EProcess.Core.Entities.CsNavigation)entity).ActivityItemInfo.ActivityNavigation != norviNia.EProcess.Core.NavigationType.None)
					{
						string startId = ((norviNia.EProcess.Core.Entities.CsNavigation)entity).StartActivityID;
						string endId = ((norviNia.EProcess.Core.Entities.CsNavigation)entity).EndActivityID;
						if (startId == id && !endIds.Contains(endId))
							endIds.Add(endId);
					}
				}
			}
			foreach (norviNia.EProcess.Framework.IEntity entity in this.drawingPanel.CurrentDocument.Entities)
			{
				// Every entity with a type other than None is cast to CsFlowEntity to read its ID;
				// the Activity check comes only after the id matches.
				if (entity.CsEtityType != norviNia.EProcess.Framework.EntityType.None)
				{
					string id0 = ((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo.ID;
					if (endIds.Contains(id0) && entity.CsEtityType == norviNia.EProcess.Framework.EntityType.Activity)
						return true;
				}
			}
			return false;
		}
		//本机发布流程
		private void ReleaseFlow(bool ctrlKeyPressed, bool shiftKeyPressed) {
			// Does nothing unless a flow version node is selected. Both key flags are passed
			// unchanged to BuildFlow and Save, and any exception is shown in a message box.
			try
			{
				if (this._selFlowNode != null)
				{
					if (MessageBox.Show("确认发布流程：【" + this._selFlowNode.Parent.Text + " " + this._selFlowNode.Text + "】？" + "\r\n发布后将不能再添加、删除环节。" + "\r\n发布后流程的版本号也将不能再修改。", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.No)
						return;
					this._userClickToBuild = true;
					BuildFlow(ctrlKeyPressed, shiftKeyPressed); //发布前必须生成xml数据，返回DataTable;
					if (this._buildTable.Rows.Count > 0)
					{
						// This is a DataTable.Select filter that matches rows whose extype column
						// equals 错误; a single such row stops the release.
						string buildInfo = "extype = " + "'" + "错误" + "'";
						DataRow[] exRows = null;
						exRows = this._buildTable.Select(buildInfo);
						if (exRows != null && exRows.Length > 0)
						{
							MessageBox.Show("流程有错误，发布失败。", "流程编辑器提示");
							return;
						}
					}
					// Build errors are checked before the released-state and version-name checks,
					// so even an already released flow is rebuilt first.
					norviNia.EProcess.Editor.Common.TreeNodeInfo treeNodeInfo = (norviNia.EProcess.Editor.Common.TreeNodeInfo)this._selFlowNode.Tag;
					if (treeNodeInfo.IsRelease)	// 如果已经发布流程，那么将返回不能重复发布
					{
						System.Windows.Forms.MessageBox.Show("此流程已经发布。", "流程编辑器提示");
						return;
					}
					// The check compares the visible tree text, so a node still labelled 新版本 must
					// be renamed before it can be released.
					if(this._selFlowNode.Text == "新版本")
					{
						System.Windows.Forms.MessageBox.Show("请修改流程版本。", "流程编辑器提示");
						return;
					}
					// Saving comes before the server checks so that they see the saved definition;
					// the save stays in place even if a later check stops the release.
					Save(false, ctrlKeyPressed, shiftKeyPressed);
					// For MinValue or MaxValue oids both checks are skipped, but ReleaseWorkFlow
					// is still called with that oid.
					if (treeNodeInfo.Oid != long.MinValue && treeNodeInfo.Oid != long.MaxValue)
					{
						string isValid = norviNia.EProcess.Core.ProcessItemInfo.IServer.CheckBizDefIsValid(treeNodeInfo.Oid);
						if (!string.IsNullOrEmpty(isValid))
						{
							System.Windows.Forms.MessageBox.Show(isValid, "流程编辑器提示");
							return;
						}

						isValid = CheckMsgSetUserIsdel(treeNodeInfo.Oid);
						if (!string.IsNullOrEmpty(isValid))
						{
							System.Windows.Forms.MessageBox.Show(isValid, "流程编辑器提示");
							return;
						}
					}
					// 发布流程
					string result = norviNia.EProcess.Core.ProcessItemInfo.IServer.ReleaseWorkFlow(treeNodeInfo.Oid, norviNia.EProcess.Core.ProcessItemInfo.UserOid);
					// A null result means success; any other string is the failure message shown
					// below.
					if (result == null)
					{
						if (System.Windows.Forms.MessageBox.Show("发布成功，是否启用当前版本？", "流程编辑器提示", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
						{
							//所有版本Node节点
							TreeNode parentNode = this._selFlowNode.Parent;
							// Enabling a version needs the parent node, whose oid is passed to
							// SetProcessVersion together with this version's oid.
							if (parentNode != null)
							{
								TreeNodeInfo parentInfo = (TreeNodeInfo)parentNode.Tag;
								bool isVersion = norviNia.EProcess.Core.ProcessItemInfo.IServer.SetProcessVersion(parentInfo.Oid, treeNodeInfo.Oid);
								if (!isVersion)
								{
									System.Windows.Forms.MessageBox.Show("自动启用失败，请手动启用。", "流程编辑器提示");
								}
								else
								{
									// The current version's tag still has IsRelease false at this
									// point, because it is set further down. It therefore reaches
									// the oid match and gets icons 10/11, while siblings released
									// earlier get 6/7 and unreleased ones get 4/5.
									foreach (System.Windows.Forms.TreeNode tNode in parentNode.Nodes)
									{
										TreeNodeInfo tNodeInfo = (TreeNodeInfo)tNode.Tag;
										if (tNodeInfo.IsRelease)
										{
											tNode.ImageIndex = 6;
											tNode.SelectedImageIndex = 7;
										}
										else if (tNodeInfo.Oid == treeNodeInfo.Oid)
										{
											tNode.ImageIndex = 10;
											tNode.SelectedImageIndex = 11;
										}
										else
										{
											tNode.ImageIndex = 4;
											tNode.SelectedImageIndex = 5;
										}
									}
								}
							}
							else
							{
								// Without a parent the version cannot be enabled here, so the node
								// gets the released icons and the user is asked to enable it by
								// hand.
								this._selFlowNode.ImageIndex = 6;
								this._selFlowNode.SelectedImageIndex = 7;
								System.Windows.Forms.MessageBox.Show("自动启用失败，请手动启用。", "流程编辑器提示");
							}
						}
						else
						{
							this._selFlowNode.ImageIndex = 6;
							this._selFlowNode.SelectedImageIndex = 7;
						}
						// Once this flag is set, a second release attempt stops at the IsRelease
						// check. RefreshButtonsState is called only after the flag is set.
						treeNodeInfo.IsRelease = true;	// 已经发布流程
						this._selFlowNode.Tag = treeNodeInfo;
						System.Windows.Forms.TreeNode parNode = this._selFlowNode.Parent; //取得流程所在的业务分类
						RefreshButtonsState();
						if (parNode != null)
						{
							norviNia.EProcess.Core.ProcessItemInfo.IServer.WriteOperatorLog("流程编辑器", "", "发布", parNode.Text + "【" + this._selFlowNode.Text + "】", "", norviNia.EProcess.Core.ProcessItemInfo.UserOid, this._machineIp);
						}
						else
						{
							norviNia.EProcess.Core.ProcessItemInfo.IServer.WriteOperatorLog("流程编辑器", "", "发布", this._selFlowNode.Text, "", norviNia.EProcess.Core.ProcessItemInfo.UserOid, this._machineIp);
						}
						//释放流程图所有资源，去除还原保存点
						norviNia.EProcess.Framework.Utilities.History<EntityCollection>.Delete();
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(result, "流程编辑器提示");
					}
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "流程编辑器提示");
			}
		}

		//检查发起等消息设置里配置的用户是否都在系统部门成员里
		private string CheckMsgSetUserIsdel(long oid) 
		{
			// Asks the server about three sources of message users: the flow-start list, the
			// flow-delay list, and every activity's list. It returns one message that joins the
			// sections with a label for each. Example: hits X in the start list and Y in an
			// activity give "流程发起等消息设置存在被删除用户：X,环节消息设置存在被删除用户：Y". It returns null when there is no
			// document or nothing is found.
			string result = null;
			string userStr = null;
			if(this.drawingPanel.CurrentDocument == null){
				return null;
			}
			//流程主消息发起人
			if (((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.MsgUserList.Count > 0)
			{
				result = norviNia.EProcess.Core.ProcessItemInfo.IServer.CheckFlowMsgUserIsDel(((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.MsgUserList, oid);
				if (!string.IsNullOrEmpty(result))
				{
					userStr = "流程发起等消息设置存在被删除用户：" + result + ",";
				}
			}
			if (((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.MsgFlowUserList.Count > 0)
			{
				result = norviNia.EProcess.Core.ProcessItemInfo.IServer.CheckFlowMsgUserIsDel(((CsFlowDocument)this.drawingPanel.CurrentDocument).ProcessDefinitionInfo.MsgFlowUserList, oid);
				if (!string.IsNullOrEmpty(result))
				{
					// userStr can still be null here; in C#, concatenating null with a string
					// yields just the string, so no stray prefix appears.
					userStr = userStr + "流程延迟消息设置存在被删除用户：" + result + ",";
				}
			}
			//环节消息设置里的用户是否已删除
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			// Each activity user is prefixed with the activity name in brackets so that the entry
			// names its activity. Names longer than 8 characters keep their first 8 characters
			// followed by "...".
			foreach (norviNia.EProcess.Framework.IEntity entity in this.drawingPanel.CurrentDocument.Entities) {
				if (entity.CsEtityType == norviNia.EProcess.Framework.EntityType.Activity && ((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo.MsgUserList.Count > 0) {
					foreach(string user in ((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo.MsgUserList) {
						string name = ((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo.Name;
						if (name.Length > 8) 
						{
							name = name.Substring(0, 8) + "...";
						}
						string userName = "[" + name + "]" + user;
						list.Add(userName);
					}
				}
			}
			if (list.Count > 0)
			{
				result = norviNia.EProcess.Core.ProcessItemInfo.IServer.CheckFlowMsgUserIsDel(list, oid);
				if (!string.IsNullOrEmpty(result))
				{
					userStr = userStr + "环节消息设置存在被删除用户：" + result + ",";
				}
			}
			if (!string.IsNullOrEmpty(userStr))
			{
				// TrimEnd removes the trailing comma that each section appended.
				userStr = userStr.TrimEnd(',');
			}
			return userStr;
		}

		// 删除流程
		private void DeleteFlow() {
			// Deletes the selected Process node's definition on the server after confirmation,
			// with an extra warning when it is released. If that flow is the one on screen, the
			// drawing, undo history, copy buffer, ProcessDefItem, used-id list and bound views are
			// cleared first. The tree node is removed only when the server returns true; false
			// changes nothing and shows no message.
			try
			{
				bool isReleased = false;		//  是发布了流程？
				System.Windows.Forms.TreeNode selNode = this.navTreeView.SelectedNode;
				if (selNode == null || selNode.Tag == null)
					return;
				norviNia.EProcess.Editor.Common.TreeNodeInfo treeNodeInfo = (norviNia.EProcess.Editor.Common.TreeNodeInfo)selNode.Tag;
				if (treeNodeInfo.NodeType != norviNia.EProcess.Editor.Common.NodeInfoType.Process) //必须是流程模型才能删除
				{
					MessageBox.Show("请选择需要删除的流程。","流程编辑器提示");
					return;
				}
				isReleased = treeNodeInfo.IsRelease;
				string strInfo = "确认要删除：" + selNode.Parent.Text + "【" + selNode.Text + "】吗？";
				if (isReleased)
					strInfo += "\r\n注意：该流程已发布！";
				if (System.Windows.Forms.MessageBox.Show(strInfo, "流程编辑器提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					//如果当前流程模型处在显示状态，那么清除当前流程图
					if (this._selFlowNode != null)
					{
						norviNia.EProcess.Editor.Common.TreeNodeInfo curNode = (norviNia.EProcess.Editor.Common.TreeNodeInfo)this._selFlowNode.Tag;
						// Matching is by oid, so the drawing is cleared whenever the open flow is
						// the same definition, even if a different node object shows it.
						if (curNode.Oid == treeNodeInfo.Oid)
						{
							this.drawingPanel.CurrentDocument = null;
							this.drawingPanel.Visible = false;
							//清除当前流程图所有资源
							norviNia.EProcess.Framework.Utilities.History<EntityCollection>.Delete();
							this._isFlowModified = false;
							norviNia.EProcess.Core.ProcessItemInfo.ProcessDefItem = null;
							this._selFlowNode = null;
							this._copyingEntities.Clear();
							BuildDataBind(false);
							norviNia.EProcess.Framework.Utilities.Helper.UsingIdList.Clear();
							ActivityItemDataBind();
							this.preViewPanel.Invalidate();
						}
					}
					// The log text is built before the node leaves the tree, while Parent is still
					// available.
					string flowNodeText = selNode.Text;
					TreeNode parentNode = selNode.Parent;
					if (parentNode != null)
					{
						flowNodeText = parentNode.Text + "【" + flowNodeText + "】";
					}
					bool result = norviNia.EProcess.Core.ProcessItemInfo.IServer.DeleteFlow(treeNodeInfo.Oid,isReleased);
					
					if (result)
					{
						if (selNode != null)
						{
							TreeNodeInfo info = (TreeNodeInfo)selNode.Tag;
							// When the oids differ, every root is searched depth-first with
							// FindTreeNode, and the first node with the deleted oid is removed
							// from its parent.
							if (info.Oid == treeNodeInfo.Oid)
							{
								//如果为本版本，直接删除节点
								if (selNode.Parent != null)
								{
									selNode.Parent.Nodes.Remove(selNode);
								}
							}
							else
							{
								//如果为另一个版本，查找相应的节点并删除节点
								System.Windows.Forms.TreeNode childNode = null;
								foreach (System.Windows.Forms.TreeNode tnParent in this.navTreeView.Nodes)
								{
									childNode = FindTreeNode(tnParent, treeNodeInfo.Oid);
									if (childNode != null)
									{
										System.Windows.Forms.TreeNode deletedNode = childNode.Parent;
										if (deletedNode != null)
										{
											deletedNode.Nodes.Remove(childNode);
										}
										break;
									}
								}
							}
						}
						norviNia.EProcess.Core.ProcessItemInfo.IServer.WriteOperatorLog("流程编辑器", "", "删除", flowNodeText, isReleased ? "该流程已发布。" : "", norviNia.EProcess.Core.ProcessItemInfo.UserOid, this._machineIp);
					}//end of if (result)
				}//end of if (MessageBox.Show(strInfo,"流程编辑器提示",MessageBoxButtons.YesNo) == DialogResult.Yes)
			}//end of try
		    catch (System.Exception ex) 
			{
				MessageBox.Show(ex.Message,"流程编辑器提示");
			}//end of catch
		}

		/// <summary>
		/// Writes each Activity entity's settings to the server and collects its message-user data.
		/// If one save fails, a message is shown and the method returns before
		/// UpdateActivityMsgUserList. The four lists are kept in step: position i in userList,
		/// nuserList, userWayList and userIdList all belong to the same activity. Afterwards, for
		/// an unreleased selected flow, stored activities that are no longer drawn are removed.
		/// </summary>
		private void SaveActivityInfo(long oid) {
			try
			{
				System.Collections.Generic.List<string> userList = new System.Collections.Generic.List<string>();
				System.Collections.Generic.List<string> nuserList = new System.Collections.Generic.List<string>();
				System.Collections.Generic.List<int> userWayList = new System.Collections.Generic.List<int>();
				System.Collections.Generic.List<string> userIdList = new System.Collections.Generic.List<string>();
				foreach (norviNia.EProcess.Framework.IEntity entity in this.drawingPanel.CurrentDocument.Entities) 
				{
					if (entity.CsEtityType == norviNia.EProcess.Framework.EntityType.Activity) 
					{
						norviNia.EProcess.Core.WfActivityModel.ActivityItem item = ((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo;
						//保存到数据库
						string name = item.Name;
						string id = item.ID;
						norviNia.EProcess.Core.ParticipantType type = item.ParticipantItem;
						//提取数据
						string Data = null;
						// Only these four participant types send Data, which is the comma-joined
						// participant oids; all other types pass null.
						if (item.ParticipantItem == ParticipantType.ARRANGEMENT_PARTICIPANT_LIST ||
							item.ParticipantItem == ParticipantType.ARRANGEMENT_PARTICIPANT_VARIABLE  ||
							item.ParticipantItem == ParticipantType.COLLABORATION_PARTICIPANT_ASSIST ||
							item.ParticipantItem == ParticipantType.COLLABORATION_PARTICIPANT_VARIABLE)
						{
							Data = GetActivityData(item);
						} 
						bool isFirst = false;
						bool isLast = item.IsLastActivityItem;
						// GetFirstActivityList is called again for each activity.
						norviNia.EProcess.Core.WfActivityModel.ActivityCollection list = this.GetFirstActivityList();
						if (list.Contains(item))
							isFirst = true;	

						bool result = norviNia.EProcess.Core.ProcessItemInfo.IServer.SaveActivityInfo(oid,
							id, 
							name, 
							(int)type	,
							Data, 
							isFirst, 
							isLast,
							item.AttachUploadMode,
							item.AttachEditMode,
							item.AttachDeleteMode,
							(int)item.SubmitMode,
							(int)item.JointMode,
							item.IsParallelPathOptional,
							item.MinParallelPaths,
							item.MaxParallelPaths,
                            item.ActGuide);

						if(!result)
						{
							MessageBox.Show("流程编辑器提示：流程环节信息入库出错。");
							return;
						}
						string userStr = "";
						foreach (string str in item.MsgUserList)
						{
							//提取【】中的数据
							int frontStr = str.IndexOf("【");
							int laterStr = str.IndexOf("】");
							// Takes the text between the first 【 and the first 】, so "name【u01】"
							// yields "u01"; two such entries give "u01,u02".
							string s = str.Substring(frontStr + 1, laterStr - frontStr - 1);
							userStr = userStr + s + ",";
						}
						if (!string.IsNullOrEmpty(userStr))
						{
							userStr = userStr.TrimEnd(',');
						}
						// An activity with no message users still adds an empty string, which
						// keeps the four lists in step.
						userList.Add(userStr);
						userStr = "";
						foreach (string str in item.MsgNFilterUserList)
						{
							int frontStr = str.IndexOf("【");
							int laterStr = str.IndexOf("】");
							string s = str.Substring(frontStr + 1, laterStr - frontStr - 1);
							userStr = userStr + s + ",";
						}
						if (!string.IsNullOrEmpty(userStr))
						{
							userStr = userStr.TrimEnd(',');
						}
						nuserList.Add(userStr);
						userIdList.Add(item.ID);
						userWayList.Add((int)item.IMDelayedUserFilter);
					}
				}
				// Called once, after the loop, with the lists for all activities.
				norviNia.EProcess.Core.ProcessItemInfo.IServer.UpdateActivityMsgUserList(userList, nuserList, userWayList, oid,userIdList);

                // 加载的是编辑中数据，不应该删除
                if (_selFlowNode != null)
                {
                    TreeNodeInfo treeNodeInfo = (TreeNodeInfo)this._selFlowNode.Tag;
                    // Only unreleased versions have their stale stored activities removed.
                    if (!treeNodeInfo.IsRelease)
                    {
                        //只要不是保存之前的版本，就进行删除
                        DeleteActiviteInfo(oid);
                    }
                }
			}
			catch( System.Exception ex) 
			{
				MessageBox.Show("流程编辑器提示:流程环节信息入库出错:\r\n" + ex.Message);

			}
		}

		/// <summary>
		/// Collects the distinct ids of the drawn activities, fetches the ids stored for the
		/// definition, and deletes every stored id that is not drawn. Example: drawn {A,B} and
		/// stored {A,B,C} delete only C. If the call fails partway through, a message is shown and
		/// the remaining ids are left in place.
		/// </summary>
		private void DeleteActiviteInfo(long oid) {
			//遍历该定义Id下的环节id集，如果缓存数据中没有这个环节的id值，那么删除此环节
            System.Collections.Generic.IList<string> list = new System.Collections.Generic.List<string>();
			foreach (norviNia.EProcess.Framework.IEntity entity in this.drawingPanel.CurrentDocument.Entities) {
				if (entity.CsEtityType == norviNia.EProcess.Framework.EntityType.Activity) {
					norviNia.EProcess.Core.WfActivityModel.ActivityItem item = ((norviNia.EProcess.Core.Base.CsFlowEntity)entity).ActivityItemInfo;
					if (!list.Contains(item.ID))
						list.Add(item.ID);
				}
			}
			//remove activity
			//这些id值的集合是缓存的数据，跟xml中存在的流程活动id集进行比较，xml中多余的id就删除
            System.Collections.Generic.IList<string> activityIds = null;

			try 
			{
				activityIds = norviNia.EProcess.Core.ProcessItemInfo.IServer.GetActivtyItemList(oid);
				foreach (string str in activityIds) 
				{
					if(!list.Contains(str)) 
						norviNia.EProcess.Core.ProcessItemInfo.IServer.DeleteActivityInfo(oid,str);
				}
			} 
			catch (System.Exception ex) 
			{
				MessageBox.Show("流程编辑器提示:\r\n" + ex.Message);
			}
		}

		//获取参与者Arrangement类型Data
		private string GetActivityData(norviNia.EProcess.Core.WfActivityModel.ActivityItem item) 
		{
			// Puts a comma before each oid (",1,2") and then removes the leading comma, giving
			// "1,2"; with no participants the result stays null rather than an empty string.
			string result = null;
			foreach (norviNia.EProcess.Core.WfActivityModel.ParticipantItem participant in item.ParticipantList) 
			{
				result = result + "," + participant.Oid.ToString();
			}
			if (result != null) 
				result = result.Remove(0,1);
			return result;
		}
		

		//查找树型结构中指定的节点
		private System.Windows.Forms.TreeNode FindTreeNode(System.Windows.Forms.TreeNode tnParent, long strValue)
		{
			// Depth-first, parent-before-children search that returns the first node whose tag Oid
			// equals the value. Every visited node's Tag is cast to TreeNodeInfo.
			if (tnParent == null) return null;
			TreeNodeInfo tnInfo = (TreeNodeInfo)tnParent.Tag;
			if (tnInfo.Oid == strValue) return tnParent;
			System.Windows.Forms.TreeNode tnRet = null;
			foreach (System.Windows.Forms.TreeNode tn in tnParent.Nodes)
			{
				tnRet = FindTreeNode(tn,strValue);
				if (tnRet!=null)break;
			}
			return tnRet;
		}

		//得到当前定义下【规则名/环节名】列表
		private void InitActionIDAndNameList() {
			// The shared list is cleared before the document check, so it stays empty when no flow
			// is open. An exception shows a message, and the entries added so far remain in the
			// list.
			try {
				norviNia.EProcess.Core.ProcessItemInfo.ActionIDAndNameList.Clear();
				if (this.drawingPanel.CurrentDocument == null)
					return;
				foreach (norviNia.EProcess.Framework.IEntity entity in this.drawingPanel.CurrentDocument.Entities) 
				{
					if (entity.CsEtityType == norviNia.EProcess.Framework.EntityType.Activity) 
					{
						norviNia.EProcess.Core.WfActivityModel.ActivityItem item = ((CsFlowEntity)entity).ActivityItemInfo;
						string name = item.Name;
						string id	 = item.ID;
						norviNia.EProcess.Core.ProcessItemInfo.ActionIDAndNameList.Add(id,name);
					}
				}
			} 
			catch (System.Exception ex) 
			{
				MessageBox.Show("流程编辑器提示:\r\n" + ex.Message);
			}
		}

		// 检测需要克隆环节或者连线到在克隆环节活动路径后续的环节里是否存在克隆环节
		private bool CheckPasteEntity() 
		{
			// Returns true when at least one copied entity is a Navigation; it returns false for
			// an empty copy buffer or one that holds no navigations.
			bool pasteResult = false;
			if(this._copyingEntities.Count > 0) 
			{
				foreach(norviNia.EProcess.Framework.IEntity ent in _copyingEntities) 
				{
					norviNia.EProcess.Framework.CsEntity entity = (norviNia.EProcess.Framework.CsEntity)ent;
					//当粘贴的实体包括连线就有可能添加在克隆环节活动路径后续的环节里
					if(entity.CsEtityType == norviNia.EProcess.Framework.EntityType.Navigation)
					{
						//判断环节是否在克隆环节的活动路径后续环节里
						pasteResult = true;	
					}
				}
			}
			return pasteResult;
		}

	}
}
