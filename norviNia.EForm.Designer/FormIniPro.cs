/*
 * Shows a small always-on-top dialog that initialises a list of forms one after another on a
 * background thread. Each form is listed as name【version】 with a check box, and a progress bar
 * tracks the run. The caller sets FormList before the form loads. Load builds the list and starts
 * a proclass worker, which handles the entries in order and passes its Alarm and OnClose events
 * back to the UI thread with Invoke. Each Alarm advances the bar and checks the matching item, and
 * OnClose reports either success or the first error, then closes the dialog.
 */
using System;
using System.Windows.Forms;
using norviNia.EForm.Designer.ControlAttribute;

namespace norviNia.EForm.Designer
{
    public partial class FormIniPro : Form
    {
        /// <summary>
        /// Each entry is split on ':' into name, id and version, and entries with fewer than three
        /// parts are skipped both here and by the worker.
        /// </summary>
        System.Collections.ArrayList formList; //格式为 formname:cid:ver
        //操作线程
        private System.Threading.Thread NewThr;//声明一个线程
        public string _loginOid;//当前操作人

        public FormIniPro()
        {
            InitializeComponent();

        }

        private void FormIniPro_Load(object sender, EventArgs e)
        {
            // With nothing to process, the dialog closes at once and no thread is started.
            if (formList == null || formList.Count == 0)
            {
                Close();
                return;
            }
            foreach (string f in formList)
            {
               string[] fm = f.Split(':');
               if (fm.Length >= 3)
               {
                   checkedListBox1.Items.Add(string.Format("{0}【{1}】",fm[0],fm[2]));
               }
            }
            // Maximum counts every entry, so any entry skipped for having fewer than three parts
            // never steps the bar.
            progressBar1.Maximum = formList.Count;
            proclass pc = new proclass(formList,this);
            pc.Alarm += new aEventHandler(pa_Alarm);
            pc.OnClose += new bEventHandler(pa_OnClose);
            // The handlers are attached before the thread starts, so every event raised by run
            // reaches this form.
            NewThr = new System.Threading.Thread(new System.Threading.ThreadStart(pc.run));
            NewThr.Start();         
        }


        private void pa_OnClose(string err)
        {
            if (string.IsNullOrEmpty(err))
            {
                MessageBox.Show("表单初始化已完成。", "表单设计器提示信息",
                                              MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(err+"\r\n初始化操作将中止。", "表单设计器",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            Close();
        }

        private void pa_Alarm(object sender, AlarmEventArgs e)
        {

            progressBar1.PerformStep();
            string t = string.Format("{0}【{1}】", e.FormName, e.FormVer);
            // The text is built the same way as in Load; FindString returns the first item that
            // begins with it, or -1, in which case only the bar advances.
            int index = checkedListBox1.FindString(t);
            if (index >= 0)
            {
                checkedListBox1.SelectedIndex = index;
                checkedListBox1.SetItemChecked(index, true);
            }
        }

        /// <summary>
        /// Write-only, and it must be set before the form is shown, because Load reads it.
        /// </summary>
        public System.Collections.ArrayList FormList
        {
            set
            {
                formList = value;
            }
        }

        private void FormIniPro_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        #region 事件
        private class proclass
        {
            private System.Collections.ArrayList formList; //格式为 formname:cid:ver
            private FormIniPro _ui;
            public event aEventHandler Alarm;
            public event bEventHandler OnClose;

            public proclass(System.Collections.ArrayList intformList, FormIniPro ui)
            {
                formList = intformList;
                _ui = ui;
            }
            /// <summary>
            /// For an entry 'A:12:1' this calls IniFormByOid("12") and then raises Alarm with A and
            /// 1 even if that call failed, so a failing form is still checked. An error ends the
            /// loop and becomes the OnClose message. err is overwritten on each step, so it is null
            /// after a run with no failure.
            /// </summary>
            public void run()
            {
                string err = null;
                foreach (string f in formList)
                {
                    string[] fm = f.Split(':');
                    if (fm.Length >= 3)
                    {
                        err = IniFormByOid(fm[1]);                                      
                        // Invoke blocks this thread until the UI handler returns, which keeps the
                        // progress display in step with the work.
                        if (Alarm != null)
                            _ui.Invoke(Alarm, new object[] { this,  new AlarmEventArgs(fm[0], fm[2]) });
                        if (!string.IsNullOrEmpty(err))
                        {
                            err = string.Format("表单 {0}【{1}】 初始化失败：\r\n{2}", fm[0], fm[2], err);
                            break;
                        }
                    }
                }
                //收尾操作
                if (OnClose != null)
                    _ui.Invoke(OnClose, new object[] { err});
            }

            /// <summary>
            /// Fetches the initial data for the numeric id and sends it to the server. Any
            /// exception, including one from Convert.ToInt64 on a non-numeric id, comes back as its
            /// message, and null means success.
            /// </summary>
            private string IniFormByOid(string oid)
            {
                string s = null;
                try
                {
                    GetInitialForm gif = new GetInitialForm();
                    s = gif.GetInitialFormData(Convert.ToInt64(oid));
                    MainForm.IServer.IniFormByOid(oid, s);
                }
                catch (Exception er)
                {
                    return er.Message;
                }
                return null;
            }
        }

        private class AlarmEventArgs : EventArgs
        {
            private string formname;
            private string formver;

            public AlarmEventArgs(string name, string ver)
            {
                formname = name;
                formver = ver;
            }

            public string FormName
            {
                get { return formname; }
            }

            public string FormVer
            {
                get { return formver; }
            }

        }

        public delegate void bEventHandler(string err);
        #endregion
    }
}
