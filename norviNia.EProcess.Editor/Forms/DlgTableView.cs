/*
 * Shows caller-supplied HTML in a dialog whose web browser fills the form; HtmlData must be set
 * before the form loads, since only the load handler passes it on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace norviNia.EProcess.Editor.Forms
{
    public partial class DlgTableView : Form
    {
        private string htmlData;
        public DlgTableView()
        {
            InitializeComponent();
        }

        public string HtmlData
        {
            get { return htmlData; }
            set { htmlData = value; }
        }

        private void DlgTableView_Load(object sender, EventArgs e)
        {
            // A null value leaves the browser blank, and changes made after Load are never shown.
            if (htmlData != null)
            {
                TableBrower.DocumentText = htmlData;
            }
        }
    }
}
