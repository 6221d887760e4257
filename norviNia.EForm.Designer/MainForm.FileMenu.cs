/*
 * Handles table highlighting on toolbar hover, File menu commands, and the form lifecycle on the
 * form tree: create, open, release and batch initialization. MouseEnter and MouseLeave share
 * _old_tb_border, so a table's border is saved on enter and then restored and cleared on leave.
 * Form actions start from the NodeInfo in a tree node's Tag. AddForm inserts a record through
 * IServer and then writes print settings, and LoadForm picks edit or read-only mode from the
 * release state. ReleaseFormData compiles the editor content first, then calls either
 * NewVersionForm or RealseForm; release state is kept both in NodeInfo and in the node's text and
 * images.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using norviNia.EForm.Comm;
using norviNia.EForm.Designer.Forms;
using norviNia.EForm.Designer.Helper;
using norviNia.EForm.HTMLControl;
using norviNia.EForm.ServerMeta;
using ICSharpCode.TextEditor.Document;
using mshtml;

namespace norviNia.EForm.Designer {
	partial class MainForm {
		//鼠标移入表格工具按钮时，高亮对应的表格或单元格
		private void toolTableProp_MouseEnter(object sender, EventArgs e) {
			// A null sender passes the cast and is caught by the check below; a sender that is not
			// a ToolStripButton throws.
			var button = (ToolStripButton)sender;
			if (button == null || button.Tag == null) {
				return;
			}
			switch (button.Tag.ToString()) {
				case "TableProp":
				case "DelTable":
					if (_ctrlDownTable == null) {
						return;
					}
					// The colour is set even when border is null, but the method then returns
					// before saving anything, so MouseLeave has no border to restore.
					_ctrlDownTable.borderColor = "blue";
					if (_ctrlDownTable.border == null) {
						return;
					}
					// Saves the border attribute so MouseLeave can put it back; forcing "1" makes
					// the blue colour show on a borderless table, e.g. "0" is saved, "1" is shown,
					// and "0" comes back on leave.
					_old_tb_border = _ctrlDownTable.border;
					_ctrlDownTable.border = "1";
					return;
				case "TdProp":
					if (_ctrlDownTd != null) {
						// SetColor compares the element's tag against "td" itself, so a non-cell
						// element is left alone.
						SetColor((IHTMLElement)_ctrlDownTd, "td", "blue", "solid");
					}
					return;
			}
		}

		//鼠标移出表格工具按钮时，恢复表格或单元格的样式
		private void toolTableProp_MouseLeave(object sender, EventArgs e) {
			var button = (ToolStripButton)sender;
			if (button != null && button.Tag != null) {
				switch (button.Tag.ToString()) {
					case "TableProp":
					case "DelTable":
						if (_ctrlDownTable != null) {
							// The colour is always reset to black, whatever it was before the
							// hover.
							_ctrlDownTable.borderColor = "#000000";
							if (_old_tb_border != null) {
								_ctrlDownTable.border = _old_tb_border;
							}
						}
						break;
					case "TdProp":
						if (_ctrlDownTd != null) {
							SetColor((IHTMLElement)_ctrlDownTd, "td", "", "");
						}
						break;
				}
			}
			// Cleared after every leave so a later enter on a null border can't restore a stale
			// value.
			_old_tb_border = null;
		}

		/// <summary>
		/// The tag name is lowercased before comparing, so controlType must be lowercase; passing
		/// an empty setValue clears the four inline border colours.
		/// </summary>
		private void SetColor(IHTMLElement _ctrlDown, string controlType, string setValue, string setStyle) {
			if (_ctrlDown != null && _ctrlDown.tagName.ToLower() == controlType) {
				_ctrlDown.style.borderLeftColor = setValue;
				_ctrlDown.style.borderRightColor = setValue;
				_ctrlDown.style.borderTopColor = setValue;
				_ctrlDown.style.borderBottomColor = setValue;
			}
		}

		private void ToolMenuFile_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			if (e.ClickedItem.Tag == null) {
				return;
			}
			// Reset before any menu command runs.
			htmlEditor.IsMakingTDSameWidth = false;
			// The drop-down is hidden while the command runs and shown again after
			// RefreshButtonState; an unknown Tag runs no command but still refreshes.
			e.ClickedItem.Owner.Visible = false;
			switch (e.ClickedItem.Tag.ToString()) {
				case "SaveDb":
					// Saving is refused while the UI is locked.
					if (isUILocked()) {
						Common.MessageShow("系统已锁定，请解锁系统后再操作。");
						break;
					}
					SaveDB();
					break;
				case "Exit":
					Close();
					break;
				case "Build":
					// The build panel is shown before compiling so its output is visible.
					buildPanel.Visible = true;
					_htmleditor.TranslateForm(htmlEditor);
					break;
				case "Nav":
					navPanelContainer.Visible = !navPanelContainer.Visible;
					SetPinImage();
					break;
				case "Error":
					buildPanel.Visible = !buildPanel.Visible;
					SetPinImage();
					break;
				case "About":
					var about = new DlgAbout(_licSN, _licUserName, _isTrial);
					about.ShowDialog();
					break;
			}
			RefreshButtonState();
			if (e.ClickedItem.Owner != null) {
				e.ClickedItem.Owner.Visible = true;
			}
		}

		//增加
		private void Add(int index) {
			// Index 0 means form and 1 means table; any other value does nothing.
			if (index == 0) {
				AddForm();
				return;
			}
			if (index == 1) {
				AddTable();
			}
		}

		//删除
		private void Delete(int index) {
			// Same index mapping as Add.
			if (index == 0) {
				DelForm();
				return;
			}
			if (index == 1) {
				DeleteTable();
			}
		}

		//将树节点对应的表单数据释放到设计器
		private void ReleaseFormData() {
			if (_selFormNode == null) {
				return;
			}

			buildPanel.Visible = true;
			// A failed compile stops here, before any release or versioning call.
			if (_htmleditor.TranslateForm(htmlEditor) == false) {
				Common.MessageShow("编译失败！");
				return;
			}

			var info = (NodeInfo)_selFormNode.Tag;
			// A form that is already released gets a new version; any other state is released
			// directly.
			if (info.FormState == BizFormState.Release) {
				NewVersionForm();
			}
			else {
				RealseForm();
			}
		}


		//新建表单
		private void AddForm() {
			if (formTreeView.SelectedNode == null) {
				return;
			}
			try {
				var dlg = new DlgBizForm();
				var ninfo = (NodeInfo)formTreeView.SelectedNode.Tag;
				if (ninfo == null) {
					return;
				}
				// New forms can only be created under a business node.
				if (ninfo.NodeType == TreeNodeType.Bussiness) {
					dlg.BizName = "";
					dlg.BizCode = "";
					dlg.BizAuthor = "";
					dlg.BizUserOid = _login;
					// The creation date comes from the server, not the local clock.
					dlg.BizDate = IServer.GetDate().ToString("yyyy-MM-dd HH:mm:ss");
					dlg.BizState = "草稿";
					// "-1" marks the paper as unset and later becomes SQL null.
					dlg.BizPaper = new DropDownListItem("未设置", "-1");
					if (dlg.ShowDialog() == DialogResult.OK) {
						var name = dlg.BizName;
						var code = dlg.BizCode;
						var author = dlg.BizAuthor;
						var date = dlg.BizDate;
						var demo = dlg.BizDemo;

						// Order the insert expects: name, code, author, login, date, parent
						// business Oid, demo; an empty or null result means failure.
						var ps = new[] { name, code, author, _login, date, ninfo.Oid.ToString(), demo };
						var oid = IServer.PRC_ENG_FORMDEFINITION_INSERT(ps);
						if (oid == null || oid == "") {
							MessageBox.Show("新建表单失败：未能在数据库插入记录。", "表单设计器提示信息", MessageBoxButtons.OK,
											MessageBoxIcon.Information);
							return;
						}

						// IsLoadedChild is read before Expand. If the children were already
						// loaded, the new node is added by hand; otherwise it is looked up among
						// the children by Oid, and _selFormNode keeps its old value if nothing
						// matches.
						var isFold = ninfo.IsLoadedChild;
						formTreeView.SelectedNode.Expand();
						_selFormNodeHTML = null;
						if (isFold) {
							//手工维护……
							var node = new TreeNode();
							var info = new NodeInfo();
							info.Name = name;
							info.Code = code;
							// long.Parse throws on a non-numeric oid, and the outer catch shows
							// that message.
							info.Oid = long.Parse(oid);
							info.NodeType = TreeNodeType.Form;
							node.Text = name;
							// New forms get images 3/5; RealseForm switches them to 2/4.
							node.ImageIndex = 3;
							node.SelectedImageIndex = 5;
							node.Tag = info;
							int index = formTreeView.SelectedNode.Nodes.Add(node);
							_selFormNode = formTreeView.SelectedNode.Nodes[index];
						} else {
							foreach (TreeNode node in formTreeView.SelectedNode.Nodes) {
								if (((NodeInfo)node.Tag).Oid == long.Parse(oid)) {
									_selFormNode = node;
									break;
								}
							}
						}
						formTreeView.SelectedNode = _selFormNode;
						htmlEditor.IsMakingTDSameWidth = false;
						RefreshButtonState();

						RefreshTabState();

						//2010.11.05 打印设置
						String papertype = ((DropDownListItem)dlg.BizPaper).IValue == "-1" ? "null" : ((DropDownListItem)dlg.BizPaper).IValue;
						String printderection = dlg.BizPrintDerection == -1 ? "null" : dlg.BizPrintDerection.ToString();
						String top = dlg.BizTopMargin < 0 ? "null" : dlg.BizTopMargin.ToString();
						String bottom = dlg.BizTopMargin < 0 ? "null" : dlg.BizBottomMargin.ToString();
						String left = dlg.BizTopMargin < 0 ? "null" : dlg.BizLeftMargin.ToString();
						String right = dlg.BizTopMargin < 0 ? "null" : dlg.BizRightMargin.ToString();
						String papW = ((DropDownListItem)dlg.BizPaper).IValue == "41" ? dlg.BizPageWidth.ToString() : "null";
						String papH = ((DropDownListItem)dlg.BizPaper).IValue == "41" ? dlg.BizPageHeight.ToString() : "null";
						var updatesql = String.Format("update eng_formdefinition set papertype={0},printderection={1},topmargin={2},bottommargin={3},leftmargin={4},rightmargin={5},paperwidth={6},paperheight={7} where oid={8}", papertype, printderection, top, bottom, left, right, papW, papH, oid);
						IServer.ExecuteNonQuery(updatesql);
						IServer.WriteOperatorLog("表单设计器", "", "添加表单", "OID=" + oid, name, long.Parse(_login), _machineIp);
						// The new form opens read-only, and its HTML is kept as the baseline in
						// _selFormNodeHTML.
						_htmleditor.Initial(oid, false);
						_canEditHtml = false;
						_selFormNodeHTML = htmlEditor.DocumentHtml;
					}
				} else {
					MessageBox.Show("只有选择业务树目录,才能进行新增表单操作", "表单设计器提示信息", MessageBoxButtons.OK,
									MessageBoxIcon.Information);
				}
			} catch (Exception eer) {
				Common.MessageShow(eer.Message);
			}
		}
		//用户选择业务树目录，将属于该树的下级表单分析起来，让用户设定版本号
		private void InitReleaseForms() {
			if (formTreeView.SelectedNode == null) {
				return;
			}

			var ninfo = (NodeInfo)formTreeView.SelectedNode.Tag;
			if (ninfo == null) {
				return;
			}

			if (ninfo.NodeType != TreeNodeType.Bussiness) {
				MessageBox.Show("只有选择业务树目录,才能进行初始化操作。", "表单设计器提示信息", MessageBoxButtons.OK,
								MessageBoxIcon.Information);
				return;
			}


			var qr = new ArrayList();
			// Fills qr with "name:oid:version" strings from the whole subtree.
			iniReleaseForm(formTreeView.SelectedNode, ref qr);

			if (qr.Count < 1) {
				var msg = "无表单可初始化。";
				// Children that were never expanded are not in the tree, so the count can be zero.
				if (!ninfo.IsLoadedChild) {
					msg += "\r\n(该类别下表单可能尚未加载，请点击加号展开类别节点再试)";
				}
				MessageBox.Show(msg, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			var res = MessageBox.Show(String.Format("共有【{0}】个表单可初始化，继续吗？", qr.Count), "提示", MessageBoxButtons.YesNo);
			if (res == DialogResult.Yes) {
				try {
					var p = new FormIniPro();
					p._loginOid = Login;
					p.FormList = qr;
					p.ShowDialog();
				} catch (Exception pre) {
					Common.MessageShow(pre.Message);
				}
			}
		}
		/// <summary>
		/// Depth-first walk that collects released Form nodes whose text lacks "修订中". An exception
		/// is shown and stops the walk of that level only; the caller's loop goes on.
		/// </summary>
		private void iniReleaseForm(TreeNode nodes, ref ArrayList FormList) {
			try {
				foreach (TreeNode node in nodes.Nodes) {
					if (node.Nodes.Count > 0) {
						iniReleaseForm(node, ref FormList);
					}
					var info = (NodeInfo)node.Tag;
					if (info.NodeType == TreeNodeType.Form && info.FormState == BizFormState.Release && !(node.Text.IndexOf("修订中") >= 0)) {
						FormList.Add(info.Name + ":" + info.Oid + ":" + info.Version);
					}
				}
			} catch (Exception ext) {
				Common.MessageShow(ext.Message);
			}
		}
		//打开表单
		private void LoadForm() {
			if (_selFormNode == null) {
				return;
			}
			var info = (NodeInfo)_selFormNode.Tag;
			if (info == null) {
				return;
			}
			if (info.NodeType == TreeNodeType.Form) {
				if (info.FormState == BizFormState.Release) {
					// Uses > 0, so the marker counts only after the first character. Released
					// forms under revision are editable, other released forms are read-only, and
					// every other state is editable.
					if (_selFormNode.Text.IndexOf("修订中") > 0) {
						LoadForm(info.Oid.ToString(), true);
						_canEditHtml = true;
					}
					else {
						LoadForm(info.Oid.ToString(), false);
						_canEditHtml = false;
					}
				}
				else {
					LoadForm(info.Oid.ToString(), true);
					_canEditHtml = true;
				}
			}
			// Runs even when the node is not a form.
			RefreshTabState();
		}

		//打开表单（必要的地方、如另存为、编辑修订发布后，应修改对应表单树节点的文字，方便得到最新的对应关系）
		private void LoadForm(string oid, bool canWrite) {
			try {
				_canEditHtml = canWrite;
				_htmleditor.Initial(oid, canWrite);

				// Switches to the first tab after loading.
				tabContainer.SelectedIndex = 0;
				htmlEditor.IsMakingTDSameWidth = false;
				RefreshButtonState();
			} catch (Exception err1) {
				Common.MessageShow(err1.Message);
			}
		}

		//发布表单
		private void RealseForm() {
			if (_selFormNode == null) {
				return;
			}

			try
			{
				// Reloads the HTML source before saving so the save uses the current content.
				tryCheckAndReloadHTMLSource();

				//一律把状态设置为发布、如果本来就发布、则修订中，由于选择的版本号已存在，则最终登陆不了的，不存在逻辑上的问题
				var formCode = _htmleditor.SaveToolStripMenuItemClick(htmlEditor);
				if (formCode != null) {
					Common.MessageShow(formCode);
					return;
				}
				
				var info = (NodeInfo)_selFormNode.Tag;
				var version = info.Version;
				if (version == null) {
					version = "";
				}
				var dlg = new DlgFormVersion();
				// Strips the marker so the dialog shows the bare version, e.g. "1.2修订中" becomes
				// "1.2".
				dlg.Version = version.Replace("修订中", "");
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					var ps = new[] { dlg.Version, _login, info.Oid.ToString() };
					// Parameters in order: version, login, form Oid.
					IServer.UpdateFormDef(ps);

					info.FormState = BizFormState.Release;
					info.Version = dlg.Version;

					//2010.11.06 一个重点：此时更新对应树节点的文字，用来标定与树节点的对应
					if (_selFormNode.Text.IndexOf(info.Name) < 0) {
						_selFormNode.Text = "【" + dlg.Version + "】";
					} else {
						_selFormNode.Text = info.Name + "【" + dlg.Version + "】";
					}
					//树图片
					_selFormNode.ImageIndex = 2;
					_selFormNode.SelectedImageIndex = 4;
					//更新HTML到预览
					formCode = IniFormByOid(info.Oid.ToString());
					htmlEditorPreView.NewDocument(_htmleditor.getECOFPreviewHtml(htmlEditor.DocumentHtml));
					htmlEditorPreView.ReadOnly = true;
					//记录操作行为
					IServer.WriteOperatorLog("表单设计器", "", "发布表单", "OID=" + info.Oid, info.Name, long.Parse(_login), _machineIp);
					if (formCode == null) {
						Common.MessageShow("表单发布成功。");
					} else {
						Common.MessageShow("表单发布成功，但初始化失败，详细信息：\r\n" + formCode);
					}
				}
				// Runs even when the version dialog was cancelled.
				RefreshTabState();
			} catch (Exception cex) {
				var status = cex.Message;
				// Duplicate-key messages from Oracle (ORA-00001) or SQL Server, in Chinese or
				// English, get a hint that the version may already exist.
				if (status.ToLower().IndexOf("ora-00001") >= 0 ||
					status.ToLower().IndexOf("违反了 primary key 约束") >= 0 || status.ToLower().IndexOf("violation of primary key constraint") >= 0 ||
					status.ToLower().IndexOf("违反了 unique key 约束") >= 0 || status.ToLower().IndexOf("violation of unique key constraint") >= 0) {
					status += "\r\n\r\n(请检查您输入的版本是否已经存在)";
				}
				Common.MessageShow(status);
			}
		}


	}
}
