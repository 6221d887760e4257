/*
 * Declares the control fields of a dialog form: four tab pages holding pen style, width and color
 * pickers, a color and font choice, a route type, name, start, end and ID text boxes, a filter
 * grid, a checked list with a context menu, and item list boxes. It also keeps an ActivityItem
 * reference. Its Dispose override frees the designer's components container only during explicit
 * disposal, then always defers to the base Form.
 */
using System.Windows.Forms;
using norviNia.EProcess.Common;

namespace norviNia.EProcess.Core.Forms
{
    public partial class DlgNavProp : Form
    {
        /// <summary>
        /// Container for designer-created components that need disposal; it can be null when none
        /// were registered, which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button butOK;
        private Button butCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private GroupBox groupBox1;
        private norviNia.EProcess.Framework.Controls.DashStyleComboBox dashDdlPenStyle;
        private NumericUpDown numPenWidth;
        private norviNia.EProcess.Framework.Controls.WebColorComboBox clDdlPenColor;
        private Label label3;
        private Label label2;
        private Label label1;
        private Label label7;
        private TabPage tabPage2;
        private Label label4;
        private norviNia.EProcess.Framework.Controls.WebColorComboBox ddlColor;
        private Button btnFont;
        private Label lbFont;
        private Label label5;
        private Label label6;
        private GroupBox groupBox2;
        private ComboBox cbRouteType;
        private Label label9;
        private TextBox tbName;
        private TextBox tbEnd;
        private Label label8;
        private Label label10;
        private TextBox tbStart;
        private Label label11;
        private TextBox tbID;
        private Label label12;
        private System.Windows.Forms.DataGridView dgFilter;
        private System.Windows.Forms.ComboBox cbFormatFlag;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckedListBox cbCancelList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem PastCancelMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboItem;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ListBox ItemIDlist;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ListBox ItemList;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button butAdd;
        /// <summary>
        /// Activity item held by the dialog; it is not part of the components container, so Dispose
        /// leaves it alone.
        /// </summary>
        private norviNia.EProcess.Core.WfActivityModel.ActivityItem _activityItemInfo;

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, meaning an explicit
            // Dispose call; on the finalizer path (false) they may already be collected and must
            // not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both cases so the base Form can release its window handle and its own
            // resources.
            base.Dispose(disposing);
        }
    }
}
