/*
 * Shows a Word or WPS document read-only in a print preview, hosted in an Office framer ActiveX
 * control. The caller sets FileName and PrintParam before showing the form. Load blocks the
 * control's file commands, opens the file, tells WPS from Word and reads the host's major version.
 * It then applies page setup from PrintParam, protects the document for reading only and enters
 * print preview. On closing, the form leaves preview by the same route it entered, which depends
 * on the host and its version, and then closes the document.
 */
using System;
using System.Windows.Forms;

using Microsoft.Office.Interop.Word;

namespace norviNia.EForm.Designer.Forms
{
    public class FormPrintView : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts the document; every open, preview and close goes through this control.
        /// </summary>
        private AxOfficeFramer.AxFramerControl eoac;
        private string fileName;
        /// <summary>
        /// Colon-separated page setup: paper-size code, orientation, then top, bottom, left and
        /// right margins in centimetres, then width and height for paper-size code 41. A field of
        /// 'null' leaves that setting unchanged.
        /// </summary>
        private string printParam;
        /// <summary>
        /// Major version of the host application, parsed in Load. It stays 0 when it was not read,
        /// and FormClosing uses that to skip leaving preview.
        /// </summary>
        private int officeMainVer;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintView));
            this.eoac = new AxOfficeFramer.AxFramerControl();
            ((System.ComponentModel.ISupportInitialize)(this.eoac)).BeginInit();
            this.SuspendLayout();
            // 
            // eoac
            // 
            this.eoac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eoac.Enabled = true;
            this.eoac.Location = new System.Drawing.Point(0, 0);
            this.eoac.Name = "eoac";
            this.eoac.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("eoac.OcxState")));
            this.eoac.Size = new System.Drawing.Size(927, 628);
            this.eoac.TabIndex = 0;
            // 
            // FormPrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(927, 628);
            this.Controls.Add(this.eoac);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrintView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "表单打印预览窗口";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrintView_FormClosing);
            this.Load += new System.EventHandler(this.FormPrintView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.eoac)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public FormPrintView()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        private void FormPrintView_Load(object sender, EventArgs e)
        {
            // Without FileName there is nothing to show, so the form closes before it touches the
            // control.
            if (fileName == null)
            { Close();
                return;
            }

            #region  Office/wps 不启用客户端所有菜单、右键菜单
            // Turns off New, Open, Close, Save, Save As and Properties in the hosted application
            // and sets the message shown when one is attempted.
            eoac.set_EnableFileCommand(OfficeFramer.dsoFileCommandType.dsoFileNew, false);
            eoac.set_EnableFileCommand(OfficeFramer.dsoFileCommandType.dsoFileOpen, false);
            eoac.set_EnableFileCommand(OfficeFramer.dsoFileCommandType.dsoFileClose, false);
            eoac.set_EnableFileCommand(OfficeFramer.dsoFileCommandType.dsoFileSave, false);
            eoac.set_EnableFileCommand(OfficeFramer.dsoFileCommandType.dsoFileSaveAs, false);
            eoac.set_EnableFileCommand(OfficeFramer.dsoFileCommandType.dsoFileProperties, false);
            eoac.NoNewMsg = "操作被禁止。";
            eoac.NoOpenMsg = "操作被禁止。";
            eoac.NoSaveMsg = "操作被禁止。";
            eoac.NoSaveAsMsg = "操作被禁止。";


            eoac.DisableAllFileMenus = true;
            #endregion

            try
            {
                // Any failure while opening the file is swallowed by the outer catch, which leaves
                // the form empty.
                eoac.Open(fileName, false, "Word.Document", null, null);
                eoac.Titlebar = false;
                eoac.Menubar = false;
                eoac.Toolbars = false;
                // 文档类型处理     
                if (eoac.DocumentType == OfficeFramer.dsoDocumentType.dsoDocTypeWord)
                {
                    try
                    {
                        // WPS and Word expose different object models, so the active document is
                        // cast to the matching type before page setup.
                        if (eoac.IsWPSObject)
                        {
                            WPS.Document doc = (WPS.Document)eoac.ActiveDocument;
                            string s = doc.Application.Version;
                            // A version such as '12.0' gives 12, while text without a leading
                            // number leaves officeMainVer at 0.
                            if (s != null) { int.TryParse(s.Split('.')[0], out officeMainVer); }
                            initwps(doc);
                        }
                        else
                        {
                            Microsoft.Office.Interop.Word.Document doc = (Microsoft.Office.Interop.Word.Document)eoac.ActiveDocument;
                            string s = doc.Application.Version;
                            if (s != null) { int.TryParse(s.Split('.')[0], out officeMainVer); }
                            initmsword(doc);
                            
                        }
                    }
                    catch (Exception er)
                    {
                        // Errors from either setup path land here: the user is told, the document
                        // is closed, and a second failure while closing is ignored.
                        MessageBox.Show("无法预览：" + er.Message, "表单设计器提示");
                        try
                        {
                            eoac.Close();
                        }
                        catch
                        { }
                       
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 初始化word文档
        /// </summary>
        /// <param name="doc"></param>
        private void initmsword(Microsoft.Office.Interop.Word.Document doc)
        {
            // A null PrintParam throws here, outside the catch below. Inside it, a parse error or
            // too few fields stops the remaining settings at that point but keeps those already
            // applied.
            string[] parm = printParam.Split(':');
            try
            {
                #region 配置打印参数
                // With '9:1:2.5:2:3:3', the paper size is set from code 9, the page turns
                // landscape, and the margins become 2.5, 2, 3 and 3 cm converted to points. With
                // code 41, fields 6 and 7 give the page width and height as whole centimetres, and
                // the margin fields are not applied.
                if (parm[0] != "null")
                {
                    doc.PageSetup.PaperSize = (WdPaperSize)Convert.ToInt32(parm[0]);
                    if (parm[0] == "41")
                    {
                        doc.PageSetup.PageWidth = doc.Application.CentimetersToPoints(Convert.ToInt32(parm[6]));
                        doc.PageSetup.PageHeight = doc.Application.CentimetersToPoints(Convert.ToInt32(parm[7]));
                    }
                }
                if (parm[1] != "null")
                {
                    // Orientation values other than '1' and '0' leave the document's setting
                    // unchanged.
                    if (parm[1] == "1")
                    {
                        doc.PageSetup.Orientation = WdOrientation.wdOrientLandscape;
                    }
                    else if (parm[1] == "0")
                    {
                        doc.PageSetup.Orientation = WdOrientation.wdOrientPortrait;
                    }

                }
                if (parm[2] != "null" && parm[0] != "41")
                {
                    doc.PageSetup.TopMargin = doc.Application.CentimetersToPoints(float.Parse(parm[2]));
                }
                if (parm[3] != "null" && parm[0] != "41")
                {
                    doc.PageSetup.BottomMargin = doc.Application.CentimetersToPoints(float.Parse(parm[3]));
                }
                if (parm[4] != "null" && parm[0] != "41")
                {
                    doc.PageSetup.LeftMargin = doc.Application.CentimetersToPoints(float.Parse(parm[4]));
                }
                if (parm[5] != "null" && parm[0] != "41")
                {
                    doc.PageSetup.RightMargin = doc.Application.CentimetersToPoints(float.Parse(parm[5]));
                } 
                #endregion
            }
            catch { }
            object password;
            object readOnlyRecommended = Type.Missing;
            object objProtect = Type.Missing;
            object usePwdForWriting = Type.Missing;
            password = "DOCUMENT_PROTECT_PASSWORD";
            // Protection comes after page setup, so the settings above are made while the document
            // can still be changed.
            doc.Protect(WdProtectionType.wdAllowOnlyReading, ref readOnlyRecommended,
                    ref password, ref objProtect, ref usePwdForWriting);

            // Above major version 11, Word's own PrintPreview is used; otherwise the framer
            // control's is used. FormClosing mirrors this choice when leaving preview.
            if (officeMainVer > 11)
            {
                doc.PrintPreview();
            }
            else
            {
                eoac.PrintPreview();
            }
        }

        /// <summary>
        /// 初始化WPS文档
        /// </summary>
        /// <param name="doc"></param>
        private void initwps(WPS.Document doc)
        {
            // Uses the same field layout and rules as initmsword, with the WPS enums.
            string[] parm = printParam.Split(':');
            try
            {
                #region 配置打印参数

                if (parm[0] != "null")
                {
                    doc.PageSetup.PaperSize = (WPS.WpsPaperSize)Convert.ToInt32(parm[0]);
                    if (parm[0] == "41")
                    {
                        doc.PageSetup.PageWidth = doc.Application.CentimetersToPoints(Convert.ToInt32(parm[6]));
                        doc.PageSetup.PageHeight = doc.Application.CentimetersToPoints(Convert.ToInt32(parm[7]));
                    }
                }
                if (parm[1] != "null")
                {
                    if (parm[1] == "1")
                    {
                        doc.PageSetup.Orientation = WPS.WpsOrientation.wpsOrientLandscape;
                    }
                    else if (parm[1] == "0")
                    {
                        doc.PageSetup.Orientation = WPS.WpsOrientation.wpsOrientPortrait;
                    }

                }
                if (parm[2] != "null" && parm[0] != "41")
                {
                    doc.PageSetup.TopMargin = doc.Application.CentimetersToPoints(float.Parse(parm[2]));
                }
                if (parm[3] != "null" && parm[0] != "41")
                {
                    doc.PageSetup.BottomMargin = doc.Application.CentimetersToPoints(float.Parse(parm[3]));
                }
                if (parm[4] != "null" && parm[0] != "41")
                {
                    doc.PageSetup.LeftMargin = doc.Application.CentimetersToPoints(float.Parse(parm[4]));
                }
                if (parm[5] != "null" && parm[0] != "41")
                {
                    doc.PageSetup.RightMargin = doc.Application.CentimetersToPoints(float.Parse(parm[5]));
                } 
                #endregion
            }
            catch { }
                object password;
                object readOnlyRecommended = Type.Missing;
                object objProtect = Type.Missing;
                object usePwdForWriting = Type.Missing;
                password = "DOCUMENT_PROTECT_PASSWORD";
                doc.Protect(WPS.WpsProtectionType.wpsAllowOnlyReading, ref readOnlyRecommended,
                    ref password, ref objProtect, ref usePwdForWriting);

                // WPS always previews through the framer control, whatever its version.
                eoac.PrintPreview();
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FileName
        {
            // Write-only; it must be set before the form is shown, because Load closes the form
            // when it is null.
            set { fileName = value; }
        }

        /// <summary>
        /// 打印参数
        /// </summary>
        public string PrintParam
        {
            // Write-only; it is read when page setup runs during Load.
            set { printParam = value; }
        }

        private void FormPrintView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Preview is left by the route used to enter it: through the control for WPS and
                // for Word up to version 11, and through the document itself above 11.
                if (officeMainVer > 0)
                {
                    if (eoac.IsWPSObject)
                    {
                        eoac.PrintPreviewExit();
                    }
                    else if (officeMainVer > 11)
                    {
                        Document doc = (Document)eoac.ActiveDocument;
                        doc.ClosePrintPreview();
                    }
                    else
                    {
                        eoac.PrintPreviewExit();
                    }
                }
            }
            catch { }
             try
            {
                // The document is closed even if leaving preview failed, because each step has its
                // own catch.
                eoac.Close();
            }
            catch { }
        }
    }
}
