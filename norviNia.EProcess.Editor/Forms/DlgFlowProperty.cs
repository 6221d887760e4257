/*
 * Declares part of a Windows Forms dialog whose fields hold the controls of several tab pages, a
 * ProcessDefinition, a time-limit setting and two boolean flags, along with a Dispose override
 * that releases the component container. No control field has an initializer here, so each one
 * stays null until it is assigned. Dispose follows the standard Windows Forms order: it releases
 * the owned components first and then calls the base form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;

using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core;
using norviNia.EProcess.Editor.Properties;

namespace norviNia.EProcess.Editor.Forms
{
    public partial class DlgFlowProp : Form
    {
        //Designer variables  
        private Button butOK;
        private Button butCancel;
        private TabControl tabFlow;
        private TabPage flowPage;
        private Label label4;
        private TabPage certPage;
        private TabPage printPage;
        private TabPage formPage;
        private TabPage varPage;
        private TextBox tbVersion;
        private TextBox tbAuthor;
        private Label label3;
        private Label label5;
        private Label label6;
        private Label label7;
        private NumericUpDown numWidth;
        private NumericUpDown numHeight;
        private TextBox tbRevisionTime;
        private TextBox tbReleaseTime;
        private TextBox tbCreateTime;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private TextBox tbRevisionUser;
        private TextBox tbReleaseUser;
        private TextBox tbCreateUser;
        private GroupBox groupBox1;
        private ComboBox cbbPaperSize;
        private Label label14;
        private TextBox tbArchive;
        private Button butArchives;
        private Label label15;
        private Label label12;
        private CheckBox ckFormPrint;
        private CheckedListBox ckFlowEntities;
        private DataGridView dgCertificate;
        private RadioButton rbCertificateType;
        private RadioButton rbCertificate;
        private DataGridView dgForm;
        private DataGridView dgVariable;
        private TabPage msgPage;
        private GroupBox groupBox3;
        private ListBox listBoxFlowMsg;
        private Button butClearFlowMsg;
        private Button butDelFlowMsg;
        private Button butAddFlowMsg;
        private GroupBox groupBox2;
        private ListBox listBoxMsg;
        private Button butClearMsg;
        private Button butDelMsg;
        private Button butAddMsg;
        private Button butNFUser;
        private ComboBox comboFUser;
        private Button butDeyNFUser;
        private ComboBox comboDeyFUser;
        private Label label13;
        private Label label17;
        private TabPage tabSubBiz;
        private GroupBox groupBox4;
        private CheckedListBox listBoxBiz;
        private TabPage tabPage1;
        private DataGridView dgResultMode;
        private ComboBox cbResultMode;
        private Label label21;
        private ComboBox cbNumRation;
        private ComboBox cbVariant;
        private ComboBox cbRelation;
        private TextBox tbValue;
        private Button butFlowResultAdd;
        private GroupBox groupBox5;
        private TextBox txtLimit;
        private Button butDll;
        private GroupBox groupBox6;
        private Button butLimit;
        private CheckBox ckFinishAfter;
        private CheckBox ckFinBefore;
        private CheckBox ckAfter;
        private CheckBox ckBefore;
        private TabPage tabPage2;
        private GroupBox groupBox7;
        private Label label23;
        private TextBox txtDllType;
        private TextBox txtDll;
        private Label label22;
        private CheckedListBox cbBizTable;
        private Button butBizTableDown;
        private Button butBizTableUp;
        private Button butBizTableClear;
        private Button butBizTableDel;
        private Button butBizTableAdd;
        private Label label18;
        private Label label16;
        private norviNia.EProcess.Framework.Controls.WebColorComboBox comboxBackground;
        /// <summary>
        /// This is a core process-model object with no initializer, so it is null until assigned,
        /// and code that reads it must allow for that.
        /// </summary>
        private ProcessDefinition workFlowProp;
        private Button butClearDll;
        /// <summary>
        /// Dispose releases the contents of this container only when the form is disposed
        /// explicitly. The field has no initializer and can be null, which is why Dispose tests it
        /// first.
        /// </summary>
        private IContainer components;
        private Button butAddForm;
        /// <summary>
        /// Bool fields already default to false, so this initializer only spells out the starting
        /// state.
        /// </summary>
        private bool _isRelease = false;
        private Label label2;
        private Label label1;
        private ComboBox cboxZycd;
        private Label label19;
        private TabPage tabAttach;
        private Button butAttachSetWrite;
        private Button butAttachSetRead;
        private Button butAttachClear;
        private Button butAttachDel;
        private Button butAttachDown;
        private Button butAttachUp;
        private ListBox lbAttachList;
        private TextBox tbAttachFile;
        private Label label20;
        private TextBox tbAttachName;
        private CheckBox cbAttachRead;
        private Label label24;
        private Button butSelFile;
        private Label label25;
        private Button butAutoAdd;
        private CheckBox chkShowInternalFlowImagePage;
        private CheckBox chkShowInternalAttachPage;
        /// <summary>
        /// This field is reference-typed and has no initializer, so it holds null until something
        /// assigns it.
        /// </summary>
        private TimeLimitSettingClass procDateLimitSetting;
        private ComboBox ddlSendEMAILMode;
        private Label label27;
        private ComboBox ddlSendSMSMode;
        private Label label26;
        private Label label28;
        private TextBox txtSubjectFormat;
        private Button btnAppendFmt;
        private ContextMenuStrip contextMenuStrip1;
        private CheckBox chkConsiderWorkTimeSettings;
        private CheckBox chkConsiderWorkDaySettings;
        /// <summary>
        /// It starts explicitly false, like _isRelease.
        /// </summary>
        private bool isClearAllActionDll = false; 
        #region GenCode

        /// <summary>
        /// This is the usual dispose pattern. The disposing argument is true when the call comes
        /// through Dispose() and false when it comes from the finalizer, where other managed
        /// objects may already be collected. Managed components are therefore released only on the
        /// first path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both tests matter. Without the disposing test, finalization would touch managed
            // objects that may already be gone. Without the null test, a form whose container was
            // never created would throw a NullReferenceException here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs on both paths, so the base Form still cleans up its own window handle and
            // child controls even when it is called from the finalizer.
            base.Dispose(disposing);
        }

        #endregion      
    }

}
