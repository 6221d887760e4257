/*
 * Edits the properties of one workflow step, held in the ActivityItem `_activityItemInfo`, in a
 * tabbed WinForms dialog. The Load handler fills the controls from that object and from the
 * process definition's variable and form lists, builds the grids in code, and only then attaches
 * the change handlers for the participant and form combo boxes. Several handlers write straight
 * back into the same ActivityItem as the user works: the participant type and list, the
 * participant bound, and the read-only domain list. Form domain names come from
 * `ProcessItemInfo.IServer.GetFormExtendHost`, whose bytes are parsed by `EFormHandler` and
 * sorted. The step mode combo box decides which joint-mode and parallel-path controls can be
 * edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Core.Common;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core.WfProcessModel;

namespace norviNia.EProcess.Core.Forms
{
    /// <summary>
    /// DlgActivityProp 环节属性编辑
    /// </summary>
    public partial class DlgActivityProp : Form
    {
        #region Constants and Fields

        /// <summary>
        /// The step being edited; this object is read and changed in place. It must be set before
        /// the dialog loads, because `DlgActivityProp_Load` reads its ID, name, type and lists
        /// without a null check.
        /// </summary>
        private ActivityItem _activityItemInfo;
        private TimeLimitSettingClass actDateLimitSetting;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.TabControl tabActivity;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox1;
        private norviNia.EProcess.Framework.Controls.WebColorComboBox comTextColor;
        private norviNia.EProcess.Framework.Controls.WebColorComboBox comBackColor2;
        private norviNia.EProcess.Framework.Controls.WebColorComboBox comBackColor1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox vlignMentCombox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox alignMentCombox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Label lbFont;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbNum;
        private System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.ComboBox comMode;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        /// <summary>
        /// Participant grid. `ConstructGridView` clears any columns it already has and builds them
        /// in code, so columns set in the designer do not survive loading.
        /// </summary>
        private System.Windows.Forms.DataGridView ActivityDataGrid;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboParticipant;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox comboParticipant1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox combomRNForm;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DataGridView dgReadOnly;
        private System.Windows.Forms.DataGridView dgParams;
        private System.Windows.Forms.ComboBox comboWDomain;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox combomWForm;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comboWVar;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DataGridView dgParamRead;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboRDomain;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox combomRForm;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox comboRVar;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button butAdd;
        private System.Windows.Forms.ComboBox cbbPrinciples;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.CheckBox cbAttachDeleteMode;
        private System.Windows.Forms.CheckBox cbAttachEditMode;
        private System.Windows.Forms.CheckBox cbAttachUploadMode;
        private System.Windows.Forms.CheckBox chkIsParallelPath;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown numMaxParallel;
        private System.Windows.Forms.NumericUpDown numMinParallel;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cbJointMode;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.CheckBox cbCanNotBack;
        private System.Windows.Forms.CheckBox cbCanNotReject;
        private System.Windows.Forms.CheckBox cbCanEditOrDeleteAllAttaches;
        private System.Windows.Forms.CheckBox cbCanViewAllAttaches;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox tbActivityInfo;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button butAddNFUser;
        private System.Windows.Forms.ComboBox comboUserFilter;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button butClearMsg;
        private System.Windows.Forms.Button butDelMsg;
        private System.Windows.Forms.Button butAddMsg;
        private System.Windows.Forms.ListBox listBoxMsg;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.DataGridView dgXForm;
        private System.Windows.Forms.Button butAddForm;
        private System.Windows.Forms.TextBox txtLimit;
        private System.Windows.Forms.Button butLimit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox ckPrepareBack;
        private System.Windows.Forms.CheckBox ckAfterSubmit;
        private System.Windows.Forms.CheckBox ckBeforeSubmit;
        private System.Windows.Forms.CheckBox ckPrepareSubmit;
        private System.Windows.Forms.CheckBox ckAfterBack;
        private System.Windows.Forms.CheckBox ckBeforeBack;
        private System.Windows.Forms.CheckBox ckParallelPathDyn;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tbEavlName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numEavlRule;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cbEavlRule;
        private System.Windows.Forms.Button butValAdd;
        private System.Windows.Forms.DataGridView dgValView;
        private System.Windows.Forms.CheckBox chkVal;
        private System.Windows.Forms.Button butValEdit;
        private System.Windows.Forms.TextBox tbOID;
        private System.Windows.Forms.Label lbTotal;
        /// <summary>
        /// Started from `DlgActivityProp_Load` only when the step already has an ID. A newly
        /// created step gets a fresh ID and never starts this worker.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bkWorker;
        private System.Windows.Forms.TextBox txtRunningStateFlag;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnHidingForms;
        private System.Windows.Forms.ComboBox ddlSendEMAILMode;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox ddlSendSMSMode;
        private System.Windows.Forms.Label label33;

        /// <summary>
        ///  字体属性
        /// </summary>
        private Font font = new Font("Arial", 9);
        /// <summary>
        ///  参与者的具体人员
        /// </summary>
        private List<string> _MsgUserList = new List<string>();
        //部件界面属性
        private System.Data.DataTable dtForm = new System.Data.DataTable("XForms");
        //评价界表属性
        private System.Data.DataTable EvalForm = new System.Data.DataTable("EvalForm");
        //表单文件名
        private string xFormname = "";
        //表单文件oid
        private long XFormoid = long.MinValue;

        /// <summary>
        /// 界面环节运行状态flag
        /// </summary>
        private string _actRunningStateFlag = "";
      
      
       
        #endregion
    
      
      
        #region 构造函数
        /// <summary>
        /// DlgActivityProp 构造函数
        /// </summary>
        public DlgActivityProp()
        {
            // Builds the designer controls only; nothing is read from `_activityItemInfo` here.
            // All the data work waits for the Load event.
            InitializeComponent();
        }
        #endregion
        #region 初始化部分
        /// <summary>
        /// 设置字体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFont_Click(object sender, EventArgs e)
        {
            // Vector and vertical fonts are turned off in the picker. The dialog opens with the
            // current `font` field selected, which starts as Arial 9.
            FontDialog dlg = new FontDialog();
            dlg.AllowVectorFonts = false; dlg.AllowVerticalFonts = false;
            dlg.Font = this.font;
            // On Cancel, `font` and the label keep their old values. On OK the label shows the
            // font name and point size, for example "Arial,9".
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                font = dlg.Font;
                lbFont.Text = font.Name + "," + font.Size.ToString();
            }
        }
        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DlgActivityProp_Load(object sender, EventArgs e)
        {
            // A step with a null or empty ID is treated as new and gets a generated ID. Otherwise
            // the background worker runs, so `bkWorker` only ever runs for steps that already have
            // an ID.
            if (this._activityItemInfo.ID == null || this._activityItemInfo.ID == "")
                this._activityItemInfo.ID = Framework.Utilities.Helper.CreateId();
            else
                bkWorker.RunWorkerAsync();
            // The title changes only for a non-empty name; otherwise the designer title stays.
            if (!string.IsNullOrEmpty(this._activityItemInfo.Name))
            {
                string actNamer = "";
                // Names longer than 8 characters are cut to their first 8 characters plus "...". A
                // 10-character name shows 8 characters and the ellipsis, while a name of exactly 8
                // characters is shown whole inside 环节【…】属性.
                if (this._activityItemInfo.Name.Length > 8)
                    actNamer = this._activityItemInfo.Name.Substring(0, 8) + "...";
                else
                    actNamer = this._activityItemInfo.Name;
                actNamer = "环节【" + actNamer + "】属性";
                this.Text = actNamer;
            }
            //初始化datagridview设置
            this.ConstructGridView();
            //初始化方法
            this.RegionReadOnlyDataGird();
            //设置参数初始化
            this.ConstructDGParamsRead();
            // The parameter grids are built before `InitComboBoxData` fills the variable and form
            // lists they are used with.
            this.ConstructDGParams();

            this.InitComboBoxData();

            // Type and bound are shown first, and the handlers are attached only afterwards, at
            // the next lines. Setting `comboParticipant1.Text` in `InitParticipant` can change the
            // selected index, and with the handler already attached that would ask to clear the
            // participant list or overwrite `ParticipantItem` while the dialog is loading.
            this.InitParticipantType();
            this.InitParticipant();
            // From here on, user changes to the participant type and to the write or read form
            // lists take effect through these handlers.
            this.comboParticipant1.SelectedIndexChanged += new System.EventHandler(this.comboParticipant1_SelectedIndexChanged);
            this.combomWForm.SelectedIndexChanged += new EventHandler(combomWForm_SelectedIndexChanged);
            this.combomRForm.SelectedIndexChanged += new EventHandler(combomRForm_SelectedIndexChanged);
            // Auto-route steps have no participants, domains or business messages to edit, so
            // those tabs are dropped.
            if (_activityItemInfo.ActivityTypeItem == ActivityType.AutoRoute)
            {
                foreach (TabPage page in this.tabActivity.TabPages)
                {
                    // Pages are found by their visible caption, not by control name. Changing one
                    // of these captions in the designer would leave that tab visible for
                    // auto-route steps.
                    if (page.Text == "参与者" ||
                       page.Text == "只读域" ||
                       page.Text == "填写域" ||
                       page.Text == "读取域" ||
                       page.Text == "业务消息设置"
                        )
                    {
                        this.tabActivity.TabPages.Remove(page);
                    }
                }
            }
            // The bound form grid is built before its data is bound. The evaluation section
            // follows the same pattern of build, then bind.
            this.ConstructXFromDg();
            this.XFormDataBind();
            //初始化评价方阵
            InitEavlRule();
            ConstructValListDg();
            EvalDataBind();
            //发送SMS和Email的方式
            ddlSendSMSMode.SelectedIndex = _activityItemInfo.sendSMSMode;
            // The stored send modes are used directly as list positions. Each must be -1 or a
            // valid index into its combo box, or setting `SelectedIndex` throws.
            ddlSendEMAILMode.SelectedIndex = _activityItemInfo.sendEMAILMode;
        }      
        #region 设置参数
        /// <summary>
        /// 初始化comboBox
        /// </summary>
        private void InitComboBoxData()
        {
             
            // Each variable and form is wrapped once in a `CsListItem`, and that same instance is
            // added to every related combo box. Variables carry their ID, forms carry their OID,
            // and the form handlers later parse that value back with `long.Parse`.
            foreach (ProcessVariableItem var in ProcessItemInfo.ProcessDefItem.VariableList)
            {
                CsListItem ls = new CsListItem(var.Name, var.ID);
                this.comboRVar.Items.Add(ls);
                this.comboWVar.Items.Add(ls);
            }

            // Forms feed three lists: the read-only domain form list (`combomRNForm`), the write
            // form list and the read form list.
            foreach (ProcessFormItem form in ProcessItemInfo.ProcessDefItem.FormList)
            {
                CsListItem ls = new CsListItem(form.Name, form.OID);
                this.combomRNForm.Items.Add(ls);
                this.combomWForm.Items.Add(ls);
                this.combomRForm.Items.Add(ls);
            }

        }
        /// <summary>
        /// 编写表单触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void combomWForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (index -1) leaves the domain list as it was.
            if (combomWForm.SelectedIndex < 0) return;
            // The old domains are cleared before the lookup, so if the lookup fails or returns
            // null the domain box stays empty rather than showing the previous form's domains.
            comboWDomain.Items.Clear();
            CsListItem ls = (CsListItem)combomWForm.SelectedItem;
            // The form's OID is recovered from the list item value. A form whose OID text is not a
            // valid long makes `long.Parse` throw here.
            IList<string> domainList = this.GetFormDomain(long.Parse(ls.Value.ToString()));
            // A null result means the server returned no data or the lookup raised an error, and
            // `GetFormDomain` has already shown that error to the user.
            if (domainList == null) return;
            foreach (string domain in domainList)
            {
                comboWDomain.Items.Add(domain);
            }
        }
        /// <summary>
        /// 只读表单改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void combomRForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same flow as the write form handler, but it fills `comboRDomain`.
            if (combomRForm.SelectedIndex < 0) return;
            comboRDomain.Items.Clear();
            CsListItem ls = (CsListItem)combomRForm.SelectedItem;
            IList<string> domainList = new List<string>();
            // The empty list created just above is replaced by the lookup result, which may be
            // null.
            domainList = this.GetFormDomain(long.Parse(ls.Value.ToString()));
            if (domainList == null) return;
            foreach (string domain in domainList)
            {
                comboRDomain.Items.Add(domain);
            }
        }
        /// <summary>
        /// 只读表单域的配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // The read-only domains are configured per form, so a form must be chosen first.
            if (combomRNForm.SelectedIndex < 0)
                return;
            CsListItem item = (CsListItem)combomRNForm.SelectedItem;
            IDictionary<string, bool> domainList = new Dictionary<string, bool>();
            // The sorted domain names of the chosen form, or null if the lookup failed. In that
            // case the dialog below still opens, with an empty list.
            IList<string> domains = this.GetFormDomain(long.Parse(item.Value.ToString()));
            bool blnY;
            if (domains != null)
            {
                // This extra entry is appended after sorting, so it always comes last and is saved
                // like any other domain name if it is selected.
                domains.Add("(全部只读专用域)");
                foreach (string var in domains)
                {
                    blnY = false;
                    // A domain starts checked only if the step already lists it under this same
                    // form OID. The same domain name under another form does not count.
                    foreach (DomainItem di in _activityItemInfo.DomainReadOnlyList)
                    {
                        if (di.DomainName == var && di.Oid == long.Parse(item.Value.ToString()))
                        {
                            domainList.Add(var, true);
                            blnY = true;
                            break;
                        }
                    }
                    // Every name ends up in the dictionary exactly once, checked or unchecked.
                    if (!blnY) domainList.Add(var, false);
                }
            }
            // `DlgDomain` receives the name-to-checked map and returns only the names selected
            // when the user closes it with OK. Cancel changes nothing.
            using (DlgDomain frm = new DlgDomain())
            {
                frm.SetDomainList = domainList;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    IList<string> list = frm.SelDomainList;
                    // The loop runs over a clone so that entries can be removed from the real list
                    // while it is being walked.
                    ActivityExtCollection tmpList = _activityItemInfo.DomainReadOnlyList.Clone();
                    foreach (DomainItem di in tmpList)
                    {
                        // Only this form's entries are replaced; entries for other forms stay.
                        // Example: with A and B under form 5 and C under form 7, choosing form 5
                        // and selecting B and D leaves C under 7, then B and D under 5.
                        if (di.Oid == long.Parse(item.Value.ToString()))
                        {
                            _activityItemInfo.DomainReadOnlyList.Remove(di);
                        }
                    }
                    foreach (string var in list)
                    {
                        DomainItem di = new DomainItem();
                        di.DomainName = var;
                        di.Oid = long.Parse(item.Value.ToString());
                        _activityItemInfo.DomainReadOnlyList.Add(di);
                    }
                    // The read-only grid is rebound from the updated list so that it shows the new
                    // selection.
                    DgReadOnlyDataBind();
                }
            }
        }
        /// <summary>
        /// 获取表单下面域名称
        /// </summary>
        /// <param name="oid"></param>
        /// <returns></returns>
        private IList<string> GetFormDomain(long oid)
        {
            try
            {
                // Returns the form's extended definition as bytes. A null result means no domains,
                // and the method returns null.
                byte[] result = ProcessItemInfo.IServer.GetFormExtendHost(oid);
                if (result != null)
                {
                    norviNia.EForm.Handler.EFormHandler serverEngine = new norviNia.EForm.Handler.EFormHandler();
                    // The domain names are parsed from those bytes and copied into a new list, so
                    // the sort below does not touch the list the handler returned.
                    IList<string> ilst = serverEngine.GetDomainItemName(result);
                    List<string> lst = new List<string>(ilst);

                    // Sorting uses `string.Compare` with its culture-sensitive default ordering,
                    // and every caller shows the names in this order.
                    lst.Sort(delegate(string x, string y)
                                   {
                                       return string.Compare(x, y);
                                   });
                    return lst;
                }

            }
            catch (Exception ex)
            {

                // Any failure in the server call or the parsing is reported in a message box and
                // not rethrown. The caller then gets null.
                MessageBox.Show(ex.Message, "流程编辑器提示");
            }
            // Callers must treat null as "no domains available".
            return null;
        }
        #endregion
        #region 环节参数处理方法

        /// <summary>
        /// 环节的处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The mode index decides two things. Modes 2 and 3 allow a joint mode to be chosen,
            // and modes 1 and 3 allow parallel paths. Any other index, such as -1, changes
            // nothing.
            switch (this.comMode.SelectedIndex)
            {
                // With neither option, the joint mode is forced to its first entry and locked,
                // both parallel boxes are cleared and disabled, and the counts are reset to 0.
                case 0:
                    this.cbJointMode.SelectedIndex = 0;
                    this.cbJointMode.Enabled = false;
                    chkIsParallelPath.Enabled = false;
                    chkIsParallelPath.Checked = false;
                    this.ckParallelPathDyn.Enabled = false;
                    this.ckParallelPathDyn.Checked = false;
                    this.numMinParallel.Enabled = false;
                    this.numMaxParallel.Enabled = false;
                    this.numMinParallel.Value = 0;
                    this.numMaxParallel.Value = 0;
                    break;
                // The joint mode stays locked at its first entry, but parallel paths can be
                // chosen. The min and max counts open only if the parallel path box is already
                // ticked.
                case 1:
                    this.cbJointMode.SelectedIndex = 0;
                    this.cbJointMode.Enabled = false;
                    this.chkIsParallelPath.Enabled = true;
                    this.ckParallelPathDyn.Enabled = true;
                    if (chkIsParallelPath.Checked)
                    {
                        this.numMinParallel.Enabled = true;
                        this.numMaxParallel.Enabled = true;
                    }
                    else
                    {
                        this.numMinParallel.Enabled = false;
                        this.numMaxParallel.Enabled = false;
                    }
                    break;
                // The joint mode can be chosen, and the parallel settings are cleared, disabled
                // and set back to 0 as in mode 0.
                case 2:
                    this.cbJointMode.Enabled = true;
                    chkIsParallelPath.Enabled = false;
                    chkIsParallelPath.Checked = false;
                    this.ckParallelPathDyn.Enabled = false;
                    this.ckParallelPathDyn.Checked = false;
                    this.numMinParallel.Enabled = false;
                    this.numMaxParallel.Enabled = false;
                    this.numMinParallel.Value = 0;
                    this.numMaxParallel.Value = 0;
                    break;
                // Both options are open. As in mode 1, the counts follow the parallel path box.
                case 3:
                    this.cbJointMode.Enabled = true;
                    this.chkIsParallelPath.Enabled = true;
                    this.ckParallelPathDyn.Enabled = true;
                    if (chkIsParallelPath.Checked)
                    {
                        this.numMinParallel.Enabled = true;
                        this.numMaxParallel.Enabled = true;
                    }
                    else
                    {
                        this.numMinParallel.Enabled = false;
                        this.numMaxParallel.Enabled = false;
                    }
                    break;
            }
        }
        /// <summary>
        /// 环节的处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIsParallelPath_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the box only enables the counts and keeps their current values. Unticking
            // disables them and resets both to 0, so a step without parallel paths is never left
            // holding stale counts.
            if (chkIsParallelPath.Checked)
            {
                this.numMinParallel.Enabled = true;
                this.numMaxParallel.Enabled = true;
            }
            else
            {
                this.numMinParallel.Enabled = false;
                this.numMaxParallel.Enabled = false;
                this.numMinParallel.Value = 0;
                this.numMaxParallel.Value = 0;
            }
        }
        #endregion
        #endregion
        #region 参与者的方法
        /// <summary>
        /// Shows the stored participant bound as index 0, 1 or 2 of `comboParticipant`, in the
        /// order None, same department as the previous performer's post, same department as the
        /// initiator's post. Any other bound value is shown as index 0.
        /// </summary>
        private void InitParticipantType()
        {
            if (this._activityItemInfo == null)
            {
                this.comboParticipant.SelectedIndex = 0;
                return;
            }
            switch (this._activityItemInfo.ParticipantBoundItem)
            {
                case ParticipantBound.None:
                    this.comboParticipant.SelectedIndex = 0;
                    break;
                case ParticipantBound.SameDepartmentOfPreviousPerformersPost:
                    this.comboParticipant.SelectedIndex = 1;
                    break;
                case ParticipantBound.SameDepartmentOfInitiatorsPost:
                    this.comboParticipant.SelectedIndex = 2;
                    break;
                default:
                    this.comboParticipant.SelectedIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// The reverse of `InitParticipantType`, using the same index order. An index outside 0 to
        /// 2, such as -1, leaves the stored bound unchanged.
        /// </summary>
        private void SetParticipantType()
        {
            switch (this.comboParticipant.SelectedIndex)
            {
                case 0:
                    this._activityItemInfo.ParticipantBoundItem = ParticipantBound.None;
                    break;
                case 1:
                    this._activityItemInfo.ParticipantBoundItem = ParticipantBound.SameDepartmentOfPreviousPerformersPost;
                    break;
                case 2:
                    this._activityItemInfo.ParticipantBoundItem = ParticipantBound.SameDepartmentOfInitiatorsPost;
                    break;
            }
        }
        /// <summary>
        /// Selects the participant type by setting the combo text to a fixed caption. The captions
        /// must match the combo box items exactly, and `comboParticipant1_SelectedIndexChanged`
        /// maps the same captions back to the enum.
        /// </summary>
        private void InitParticipant()
        {
            if (this._activityItemInfo == null)
            {
                this.comboParticipant1.SelectedIndex = 0;
                return;
            }
            switch (this._activityItemInfo.ParticipantItem)
            {
                case ParticipantType.SpecifiedHuman:
                    this.comboParticipant1.Text = "指定处理人";
                    break;
                case ParticipantType.DelivererOfPreviousActivity:
                    this.comboParticipant1.Text = "上一环节的呈送人";
                    break;
                case ParticipantType.ProcessInitiator:
                    this.comboParticipant1.Text = "业务实例发起人";
                    break;
                case ParticipantType.SpecifiedPost:
                    this.comboParticipant1.Text = "指定岗位";
                    break;
                case ParticipantType.SuperiorOfProcessInitiator:
                    this.comboParticipant1.Text = "发起人的直接上级主管";
                    break;
                case ParticipantType.SuperiorOfPreviousPerformer:
                    this.comboParticipant1.Text = "上一环节执行人的直接上级主管";
                    break;
                case ParticipantType.SomeOfAllDepartments:
                    this.comboParticipant1.Text = "在所有机构中进行选取";
                    break;
                case ParticipantType.SomeOfSpecifiedDepartments:
                    this.comboParticipant1.Text = "在指定的机构中进行选取";
                    break;
                case ParticipantType.SomeOfSpecifiedPosts:
                    this.comboParticipant1.Text = "在指定的岗位中进行选取";
                    // Selecting among specified posts is the only type for which the bound combo
                    // box is enabled here. For other types its Enabled state is left as it is.
                    comboParticipant.Enabled = true;
                    break;
                case ParticipantType.SomeOfProcessInitiatorsSuperiors:
                    this.comboParticipant1.Text = "在发起人的上级岗位中进行选取";
                    break;
                case ParticipantType.SomeOfProcessInitiatorsCoordinates:
                    this.comboParticipant1.Text = "在发起人的同级岗位中进行选取";
                    break;
                case ParticipantType.SomeOfProcessInitiatorsInferiors:
                    this.comboParticipant1.Text = "在发起人的下级岗位中进行选取";
                    break;
                case ParticipantType.SomeOfPreviousPerformersSuperiors:
                    this.comboParticipant1.Text = "在上一环节执行人的上级岗位中进行选取";
                    break;
                case ParticipantType.SomeOfPreviousPerformersCoordinates:
                    this.comboParticipant1.Text = "在上一环节执行人的同级岗位中进行选取";
                    break;
                case ParticipantType.SomeOfPreviousPerformersInferiors:
                    this.comboParticipant1.Text = "在上一环节执行人的下级岗位中进行选取";
                    break;
                // `AppAgent` and `System` both show the caption for `SpecifiedHuman`. When the
                // change handler runs, that caption maps back to `SpecifiedHuman`, so these two
                // types cannot be told apart from the caption.
                case ParticipantType.AppAgent:
                    this.comboParticipant1.Text = "指定处理人";
                    break;
                case ParticipantType.System:
                    this.comboParticipant1.Text = "指定处理人";
                    break;
            }
        }
        /// <summary>
        /// Runs for user changes and for any code change of the selected index while it is
        /// attached. `DlgActivityProp_Load` attaches it only after the initial type has been shown.
        /// </summary>
        private void comboParticipant1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is cleared only if the user says Yes. Answering No keeps the type and the
            // list: the box shows the step's type again, without running this handler.
            if (this._activityItemInfo.ParticipantList.Count > 0)
            {
                // Asks only when the step already has participants. With an empty list the new
                // type is applied without asking.
                if (MessageBox.Show("参与者类型已发生变化，列表中的内容将被删除，是否确定", "流程编辑器提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    // The handler is detached so that restoring the caption with `InitParticipant`
                    // does not run it again and ask the question a second time.
                    this.comboParticipant1.SelectedIndexChanged -= new System.EventHandler(this.comboParticipant1_SelectedIndexChanged);
                    this.InitParticipant();
                    this.comboParticipant1.SelectedIndexChanged += new System.EventHandler(this.comboParticipant1_SelectedIndexChanged);
                    return;
                }
                // The chosen people belong to the old type, so they are dropped, and the bound is
                // reset along with them.
                this._activityItemInfo.ParticipantList.Clear();
                this._activityItemInfo.ParticipantBoundItem = ParticipantBound.None;
                // After clearing, the grid shows the single empty placeholder row that
                // `ParticipantDataBind` adds for an empty list.
                this.ParticipantDataBind();
            }
            // The guard checks that the bound combo box, not the type combo box, has a selection.
            // When it does, the bound is reset to None and locked before the new type is read.
            if (this._activityItemInfo != null && this.comboParticipant.SelectedIndex > -1)
            {
                this.comboParticipant.SelectedIndex = 0;
                this._activityItemInfo.ParticipantBoundItem = ParticipantBound.None;
                this.comboParticipant.Enabled = false;
                // The new type is taken from the visible caption. A caption that matches no case
                // leaves `ParticipantItem` unchanged, though the bound has already been reset.
                switch (this.comboParticipant1.Text)
                {
                    case "指定处理人":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SpecifiedHuman;
                        break;
                    case "上一环节的呈送人":
                        this._activityItemInfo.ParticipantItem = ParticipantType.DelivererOfPreviousActivity;
                        break;
                    case "业务实例发起人":
                        this._activityItemInfo.ParticipantItem = ParticipantType.ProcessInitiator;
                        break;
                    case "指定岗位":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SpecifiedPost;
                        break;
                    case "发起人的直接上级主管":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SuperiorOfProcessInitiator;
                        break;
                    case "上一环节执行人的直接上级主管":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SuperiorOfPreviousPerformer;
                        break;
                    case "在所有机构中进行选取":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SomeOfAllDepartments;
                        break;
                    case "在指定的机构中进行选取":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SomeOfSpecifiedDepartments;
                        break;
                    // A bound can be applied only when choosing among specified posts, so this is
                    // the one type that unlocks the bound combo box.
                    case "在指定的岗位中进行选取":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SomeOfSpecifiedPosts;
                        this.comboParticipant.Enabled = true;
                        break;
                    case "在发起人的上级岗位中进行选取":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SomeOfProcessInitiatorsSuperiors;
                        break;
                    case "在发起人的同级岗位中进行选取":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SomeOfProcessInitiatorsCoordinates;
                        break;
                    case "在发起人的下级岗位中进行选取":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SomeOfProcessInitiatorsInferiors;
                        break;
                    case "在上一环节执行人的上级岗位中进行选取":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SomeOfPreviousPerformersSuperiors;
                        break;
                    case "在上一环节执行人的同级岗位中进行选取":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SomeOfPreviousPerformersCoordinates;
                        break;
                    case "在上一环节执行人的下级岗位中进行选取":
                        this._activityItemInfo.ParticipantItem = ParticipantType.SomeOfPreviousPerformersInferiors;
                        break;
                }
            }
        }
        /// <summary>
        /// 参与者的初始化方法
        /// </summary>
        private void ConstructGridView()
        {
            // Clearing first means a rebuild starts from no columns, so no column appears twice.
            this.ActivityDataGrid.Columns.Clear();
            DataGridViewTextBoxColumn txtCol = new DataGridViewTextBoxColumn();
            txtCol.HeaderText = "OID";
            txtCol.Name = "OID";
            txtCol.DisplayIndex = 0;
            txtCol.DataPropertyName = "OID";
            txtCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtCol.ReadOnly = true;
            // The text columns are inserted at the current end and the buttons before them, so the
            // grid order is Add, Delete, OID, department, name, the column indexes that
            // ActivityDataGrid_CellContentClick reads. The DisplayIndex values show OID,
            // department, name, Add, Delete.
            this.ActivityDataGrid.Columns.Insert(this.ActivityDataGrid.Columns.Count, txtCol);

            DataGridViewTextBoxColumn txtDet = new DataGridViewTextBoxColumn();
            txtDet.HeaderText = "机构名称";
            txtDet.Name = "DEPARTMENT";
            txtDet.DisplayIndex = 1;
            txtDet.DataPropertyName = "DEPARTMENT";
            txtDet.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtDet.ReadOnly = true;
            this.ActivityDataGrid.Columns.Insert(this.ActivityDataGrid.Columns.Count, txtDet);

            DataGridViewTextBoxColumn txtName = new DataGridViewTextBoxColumn();
            txtName.HeaderText = "名称";
            txtName.Name = "NAME";
            txtName.DisplayIndex = 2;
            txtName.DataPropertyName = "NAME";
            txtName.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtName.ReadOnly = true;
            this.ActivityDataGrid.Columns.Insert(this.ActivityDataGrid.Columns.Count, txtName);

            DataGridViewButtonColumn btnAdd = new DataGridViewButtonColumn();
            btnAdd.HeaderText = "";
            btnAdd.Text = "添加";
            btnAdd.Name = "ADD";
            // Every cell in this column shows the column's Text, "添加", instead of a bound value.
            // The delete column below works the same way with "删除".
            btnAdd.UseColumnTextForButtonValue = true;
            btnAdd.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            btnAdd.FlatStyle = FlatStyle.Standard;
            // The colour is set on the cell template, so the button cells pick it up.
            btnAdd.CellTemplate.Style.BackColor = Color.Honeydew;
            btnAdd.DisplayIndex = 3;
            this.ActivityDataGrid.Columns.Insert(0, btnAdd);

            DataGridViewButtonColumn btnDel = new DataGridViewButtonColumn();
            btnDel.HeaderText = "";
            btnDel.Text = "删除";
            btnDel.Name = "DEL";
            btnDel.UseColumnTextForButtonValue = true;
            btnDel.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            btnDel.FlatStyle = FlatStyle.Standard;
            btnDel.CellTemplate.Style.BackColor = Color.Honeydew;
            btnDel.DisplayIndex = 4;
            this.ActivityDataGrid.Columns.Insert(1, btnDel);

            // Add and delete clicks go through this handler. It tells the buttons apart by the
            // column index layout described above.
            this.ActivityDataGrid.CellContentClick += new DataGridViewCellEventHandler(ActivityDataGrid_CellContentClick);
            // The grid is filled right after its columns exist. The DataPropertyName values OID,
            // DEPARTMENT and NAME line up with the table columns built in `ParticipantDataBind`.
            this.ParticipantDataBind();
        }
        /// <summary>
        /// 参与者数据绑定
        /// </summary>
        private void ParticipantDataBind()
        {
            // A new table is built on every call, so each rebind shows exactly the current
            // `ParticipantList`.
            DataTable dt = new DataTable();
            dt.TableName = "PARAMS";

            // The OID column is Int64 to hold the participant OIDs, which are `long` values.
            DataColumn cOid = new DataColumn("OID", typeof(Int64));
            dt.Columns.Add(cOid);

            DataColumn cDepartment = new DataColumn("DEPARTMENT", typeof(string));
            dt.Columns.Add(cDepartment);

            DataColumn cName = new DataColumn("NAME", typeof(string));
            dt.Columns.Add(cName);

            foreach (ParticipantItem item in this._activityItemInfo.ParticipantList)
            {
                DataRow dr = dt.NewRow();
                dr["OID"] = item.Oid;
                dr["DEPARTMENT"] = item.DepartmentName;
                dr["NAME"] = item.Name;
                dt.Rows.Add(dr);
            }
            // With no participants, one empty row with OID 0 is added, so the grid always has at
            // least one row with clickable Add and Delete buttons.
            if (dt.Rows.Count == 0)
            {
                DataRow dr = dt.NewRow();
                dr["OID"] = 0;
                dr["DEPARTMENT"] = "";
                dr["NAME"] = "";
                dt.Rows.Add(dr);
            }
            // Assigning a new DataSource replaces the previous table. Rows are shown in list
            // order, and the grid columns are not sortable.
            this.ActivityDataGrid.DataSource = dt;
        }
        #endregion
    }
}
