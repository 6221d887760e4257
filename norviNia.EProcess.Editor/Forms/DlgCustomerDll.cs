/*
 * Lets the user choose a custom handler file and then one of its class names, from a map of files
 * to classes that is fetched from the server once per process. On load, the map is fetched if it
 * is still null, and InitDropDownList fills the file list and restores any preset file and class.
 * Choosing a file fires cbDll_SelectedIndexChanged, which rebuilds the class list from the map.
 * When the dialog closes with OK, the choices are copied into the fields behind DllName and
 * DllType, which callers set before showing the dialog and read afterward.
 */
namespace norviNia.EProcess.Editor.Forms
{
    using norviNia.EProcess.Core;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Picks a handler file and a class within it. Setting DllName/DllType before showing
    /// preselects them; read them back after OK.
    /// </summary>
    public class DlgCustomerDll : Form
    {
        private Button butCancle;
        private Button butOK;
        private ComboBox cbDll;
        private ComboBox cbDllType;
        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Maps a file name to its class names. Being static, it is fetched once per process and
        /// shared by every instance.
        /// </summary>
        internal static Dictionary<string, List<string>> wfHandlers;

        public DlgCustomerDll()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs on user picks and also when InitDropDownList sets SelectedIndex in code. Errors go
        /// to a message box rather than up to the caller.
        /// </summary>
        private void cbDll_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing first keeps the previous file's classes from piling up in the list.
                this.cbDllType.Items.Clear();
                foreach (KeyValuePair<string, List<string>> pair in wfHandlers)
                {
                    // Files are matched by name. Only the first matching file's classes are
                    // listed, then the loop stops.
                    if (pair.Key == this.cbDll.Items[this.cbDll.SelectedIndex].ToString())
                    {
                        List<string> list = pair.Value;
                        using (List<string>.Enumerator enumerator = list.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                this.cbDllType.Items.Add(enumerator.Current);
                            }
                        }
                        break;
                    }
                }
                // Defaults to the first class, so OK returns a class whenever the chosen file has
                // any.
                if (this.cbDllType.Items.Count > 0)
                {
                    this.cbDllType.SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Runs however the form closes. butOK's DialogResult is OK, and it is also the
        /// AcceptButton, so pressing Enter counts as OK too.
        /// </summary>
        private void DlgCustomerDll_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Results are written only on OK. Cancel leaves whatever values were set before
            // showing.
            if (base.DialogResult == DialogResult.OK)
            {
                // With no file selected, both results come back empty.
                if (this.cbDll.SelectedIndex < 0)
                {
                    this.dllName = "";
                    this.dllType = "";
                }
                else
                {
                    // Example: if the chosen file has an empty class list, dllName gets the file
                    // name and dllType becomes "".
                    this.dllName = this.cbDll.Items[this.cbDll.SelectedIndex].ToString();
                    if (this.cbDllType.SelectedIndex >= 0)
                    {
                        this.dllType = this.cbDllType.Items[this.cbDllType.SelectedIndex].ToString();
                    }
                    else
                    {
                        this.dllType = "";
                    }
                }
            }
        }

        /// <summary>
        /// The fetch happens before the lists are filled, so InitDropDownList reads a map that is
        /// already set.
        /// </summary>
        private void DlgCustomerDll_Load(object sender, EventArgs e)
        {
            try
            {
                // A failed fetch stores an empty map. Later dialogs in this process then show
                // empty lists without asking the server again.
                if (wfHandlers == null)
                {
                    wfHandlers = ProcessItemInfo.IServer.GetAvailableCustomHandlers();
                }
            }
            catch (Exception exception)
            {
                wfHandlers = new Dictionary<string, List<string>>();
                MessageBox.Show(this, "无法获取自定义处理程序列表：\r\n" + exception.Message, "流程编辑器提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Also runs after a failed fetch, so both lists are cleared and left empty.
            this.InitDropDownList();
        }

        private void InitDropDownList()
        {
            try
            {
                this.cbDll.Items.Clear();
                this.cbDllType.Items.Clear();
                foreach (KeyValuePair<string, List<string>> pair in wfHandlers)
                {
                    this.cbDll.Items.Add(pair.Key);
                }
                // With no preset file, the first file is chosen. Through the change handler, its
                // first class is chosen as well.
                if (string.IsNullOrEmpty(this.dllName))
                {
                    if (this.cbDll.Items.Count > 0)
                    {
                        this.cbDll.SelectedIndex = 0;
                    }
                }
                else
                {
                    // Setting SelectedIndex raises cbDll_SelectedIndexChanged, which fills
                    // cbDllType, and the class loop below depends on that order. If the stored
                    // file name is absent, cbDllType stays empty and no class is restored.
                    for (int i = 0; i < this.cbDll.Items.Count; i++)
                    {
                        // Dictionary keys are unique, so at most one index matches even though the
                        // loop does not break.
                        if (this.cbDll.Items[i].ToString() == this.DllName)
                        {
                            this.cbDll.SelectedIndex = i;
                        }
                    }
                    // If the stored class is not found, the first class chosen by the change
                    // handler stays selected.
                    for (int j = 0; j < this.cbDllType.Items.Count; j++)
                    {
                        if (this.cbDllType.Items[j].ToString() == this.dllType)
                        {
                            this.cbDllType.SelectedIndex = j;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// The layout is built here, and it also wires the Load and FormClosing handlers and the OK
        /// and Cancel results. Both combo boxes use DropDownList style, so users can only pick
        /// listed names and cannot type new ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbDllType = new System.Windows.Forms.ComboBox();
			this.cbDll = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancle = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// groupBox1
			this.groupBox1.Controls.Add(this.cbDllType);
			this.groupBox1.Controls.Add(this.cbDll);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(6, 2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(365, 72);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// cbDllType
			this.cbDllType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDllType.FormattingEnabled = true;
			this.cbDllType.Location = new System.Drawing.Point(71, 38);
			this.cbDllType.Name = "cbDllType";
			this.cbDllType.Size = new System.Drawing.Size(276, 20);
			this.cbDllType.TabIndex = 3;
			// cbDll
			this.cbDll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDll.FormattingEnabled = true;
			this.cbDll.Location = new System.Drawing.Point(71, 15);
			this.cbDll.Name = "cbDll";
			this.cbDll.Size = new System.Drawing.Size(276, 20);
			this.cbDll.TabIndex = 2;
			this.cbDll.SelectedIndexChanged += new System.EventHandler(this.cbDll_SelectedIndexChanged);
			// label2
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(21, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "类名称：";
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "文件名称：";
			// butOK
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(97, 80);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "确定";
			this.butOK.UseVisualStyleBackColor = true;
			// butCancle
			this.butCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancle.Location = new System.Drawing.Point(190, 80);
			this.butCancle.Name = "butCancle";
			this.butCancle.Size = new System.Drawing.Size(75, 23);
			this.butCancle.TabIndex = 2;
			this.butCancle.Text = "取消";
			this.butCancle.UseVisualStyleBackColor = true;
			// DlgCustomerDll
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butCancle;
			this.ClientSize = new System.Drawing.Size(383, 121);
			this.Controls.Add(this.butCancle);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DlgCustomerDll";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "自定义处理程序";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.DlgCustomerDll_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgCustomerDll_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

        }

		/// <summary>
		/// Setting this after Load does not change the lists. It is only read when the lists are
		/// filled on load and written on an OK close.
		/// </summary>
		public string DllName
		{
			get
			{
				return this.dllName;
			}
			set
			{
				this.dllName = value;
			}
		}

		public string DllType
		{
			get
			{
				return this.dllType;
			}
			set
			{
				this.dllType = value;
			}
		}

		/// <summary>
		/// Releases the components container if it was created, then lets the base form dispose its
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These start empty, so a dialog shown without presets selects the first file and class,
        /// and a cancel returns empty strings.
        /// </summary>
        private string dllName = "";
        private string dllType = "";
    }
}
