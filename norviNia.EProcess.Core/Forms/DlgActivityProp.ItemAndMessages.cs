/*
 * Edits one workflow activity's properties in a dialog, moving values between an ActivityItem and
 * the form's controls. Assigning ActivityItemInfo fills the controls from the item, and reading it
 * writes the controls back into that same object, so the result reflects the controls only at the
 * moment it is read. The recipient list box holds formatted user entries, and unconditional
 * recipients carry a "(无条件)" suffix that the getter uses to split them into two lists. On an OK
 * close, FormClosing checks the inputs and rebuilds the item's form and evaluation-rule lists from
 * the dialog's data tables. A background worker fetches the activity's running-state flag from the
 * server and shows it when it finishes.
 */
namespace norviNia.EProcess.Core.Forms
{
	using norviNia.EProcess.Common;
	using norviNia.EProcess.Core.WfActivityModel;
	using norviNia.EProcess.Framework;
	using norviNia.EProcess.Framework.Utilities;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Text;
	using System.Windows.Forms;
	using System.Linq;

	public partial class DlgActivityProp : Form
	{
		/// <summary>
		/// Reading this property changes the stored item: each get copies every control back into
		/// _activityItemInfo, rebuilds both message lists and calls SetParticipantType. It returns
		/// null untouched if no item was assigned.
		/// </summary>
		public ActivityItem ActivityItemInfo
		{
			get
			{
				if (_activityItemInfo != null)
				{
					_activityItemInfo.ID = tbID.Text;
					_activityItemInfo.Name = tbName.Text;
					_activityItemInfo.BranchNum = tbNum.Text;
					_activityItemInfo.actTimeLimitSetting = actDateLimitSetting;
					_activityItemInfo.EnableEventAfterBack = ckAfterBack.Checked;
					_activityItemInfo.EnableEventAfterSubmit = ckAfterSubmit.Checked;
					_activityItemInfo.EnableEventBeforeBack = ckBeforeBack.Checked;
					_activityItemInfo.EnableEventBeforeSubmit = ckBeforeSubmit.Checked;
					_activityItemInfo.EnableEventPrepareBack = ckPrepareBack.Checked;
					_activityItemInfo.EnableEventPrepareSubmit = ckPrepareSubmit.Checked;
					// Both lists are emptied here and refilled from listBoxMsg below, so the list
					// box is the only source of recipients after a read.
					_activityItemInfo.MsgNFilterUserList.Clear();
					_activityItemInfo.MsgUserList.Clear();
					_activityItemInfo.AttachUploadMode = (cbAttachUploadMode.Checked ? 1 : 0);
					_activityItemInfo.AttachEditMode = (cbAttachEditMode.Checked ? 1 : 0);
					_activityItemInfo.AttachDeleteMode = (cbAttachDeleteMode.Checked ? 1 : 0);
					_activityItemInfo.CanViewAllAttaches = cbCanViewAllAttaches.Checked;
					_activityItemInfo.CanEditOrDeleteAllAttaches = cbCanEditOrDeleteAllAttaches.Checked;
					_activityItemInfo.CanNotReject = cbCanNotReject.Checked;
					_activityItemInfo.CanNotBack = cbCanNotBack.Checked;
					_activityItemInfo.IsParallelPathOptional = chkIsParallelPath.Checked;
					_activityItemInfo.IsParallelPathDynamic = ckParallelPathDyn.Checked;
					// The NumericUpDown values go through a string to reach int; a fractional
					// value such as 2.5 would make int.Parse throw.
					_activityItemInfo.MinParallelPaths = int.Parse(numMinParallel.Value.ToString());
					_activityItemInfo.MaxParallelPaths = int.Parse(numMaxParallel.Value.ToString());
					// ActGuide is only overwritten when the box has non-blank text, so clearing
					// the box keeps the item's previous guide.
					if (!string.IsNullOrEmpty(tbActivityInfo.Text.Trim()))
					{
						_activityItemInfo.ActGuide = tbActivityInfo.Text.Trim();
					}
					// There is no default case, so a SelectedIndex of -1 leaves JointMode as it
					// was; the user-filter switch below behaves the same way.
					switch (cbJointMode.SelectedIndex)
					{
						case 0:
							_activityItemInfo.JointMode = SynchronousJoinJointMode.Default;
							break;

						case 1:
							_activityItemInfo.JointMode = SynchronousJoinJointMode.AnyOne;
							break;

						case 2:
							_activityItemInfo.JointMode = SynchronousJoinJointMode.HalfOrMajority;
							break;

						case 3:
							_activityItemInfo.JointMode = SynchronousJoinJointMode.Majority;
							break;
					}
					// Any entry containing the marker anywhere goes to MsgNFilterUserList, for
					// example "Dept\User【42】(无条件)", while every other entry goes to MsgUserList.
					for (int i = 0; i < listBoxMsg.Items.Count; i++)
					{
						if (listBoxMsg.Items[i].ToString().IndexOf("无条件") >= 0)
						{
							_activityItemInfo.MsgNFilterUserList.Add(listBoxMsg.Items[i].ToString());
						}
						else
						{
							_activityItemInfo.MsgUserList.Add(listBoxMsg.Items[i].ToString());
						}
					}
					switch (comboUserFilter.SelectedIndex)
					{
						case 0:
							_activityItemInfo.IMDelayedUserFilter = IMUsersFilter.None;
							break;

						case 1:
							_activityItemInfo.IMDelayedUserFilter = IMUsersFilter.FirstInMatchedDeptOfInitiatorsPost;
							break;

						case 2:
							_activityItemInfo.IMDelayedUserFilter = IMUsersFilter.AllInMatchedDeptOfInitiatorsPost;
							break;

						case 3:
							_activityItemInfo.IMDelayedUserFilter = IMUsersFilter.FirstInMatchedDeptOfPerformersPost;
							break;

						case 4:
							_activityItemInfo.IMDelayedUserFilter = IMUsersFilter.AllInMatchedDeptOfPerformersPost;
							break;
					}
					// Unlike the joint-mode switch, any unmatched index here, including -1, falls
					// back to Default.
					switch (cbbPrinciples.SelectedIndex)
					{
						case 0:
							_activityItemInfo.SubmitMode = JointExaminationSubmitMode.Default;
							break;

						case 1:
							_activityItemInfo.SubmitMode = JointExaminationSubmitMode.AnyOne;
							break;

						case 2:
							_activityItemInfo.SubmitMode = JointExaminationSubmitMode.HalfOrMajority;
							break;

						case 3:
							_activityItemInfo.SubmitMode = JointExaminationSubmitMode.Majority;
							break;

						default:
							_activityItemInfo.SubmitMode = JointExaminationSubmitMode.Default;
							break;
					}
					// This runs before the pattern is stored, so it sees the ActivityPattern value
					// from before this read.
					SetParticipantType();
					switch (comMode.SelectedIndex)
					{
						case 0:
							_activityItemInfo.ActivityPattern = FlowPattern.Sequential;
							break;

						case 1:
							_activityItemInfo.ActivityPattern = FlowPattern.Parallel;
							break;

						case 2:
							_activityItemInfo.ActivityPattern = FlowPattern.SynchronousJoin;
							break;

						case 3:
							_activityItemInfo.ActivityPattern = FlowPattern.SynchronousJoinParallel;
							break;

						default:
							_activityItemInfo.ActivityPattern = FlowPattern.Sequential;
							break;
					}
				}
				return _activityItemInfo;
			}
			set
			{
				// The item is kept by reference, so later reads of the getter write into the
				// caller's object.
				_activityItemInfo = value;
				if (_activityItemInfo != null)
				{
					// An item without an ID gets a new one from Helper.CreateId(), and the XForm
					// and rule records built on close are keyed to it.
					if ((_activityItemInfo.ID == null) || (_activityItemInfo.ID == ""))
					{
						_activityItemInfo.ID = Helper.CreateId();
					}
					tbID.Text = _activityItemInfo.ID;
					tbNum.Text = _activityItemInfo.BranchNum;
					// The dialog edits the object returned by Clone() rather than the item's own
					// setting; the getter assigns it back to actTimeLimitSetting.
					actDateLimitSetting = _activityItemInfo.actTimeLimitSetting.Clone();
					txtLimit.Text = _activityItemInfo.actTimeLimitSetting.TimeLimitDesc;
					ckAfterBack.Checked = _activityItemInfo.EnableEventAfterBack;
					ckAfterSubmit.Checked = _activityItemInfo.EnableEventAfterSubmit;
					ckBeforeBack.Checked = _activityItemInfo.EnableEventBeforeBack;
					ckBeforeSubmit.Checked = _activityItemInfo.EnableEventBeforeSubmit;
					ckPrepareBack.Checked = _activityItemInfo.EnableEventPrepareBack;
					ckPrepareSubmit.Checked = _activityItemInfo.EnableEventPrepareSubmit;
					chkIsParallelPath.Checked = _activityItemInfo.IsParallelPathOptional;
					ckParallelPathDyn.Checked = _activityItemInfo.IsParallelPathDynamic;
					// Assigning a Value outside the NumericUpDown's Minimum and Maximum throws
					// ArgumentOutOfRangeException, so stored path counts must fit the designer
					// ranges.
					numMinParallel.Value = decimal.Parse(_activityItemInfo.MinParallelPaths.ToString());
					numMaxParallel.Value = decimal.Parse(_activityItemInfo.MaxParallelPaths.ToString());

					// A null guide leaves whatever text the box already holds.
					if (_activityItemInfo.ActGuide != null)
					{
						tbActivityInfo.Text = _activityItemInfo.ActGuide;
					}
					switch (_activityItemInfo.JointMode)
					{
						case SynchronousJoinJointMode.Default:
							cbJointMode.SelectedIndex = 0;
							break;

						case SynchronousJoinJointMode.AnyOne:
							cbJointMode.SelectedIndex = 1;
							break;

						case SynchronousJoinJointMode.HalfOrMajority:
							cbJointMode.SelectedIndex = 2;
							break;

						case SynchronousJoinJointMode.Majority:
							cbJointMode.SelectedIndex = 3;
							break;
					}
					cbAttachUploadMode.Checked = (_activityItemInfo.AttachUploadMode == 1 ? true : false);
					cbAttachEditMode.Checked = (_activityItemInfo.AttachEditMode == 1 ? true : false);
					cbAttachDeleteMode.Checked = (_activityItemInfo.AttachDeleteMode == 1 ? true : false);
					cbCanViewAllAttaches.Checked = _activityItemInfo.CanViewAllAttaches;
					cbCanEditOrDeleteAllAttaches.Checked = _activityItemInfo.CanEditOrDeleteAllAttaches;
					cbCanNotReject.Checked = _activityItemInfo.CanNotReject;
					cbCanNotBack.Checked = _activityItemInfo.CanNotBack;
					// Ordinary recipients are added first and unconditional ones after, so the
					// marked entries always appear at the end after loading.
					listBoxMsg.Items.Clear();
					using (List<string>.Enumerator enumerator = _activityItemInfo.MsgUserList.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							listBoxMsg.Items.Add(enumerator.Current);
						}
					}
					using (List<string>.Enumerator enumerator = _activityItemInfo.MsgNFilterUserList.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							listBoxMsg.Items.Add(enumerator.Current);
						}
					}
					switch (_activityItemInfo.IMDelayedUserFilter)
					{
						case IMUsersFilter.None:
							comboUserFilter.SelectedIndex = 0;
							break;

						case IMUsersFilter.FirstInMatchedDeptOfInitiatorsPost:
							comboUserFilter.SelectedIndex = 1;
							break;

						case IMUsersFilter.AllInMatchedDeptOfInitiatorsPost:
							comboUserFilter.SelectedIndex = 2;
							break;

						case IMUsersFilter.FirstInMatchedDeptOfPerformersPost:
							comboUserFilter.SelectedIndex = 3;
							break;

						case IMUsersFilter.AllInMatchedDeptOfPerformersPost:
							comboUserFilter.SelectedIndex = 4;
							break;
					}
					// The submit-principle combo is active only for joint-examine activities; its
					// index is still set below for other types.
					if (_activityItemInfo.ActivityTypeItem == ActivityType.JointExamine)
					{
						cbbPrinciples.Enabled = true;
						label22.Enabled = true;
					}
					else
					{
						cbbPrinciples.Enabled = false;
						label22.Enabled = false;
					}
					switch (_activityItemInfo.SubmitMode)
					{
						case JointExaminationSubmitMode.Default:
							cbbPrinciples.SelectedIndex = 0;
							break;

						case JointExaminationSubmitMode.AnyOne:
							cbbPrinciples.SelectedIndex = 1;
							break;

						case JointExaminationSubmitMode.HalfOrMajority:
							cbbPrinciples.SelectedIndex = 2;
							break;

						case JointExaminationSubmitMode.Majority:
							cbbPrinciples.SelectedIndex = 3;
							break;

						default:
							cbbPrinciples.SelectedIndex = 0;
							break;
					}
					switch (_activityItemInfo.ActivityPattern)
					{
						case FlowPattern.Sequential:
							comMode.SelectedIndex = 0;
							break;

						case FlowPattern.Parallel:
							comMode.SelectedIndex = 1;
							break;

						case FlowPattern.SynchronousJoin:
							comMode.SelectedIndex = 2;
							break;

						case FlowPattern.SynchronousJoinParallel:
							comMode.SelectedIndex = 3;
							break;

						default:
							comMode.SelectedIndex = 0;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Exposes the _MsgUserList field directly; it is a separate list from the item's
		/// MsgUserList.
		/// </summary>
		public List<string> MsgUserList
		{
			get
			{
				return _MsgUserList;
			}
			set
			{
				_MsgUserList = value;
			}
		}

		/// <summary>
		/// Adds the picked user as an unconditional recipient, for example department "Dept", user
		/// "User", Oid 42 gives "Dept\User【42】(无条件)".
		/// </summary>
		private void butAddNFUser_Click(object sender, EventArgs e)
		{
			DlgDeptUser user = new DlgDeptUser();
			if (user.ShowDialog() == DialogResult.OK)
			{
				string strdpt = user.DepartMentName;
				long uoid = user.Oid;
				string strname = user.NodeName;
				string format = "{0}\\{1}【{2}】";
				string item = string.Format(format, strdpt, strname, uoid.ToString());
				// Existing entries are compared without their suffix: a marked entry is cut at its
				// first "(", so a user already present, marked or not, counts as a duplicate.
				List<string> collection = new List<string>();
				for (int i = 0; i < listBoxMsg.Items.Count; i++)
				{
					if (listBoxMsg.Items[i].ToString().IndexOf("无条件") > 0)
					{
						string tempUserTxt = listBoxMsg.Items[i].ToString();
						tempUserTxt = tempUserTxt.Substring(0, listBoxMsg.Items[i].ToString().IndexOf("("));
						collection.Add(tempUserTxt);
					}
					else
					{
						collection.Add(listBoxMsg.Items[i].ToString());
					}
				}
				if (!collection.Contains(item))
				{
					item = item + "(无条件)";
					listBoxMsg.Items.Add(item);
				}
				else
				{
					MessageBox.Show("此用户已经被添加。");
				}
			}
		}

		/// <summary>
		/// Index 0 means no matching filter; unconditional recipients only have meaning with a
		/// filter, so the add button is disabled and any marked entries are dealt with.
		/// </summary>
		private void comboUserFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboUserFilter.SelectedIndex == 0)
			{
				bool hasUnconditional = false;
				for (int i = 0; i < listBoxMsg.Items.Count; i++)
				{
					if (listBoxMsg.Items[i].ToString().IndexOf("无条件") > 0)
					{
						hasUnconditional = true;
					}
				}
				butAddNFUser.Enabled = false;
				if (hasUnconditional)
				{
					// Yes deletes the marked entries; No keeps them as ordinary entries by cutting
					// each one at its first "(".
					if (MessageBox.Show("当匹配条件设置为<无>时，添加的[无条件发送用户]已无意义。要删除吗？\r\n点击<是>将删除他们，点击<否>将自动转换为普通用户。", "流程编辑器", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						// Walking from the end keeps the indexes of unvisited items valid while
						// RemoveAt shifts the later ones down.
						for (int j = listBoxMsg.Items.Count - 1; j >= 0; j--)
						{
							if (listBoxMsg.Items[j].ToString().IndexOf("无条件") > 0)
							{
								listBoxMsg.Items.RemoveAt(j);
							}
						}
					}
					else
					{
						for (int k = listBoxMsg.Items.Count - 1; k >= 0; k--)
						{
							if (listBoxMsg.Items[k].ToString().IndexOf("无条件") > 0)
							{
								int index = listBoxMsg.Items[k].ToString().IndexOf("(");
								listBoxMsg.Items[k] = listBoxMsg.Items[k].ToString().Substring(0, index);
							}
						}
					}
				}
			}
			else
			{
				butAddNFUser.Enabled = true;
			}
		}

		/// <summary>
		/// Adds the picked user as an ordinary recipient, in the same "Dept\User【42】" form and with
		/// the same duplicate check that ignores the unconditional suffix.
		/// </summary>
		private void butAddMsg_Click(object sender, EventArgs e)
		{
			DlgDeptUser user = new DlgDeptUser();
			if (user.ShowDialog() == DialogResult.OK)
			{
				string strdpt = user.DepartMentName;
				long uoid = user.Oid;
				string strname = user.NodeName;
				string format = "{0}\\{1}【{2}】";
				string item = string.Format(format, strdpt, strname, uoid.ToString());
				List<string> source = new List<string>();
				for (int i = 0; i < listBoxMsg.Items.Count; i++)
				{
					if (listBoxMsg.Items[i].ToString().IndexOf("无条件") > 0)
					{
						string tempUserTxt = listBoxMsg.Items[i].ToString();
						tempUserTxt = tempUserTxt.Substring(0, listBoxMsg.Items[i].ToString().IndexOf("("));
						source.Add(tempUserTxt);
					}
					else
					{
						source.Add(listBoxMsg.Items[i].ToString());
					}
				}
				if (!source.Contains(item))
				{
					listBoxMsg.Items.Add(item);
				}
				else
				{
					MessageBox.Show("此用户已经被添加。");
				}
			}
		}

		private void butDelMsg_Click(object sender, EventArgs e)
		{
			if ((listBoxMsg.SelectedItems.Count > 0) && (MessageBox.Show("确认删除？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes))
			{
				// Iterates backwards so removing an item does not skip the one after it.
				for (int i = listBoxMsg.Items.Count - 1; i >= 0; i--)
				{
					if (listBoxMsg.SelectedItems.Contains(listBoxMsg.Items[i]))
					{
						listBoxMsg.Items.Remove(listBoxMsg.Items[i]);
					}
				}
			}
		}

		private void butClearMsg_Click(object sender, EventArgs e)
		{
			// The confirmation is shown only when there is something to clear.
			if ((listBoxMsg.Items.Count > 0) && (MessageBox.Show("确认清空？", "流程编辑器提示", MessageBoxButtons.YesNo) == DialogResult.Yes))
			{
				listBoxMsg.Items.Clear();
			}
		}

		/// <summary>
		/// Validation and saving run only when the dialog is closing with OK; any other result
		/// closes without checks.
		/// </summary>
		private void DlgActivityProp_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				ActivityXFormItem item;
				int byteCount;
				if (this.DialogResult == DialogResult.OK)
				{
					if (!string.IsNullOrEmpty(tbActivityInfo.Text.Trim()))
					{
						// The limit is counted in bytes of Encoding.Default, so how many
						// characters fit depends on that encoding.
						byteCount = Encoding.Default.GetByteCount(tbActivityInfo.Text.Trim());
						if (byteCount > 1000)
						{
							MessageBox.Show("环节说明长度过长，请确认是否在500汉字或者1000字节以内。", "流程编辑器提示");
							e.Cancel = true;
						}
					}
					// A maximum of 0 skips this check; for example, min 3 with max 2 cancels the
					// close, while min 3 with max 0 does not.
					if ((numMaxParallel.Value > new decimal()) && (numMaxParallel.Value < numMinParallel.Value))
					{
						MessageBox.Show("路径个数设置错误：最多路径数不能小于最少路径数。", "流程编辑器提示");
						e.Cancel = true;
					}
					if (this.chkVal.Checked && this.EvalForm.Rows.Count == 0)
					{
						MessageBox.Show("强制评分时考评细则不能为空。", "流程编辑器提示");
						e.Cancel = true;
					}
					if (this.EvalForm.Rows.Count > 0 && !CheckValueTotal())
					{
						// CheckValueTotal decides the total; the message quotes
						// ProcessItemInfo.EvalTotalScore as the required sum.
						MessageBox.Show("考评细则分值总和必须等于" + ProcessItemInfo.EvalTotalScore.ToString() + "。", "流程编辑器提示");
						e.Cancel = true;
					}
					// The checks above only set e.Cancel and do not return, so the lists below are
					// rebuilt even when the close is cancelled.
					_activityItemInfo.ActivityXForms.Clear();
					// bool.Parse accepts only "True" or "False" text, and long.Parse needs a
					// numeric OID; a bad cell throws and ends up in the catch below.
					foreach (DataRow row in this.dtForm.Rows)
					{
						item = new ActivityXFormItem();
						item.XFormOID = long.Parse(row["OID"].ToString());
						item.XFormName = row["XFormName"].ToString();
						item.CustomTag = row["CustomTag"].ToString();
						item.CanAdd = bool.Parse(row["CanAdd"].ToString());
						item.CanEdit = bool.Parse(row["CanEdit"].ToString());
						item.CanDelete = bool.Parse(row["CanDelete"].ToString());
						item.BizDefOID = ProcessItemInfo.FlowOid;
						item.ActivityID = _activityItemInfo.ID;
						item.XBizTBName = row["BizTBName"].ToString();
						
						if (row["Domainnames"] != DBNull.Value)
						{
							item.SetDomainNameList(row["Domainnames"].ToString());
						}
						// A row with a DBNull ORDERID keeps the item's default OrderID, which then
						// takes part in the sort.
						if (row["ORDERID"] != DBNull.Value)
						{
							item.OrderID = Convert.ToInt32(row["ORDERID"]);
						}
						
						_activityItemInfo.ActivityXForms.Add(item);
					}

					if (_activityItemInfo.ActivityXForms.Count > 0)
					{
						// Forms are stored in ascending OrderID, not in the table's row order.
						_activityItemInfo.ActivityXForms.Sort(delegate(ActivityXFormItem a, ActivityXFormItem b)
						{
							return a.OrderID.CompareTo(b.OrderID);
						});
					}

					this._activityItemInfo.ActEvalRules.Clear();
					foreach (DataRow row in this.EvalForm.Rows)
					{
						ActivityEvalRule item2 = new ActivityEvalRule();
						item2.BizDefOID = ProcessItemInfo.FlowOid;
						item2.ActivityID = _activityItemInfo.ID;
						item2.RuleOID = long.Parse(row["RuleOID"].ToString());
						item2.RuleDesc = row["ValName"].ToString();
						item2.RuleScore = ValueToPercent(float.Parse(row["PerValue"].ToString()));
						item2.RulePropCode = int.Parse(row["RuleCode"].ToString());
						item2.OrderID = int.Parse(row["OrderID"].ToString());


						_activityItemInfo.ActEvalRules.Add(item2);
					}

					this._activityItemInfo.ForceEval = this.chkVal.Checked;

					// The combo's SelectedIndex is stored as the mode value itself, so the item
					// order in these combos defines the saved codes.
					this._activityItemInfo.sendSMSMode = ddlSendSMSMode.SelectedIndex;
					this._activityItemInfo.sendEMAILMode = ddlSendEMAILMode.SelectedIndex;
				}
			}
			catch (Exception exception)
			{
				// An exception skips the remaining steps and is only shown; the handler does not
				// set e.Cancel here, so the close goes ahead unless an earlier check already
				// cancelled it.
				MessageBox.Show(exception.Message, "流程编辑器提示");
			}
		}

		private void butLimit_Click(object sender, EventArgs e)
		{
			// actDateLimitSetting is handed to the dialog, and after OK the description is reread
			// from that same object; the dialog's other output is not read here.
			DlgLimitDate date = new DlgLimitDate(actDateLimitSetting);
			if (date.ShowDialog() == DialogResult.OK)
			{
				txtLimit.Text = actDateLimitSetting.TimeLimitDesc;
			}
		}

		/// <summary>
		/// Runs on the worker thread and only stores the server's answer in _actRunningStateFlag;
		/// the completion handler puts it on screen.
		/// </summary>
		private void bkWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			_actRunningStateFlag = ProcessItemInfo.IServer.getActRunningStateFlag(ProcessItemInfo.FlowOid, _activityItemInfo.ID);
		}

		private void bkWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		/// <summary>
		/// Error is checked first, so a failed call shows the error text even if cancellation was
		/// also requested.
		/// </summary>
		private void bkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				txtRunningStateFlag.Text = "<出错>";
			}
			else if (!e.Cancelled)
			{
				txtRunningStateFlag.Text = _actRunningStateFlag;
			}
			else
			{
				txtRunningStateFlag.Text = "<执行过程被中断>";
			}
		}

		private void btnHidingForms_Click(object sender, EventArgs e)
		{
			// The stored item is passed as it is, without going through the getter, so control
			// edits not yet read back are not in it; the dialog's result is ignored.
			DlgHidingForms DH = new DlgHidingForms(this._activityItemInfo);
			DH.ShowDialog();
		}

		/// <summary>
		/// Releases the designer's component container on explicit disposal, then lets the base
		/// Form dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
