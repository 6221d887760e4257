/*
 * Shows a modal message dialog with a bold title line, a message label, an optional icon and a row
 * of buttons built from flag values, and returns the result of the button that closed it. Every
 * Popup and PopupTopMost overload fills in None for the parts it omits and ends in one of two full
 * overloads. Each full overload creates a form, stores the buttons, icon and default result in its
 * fields, calls InitMembers to size the window and create the buttons, and then blocks in
 * ShowDialog. Each button's Click handler parses its own name back into a MessageFormResult,
 * writes it to the shared result field and closes the form, and the full overload then returns
 * that field. A copy button puts the message text on the clipboard, and a Load handler pins
 * topmost forms above other windows.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace norviNia.Utility.Windows
{
    /// <summary>
    /// MessageForm 的摘要说明。
    /// 
    /// 本 MessageBox 窗口主要可以设定按钮构成（显示哪些按钮），默认返回值，窗口标题，显示的信息文本，以及要显示
    /// 的图标等。窗口以 Modal 模式显示，PopupTopMost 方法以置顶方式显示窗口。
    /// </summary>
	public class MessageForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Designer controls: panel1 is docked to the top and holds the bold title label and the
        /// copy button on its right edge.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Button btnCopy;
        /// <summary>
        /// The message label starts at the same point as pic, so InitMembers shifts it right
        /// whenever an icon is shown.
        /// </summary>
        private System.Windows.Forms.Label lbMsg;
        /// <summary>
        /// Holds the four icon images that InitMembers picks from by index.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox pic;
        /// <summary>
        /// Owns imageList1, so Dispose releases the images through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region 汉化名
        /// <summary>
        /// Keys must equal the MessageFormButtons names exactly, since captions are looked up by
        /// item.ToString().
        /// </summary>
        private Hashtable cnnames = new Hashtable();
        #endregion

        /// <summary>
        /// Private, so instances are only created by the static Popup and PopupTopMost methods,
        /// which then set the fields and call InitMembers.
        /// </summary>
        private MessageForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			//cnnames
            cnnames.Add("Yes", "是");
            // Hashtable.Add throws on a duplicate key, so each enum name may be added only once.
            cnnames.Add("Allyes", "全 是");
            cnnames.Add("No", "否");
            cnnames.Add("Allno", "全 否");
            cnnames.Add("Ok", "确 定");
            cnnames.Add("Cancel", "取 消");
            cnnames.Add("Abort", "中 止");
            cnnames.Add("Ignore", "忽 略");
            cnnames.Add("Retry", "重 试");

            //事件挂接
            this.Load += new EventHandler(MessageForm_Load);			
		}

        /// <summary>
        /// TopMost alone is also enforced through SetWindowPos without moving or resizing the
        /// window. Failures are ignored and the dialog still shows.
        /// </summary>
        private void MessageForm_Load(object sender,EventArgs e)
        {
            // Any exception from the native call or from reading Handle is swallowed, so loading
            // the form cannot fail here.
            try
            {
                if (this.TopMost)
                {
                    // HWND_TOPMOST with zero coordinates and both NOSIZE and NOMOVE only changes
                    // the z-order; the Boolean return value is not checked.
                    SetWindowPos(this.Handle, (IntPtr)HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
                }
            }
            catch
            {
            }
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is false on the finalizer path, and then only the base class runs, without
			// touching the managed component container.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCopy = new System.Windows.Forms.Button();
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbMsg = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pic = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCopy);
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5, 3, 10, 3);
            this.panel1.Size = new System.Drawing.Size(418, 27);
            this.panel1.TabIndex = 0;
            // 
            // btnCopy
            // 
            this.btnCopy.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCopy.Location = new System.Drawing.Point(352, 3);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(56, 21);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.Text = "拷 贝";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.Location = new System.Drawing.Point(7, 10);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(40, 12);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Title";
            this.lbTitle.UseMnemonic = false;
            // 
            // lbMsg
            // 
            this.lbMsg.AutoSize = true;
            this.lbMsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbMsg.Location = new System.Drawing.Point(8, 27);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(49, 14);
            this.lbMsg.TabIndex = 1;
            this.lbMsg.Text = "Message";
            this.lbMsg.UseMnemonic = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            // 
            // pic
            // 
            this.pic.Location = new System.Drawing.Point(8, 27);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(32, 32);
            this.pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic.TabIndex = 2;
            this.pic.TabStop = false;
            // 
            // MessageForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(418, 186);
            this.Controls.Add(this.lbMsg);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提示";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region 导入 SetWindowPos 函数
        /// <summary>
        /// Win32 values for SetWindowPos: topmost insert-after handle, keep size, keep position.
        /// </summary>
        private const int HWND_TOPMOST = -1;
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;

        /// <summary>
        /// Binds to the native user32 function of the same name; only MessageForm_Load calls it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos(
         IntPtr hWnd,           // window handle   
         IntPtr hPos,           // placement-order handle   
         int x,            // horizontal position   
         int y,            // vertical position   
         int cx,           // width   
         int cy,           // height   
         uint nflags        // window-positioning flags   
     );
        #endregion


        /// <summary>
        /// _result starts as the caller's default. It is returned unchanged when the dialog is
        /// closed without pressing a button.
        /// </summary>
        private MessageFormResult _result;
        /// <summary>
        /// A bitwise OR of MessageFormButtons flags; None means no button row is built.
        /// </summary>
        private MessageFormButtons _buttons;
        /// <summary>
        /// Selects one image from imageList1 and decides whether the message label is shifted
        /// right.
        /// </summary>
        private MessageFormIcon _icon;


        #region 重载 Popup 方法
        // 10-0方法重载
        /// <summary>
        /// 显示 MessageBox
        /// </summary>
        /// <param name="owner"></param>父窗口
        /// <param name="caption"></param>窗口标题
        /// <param name="title"></param>标题文本
        /// <param name="msg"></param>消息内容
        /// <returns></returns>用户选择按钮
        public static MessageFormResult Popup(IWin32Window owner, string caption,string title, string msg)
        {
            // Owner overloads pass None for buttons, icon and default result; with no buttons the
            // dialog can only be closed by its close box, so the caller gets None back.
            return MessageForm.Popup(owner, caption, title, msg, MessageFormButtons.None,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult Popup(IWin32Window owner, string caption,string title, string msg, MessageFormButtons buttons)
        {
            return MessageForm.Popup(owner, caption, title, msg, buttons,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult Popup(IWin32Window owner, string caption, string title, string msg, MessageFormButtons buttons,MessageFormResult defaultResult)
        {
            return MessageForm.Popup(owner, caption, title, msg, buttons,MessageFormIcon.None,defaultResult);
        }
        public static MessageFormResult Popup(IWin32Window owner, string caption, string title, string msg, MessageFormButtons buttons, MessageFormIcon icon)
        {
            return MessageForm.Popup(owner, caption, title, msg, buttons,icon,MessageFormResult.None);
        }
        /// <summary>
        /// Every Popup overload ends here. ShowDialog blocks until the form closes, and then the
        /// chosen result is returned.
        /// </summary>
        public static MessageFormResult Popup(IWin32Window owner, string caption, string title, string msg, MessageFormButtons buttons, MessageFormIcon icon,MessageFormResult defaultResult)
        {
            // A new form is built on every call, so no state carries over from one dialog to the
            // next.
            MessageForm form = new MessageForm();
            form._buttons = buttons;
            form._icon = icon;
            // Set before ShowDialog so a close without a button click still returns a defined
            // value.
            form._result = defaultResult;
            // Must follow the three field assignments, because InitMembers reads _icon and
            // _buttons to lay out the icon and the buttons.
            form.InitMembers(caption, title, msg);
            form.ShowDialog(owner);
            // Read after ShowDialog returns, when button_Click has stored the pressed button or
            // the default is left in place.
            return form._result;
        }

        // 9-0方法重载
        public static MessageFormResult Popup(string caption, string title, string msg)
        {
            // These overloads have no owner parameter and pass null as the owner.
            return MessageForm.Popup(null, caption, title, msg, MessageFormButtons.None,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult Popup(string caption, string title, string msg, MessageFormButtons buttons)
        {
            return MessageForm.Popup(null, caption, title, msg, buttons,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult Popup(string caption, string title, string msg, MessageFormButtons buttons, MessageFormResult defaultResult)
        {
            return MessageForm.Popup(null, caption, title, msg, buttons,MessageFormIcon.None,defaultResult);
        }
        public static MessageFormResult Popup(string caption, string title, string msg, MessageFormButtons buttons, MessageFormIcon icon)
        {
            return MessageForm.Popup(null, caption, title, msg, buttons,icon,MessageFormResult.None);
        }
        public static MessageFormResult Popup(string caption, string title, string msg, MessageFormButtons buttons, MessageFormIcon icon, MessageFormResult defaultResult)
        {
            return MessageForm.Popup(null, caption, title, msg, buttons,icon,defaultResult);
        }

        // 8-0方法重载
        public static MessageFormResult Popup(string title, string msg)
        {
            // A null caption leaves the designer caption "提示", because InitMembers only replaces
            // Text when caption is not null.
            return MessageForm.Popup(null, null, title, msg, MessageFormButtons.None,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult Popup(string title, string msg, MessageFormButtons buttons)
        {
            return MessageForm.Popup(null, null, title, msg, buttons,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult Popup(string title, string msg, MessageFormButtons buttons, MessageFormResult defaultResult)
        {
            return MessageForm.Popup(null, null, title, msg, buttons,MessageFormIcon.None,defaultResult);
        }
        public static MessageFormResult Popup(string title, string msg, MessageFormButtons buttons, MessageFormIcon icon)
        {
            return MessageForm.Popup(null, null, title, msg, buttons,icon,MessageFormResult.None);
        }
        public static MessageFormResult Popup(string title, string msg, MessageFormButtons buttons, MessageFormIcon icon, MessageFormResult defaultResult)
        {
            return MessageForm.Popup(null, null, title, msg, buttons,icon,defaultResult);
        }

        // 7-0方法重载
        public static MessageFormResult Popup(string msg)
        {
            // A null title becomes an empty title label, so only the message shows beneath the
            // header panel.
            return MessageForm.Popup(null, null, null, msg, MessageFormButtons.None,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult Popup(string msg, MessageFormButtons buttons)
        {
            return MessageForm.Popup(null, null, null, msg, buttons,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult Popup(string msg, MessageFormButtons buttons, MessageFormResult defaultResult)
        {
            return MessageForm.Popup(null, null, null, msg, buttons,MessageFormIcon.None,defaultResult);
        }
        public static MessageFormResult Popup(string msg, MessageFormButtons buttons, MessageFormIcon icon)
        {
            return MessageForm.Popup(null, null, null, msg, buttons,icon,MessageFormResult.None);
        }
        public static MessageFormResult Popup(string msg, MessageFormButtons buttons, MessageFormIcon icon, MessageFormResult defaultResult)
        {
            return MessageForm.Popup(null, null, null, msg, buttons,icon,defaultResult);
        }
        #endregion

        #region 重载 PopupTopMost 方法
        // 10-0方法重载
        /// <summary>
        /// 显示 MessageBox
        /// </summary>
        /// <param name="owner"></param>父窗口
        /// <param name="caption"></param>窗口标题
        /// <param name="title"></param>标题文本
        /// <param name="msg"></param>消息内容
        /// <returns></returns>用户选择按钮
        public static MessageFormResult PopupTopMost(IWin32Window owner, string caption,string title, string msg)
        {
            // Shorter PopupTopMost overloads fill in None for the icon and the default result in
            // the same way as the Popup chain.
            return MessageForm.PopupTopMost(null, caption, title, msg, MessageFormButtons.None,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(IWin32Window owner, string caption,string title, string msg, MessageFormButtons buttons)
        {
            return MessageForm.PopupTopMost(null, caption, title, msg, buttons,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(IWin32Window owner, string caption, string title, string msg, MessageFormButtons buttons,MessageFormResult defaultResult)
        {
            return MessageForm.PopupTopMost(null, caption, title, msg, buttons,MessageFormIcon.None,defaultResult);
        }
        public static MessageFormResult PopupTopMost(IWin32Window owner, string caption, string title, string msg, MessageFormButtons buttons, MessageFormIcon icon)
        {
            return MessageForm.PopupTopMost(null, caption, title, msg, buttons,icon,MessageFormResult.None);
        }
        /// <summary>
        /// Every PopupTopMost overload ends here. TopMost is set before ShowDialog so the Load
        /// handler sees it.
        /// </summary>
        public static MessageFormResult PopupTopMost(IWin32Window owner, string caption, string title, string msg, MessageFormButtons buttons, MessageFormIcon icon,MessageFormResult defaultResult)
        {
            MessageForm form = new MessageForm();
            // Set before InitMembers and ShowDialog so that the form is already topmost when Load
            // fires and calls SetWindowPos.
            form.TopMost = true;
            form._buttons = buttons;
            form._icon = icon;
            form._result = defaultResult;
            form.InitMembers(caption, title, msg);
            // Blocks here exactly as in Popup; the result field is read after the dialog closes.
            form.ShowDialog(owner);
            return form._result;
        }

        // 9-0方法重载
        public static MessageFormResult PopupTopMost(string caption, string title, string msg)
        {
            // The same argument shapes as the Popup chain without owner, but ending in the topmost
            // full overload.
            return MessageForm.PopupTopMost(null, caption, title, msg, MessageFormButtons.None,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(string caption, string title, string msg, MessageFormButtons buttons)
        {
            return MessageForm.PopupTopMost(null, caption, title, msg, buttons,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(string caption, string title, string msg, MessageFormButtons buttons, MessageFormResult defaultResult)
        {
            return MessageForm.PopupTopMost(null, caption, title, msg, buttons,MessageFormIcon.None,defaultResult);
        }
        public static MessageFormResult PopupTopMost(string caption, string title, string msg, MessageFormButtons buttons, MessageFormIcon icon)
        {
            return MessageForm.PopupTopMost(null, caption, title, msg, buttons,icon,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(string caption, string title, string msg, MessageFormButtons buttons, MessageFormIcon icon, MessageFormResult defaultResult)
        {
            return MessageForm.PopupTopMost(null, caption, title, msg, buttons,icon,defaultResult);
        }

        // 8-0方法重载
        public static MessageFormResult PopupTopMost(string title, string msg)
        {
            return MessageForm.PopupTopMost(null, null, title, msg, MessageFormButtons.None,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(string title, string msg, MessageFormButtons buttons)
        {
            return MessageForm.PopupTopMost(null, null, title, msg, buttons,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(string title, string msg, MessageFormButtons buttons, MessageFormResult defaultResult)
        {
            return MessageForm.PopupTopMost(null, null, title, msg, buttons,MessageFormIcon.None,defaultResult);
        }
        public static MessageFormResult PopupTopMost(string title, string msg, MessageFormButtons buttons, MessageFormIcon icon)
        {
            return MessageForm.PopupTopMost(null, null, title, msg, buttons,icon,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(string title, string msg, MessageFormButtons buttons, MessageFormIcon icon, MessageFormResult defaultResult)
        {
            return MessageForm.PopupTopMost(null, null, title, msg, buttons,icon,defaultResult);
        }

        // 7-0方法重载
        public static MessageFormResult PopupTopMost(string msg)
        {
            return MessageForm.PopupTopMost(null, null, null, msg, MessageFormButtons.None,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(string msg, MessageFormButtons buttons)
        {
            return MessageForm.PopupTopMost(null, null, null, msg, buttons,MessageFormIcon.None,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(string msg, MessageFormButtons buttons, MessageFormResult defaultResult)
        {
            return MessageForm.PopupTopMost(null, null, null, msg, buttons,MessageFormIcon.None,defaultResult);
        }
        public static MessageFormResult PopupTopMost(string msg, MessageFormButtons buttons, MessageFormIcon icon)
        {
            return MessageForm.PopupTopMost(null, null, null, msg, buttons,icon,MessageFormResult.None);
        }
        public static MessageFormResult PopupTopMost(string msg, MessageFormButtons buttons, MessageFormIcon icon, MessageFormResult defaultResult)
        {
            return MessageForm.PopupTopMost(null, null, null, msg, buttons,icon,defaultResult);
        }
        #endregion

        /// <summary>
        /// The label height is read before the text is set, while the autosized designer text is
        /// one line. That height is then multiplied by the line count.
        /// </summary>
        private void InitMembers(string caption, string title, string msg)
        {
            //临时计算一下
            int lbMsgNormalHeight = this.lbMsg.Height;

            //caption
            if (caption != null)
            {
                // Only the window caption is changed here; the bold title inside the panel is set
                // separately from title.
                this.Text = caption;
            }
            //title
            title = title == null ? "" : title;
            // Null becomes an empty string so that IndexOf in the line-counting loop never sees a
            // null reference.
            msg = msg == null ? "" : msg;
            this.lbTitle.Text = title;
            //pic
            this.lbMsg.Text = msg;
            // Image list positions 0–3 hold Information, Error, Warning and Question. The mapping
            // is by these explicit comparisons, so the image order in resources must stay the
            // same.
            if (_icon == MessageFormIcon.Information)
            {
                // Any icon value other than these four leaves pic.Image empty, and the label shift
                // below still checks only for None.
                this.pic.Image = this.imageList1.Images[0];
            }
            else if (_icon == MessageFormIcon.Error)
            {
                this.pic.Image = this.imageList1.Images[1];
            }
            else if (_icon == MessageFormIcon.Warning)
            {
                this.pic.Image = this.imageList1.Images[2];
            }
            else if (_icon == MessageFormIcon.Question)
            {
                this.pic.Image = this.imageList1.Images[3];
            }
            // A 32 px wide picture moves the label 34 px to the right.
            if (_icon != MessageFormIcon.None)
            {
                // The message label moves right by the icon width plus a 2 px gap.
                this.lbMsg.Left += this.pic.Width + 2;
            }
                
            //多行处理
            int i = 1;
            string temp;
            // Counts lines as the number of "\n" characters plus one, advancing past each one. For
            // "a\nb\n": the first pass finds \n at 1, i becomes 2 and temp becomes "b\n"; the
            // second finds \n at the last position and stops, so i is 2.
            for (temp = msg; temp.IndexOf("\n") >= 0; temp = temp.Substring(temp.IndexOf("\n") + 1))
            {
                // A newline that is the last character opens no new visible line, so it is not
                // counted.
                if (temp.IndexOf("\n") + 1 >= temp.Length)
                {
                    break;
                }
                i++;
            }
            //按钮区域高度
            int btnBlockHeight = 25;
            // Space kept between the label and the window edges, and between adjacent buttons.
            int padding = 10;
                
            int oldWidth;

            //放大 lbMsg 并调整窗口大小
            oldWidth = this.lbMsg.Width;
            // AutoSize is turned off so the Width and Height set below stick. The width comes from
            // the autosized message text.
            this.lbMsg.AutoSize = false;
            // Fixes the width measured while AutoSize was on, before the branch below may widen
            // the window or stretch the label.
            this.lbMsg.Width = oldWidth;
            // Three lines of message give three times the one-line height. Long lines are not
            // wrapped, so they affect only the width.
            this.lbMsg.Height = lbMsgNormalHeight * i;
            // Text wider than the window widens the window. Otherwise the label stretches to fill
            // it, minus padding on both sides and the icon. Example: 418 - 20 = 398 with no icon.
            if (this.lbMsg.Right > this.ClientSize.Width)
            {
                // The window grows so that the label's right edge keeps a 10 px margin.
                this.ClientSize = new Size(this.lbMsg.Right + padding, this.ClientSize.Height);
            }
            else
            {
                if (this._icon == MessageFormIcon.None)
                {
                    this.lbMsg.Width = this.ClientSize.Width - padding * 2;
                }
                else
                {
                    // With a 32 px picture: 418 - 20 - 32 - 2 = 364.
                    this.lbMsg.Width = this.ClientSize.Width - padding * 2 - this.pic.Width - 2;
                }
            }
            // With no buttons, only the close box ends the dialog, and _result stays at the
            // default. The method returns before any button layout.
            if (_buttons == MessageFormButtons.None)
            {
                // With the designer client height of 186 and the label top at 27, the label is
                // stretched to 186 - 27 - 10 = 149 unless it is already taller.
                if (this.lbMsg.Bottom > this.ClientSize.Height)
                {
                    this.ClientSize = new Size(this.ClientSize.Width, this.lbMsg.Bottom + padding);
                }
                else
                {
                    this.lbMsg.Height = this.ClientSize.Height - lbMsg.Top - padding;
                }
                // No button is created in this case, so button_Click is never reached and only the
                // default result can be returned.
                return;
            }
            // btnBlockHeight + padding * 2 = 45 px is kept free at the bottom for the button row.
            if (this.lbMsg.Bottom > this.ClientSize.Height - ((btnBlockHeight + padding * 2)))
            {
                // Grows the window so that 45 px stay free below the label for the button row.
                this.ClientSize = new Size(this.ClientSize.Width, this.lbMsg.Bottom + (btnBlockHeight + padding * 2));
            }
            else
            {
                // Example: 186 - 45 - 27 = 114 px of label height when the text fits.
                this.lbMsg.Height = this.ClientSize.Height - ((btnBlockHeight + padding * 2)) - lbMsg.Top;
            }
            // Paired with ResumeLayout at the end, so adding several buttons triggers a single
            // layout pass.
            this.SuspendLayout();

            //计算按钮摆放方位
            Button btn = null;
            ArrayList btns = new ArrayList();
            // All declared values are listed, including None, which the loop below skips.
            MessageFormButtons[] btnLst = (MessageFormButtons[])System.Enum.GetValues(typeof(MessageFormButtons));
            // Enum.GetValues returns values in ascending order, so buttons always appear as Yes,
            // Allyes, No, Allno, Ok, Cancel, Retry, Ignore, Abort, however the flags were
            // combined. item == (_buttons & item) tests whether that flag is set.
            foreach (MessageFormButtons item in btnLst)
            {
                // item == (_buttons & item) holds only when that bit is set in _buttons; None is
                // excluded explicitly because x & 0 == 0 would always match.
                if (item != MessageFormButtons.None && item == (_buttons & item))
                {
                    btn = new Button();
                    btn.Height = btnBlockHeight;
                    // The "btn" prefix plus the enum name is what button_Click strips off and
                    // parses back into a result.
                    btn.Name = "btn" + item.ToString();
                    // Captions come from cnnames by enum name, so a name without an entry gets a
                    // null caption.
                    btn.Text = (string)cnnames[item.ToString()];
                    // All generated buttons share one handler, which tells them apart only by
                    // Name.
                    btn.Click += new EventHandler(button_Click);
                    // If _buttons holds only bits that match no named flag, this list stays empty.
                    btns.Add(btn);
                }
            }
            // Every button is placed as if it had the first button's width. lbMsgNormalHeight is
            // reused here to hold the button height.
            oldWidth = ((Button)btns[0]).Width;
            // The row is centered horizontally and placed 10 px above the bottom edge. Example
            // with two buttons 75 px wide in a 418 px window: X = (418 - (150 + 10)) / 2 = 129,
            // and Y = height - 25 - 10.
            lbMsgNormalHeight = ((Button)btns[0]).Height;
            //摆放
            Point pBtn = new Point((this.ClientSize.Width - (oldWidth * btns.Count + (btns.Count - 1) * padding)) / 2, this.ClientSize.Height - lbMsgNormalHeight - padding);
            foreach (Button item in btns)
            {
                // Each button takes the current point before X moves on by one button width plus
                // 10 px.
                item.Location = pBtn;
                this.Controls.Add(item);
                pBtn.X += item.Width + padding;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Copies the label text, which is the message after null was turned into an empty string.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Clipboard errors are ignored, so copying never breaks the dialog.
                Clipboard.SetDataObject(this.lbMsg.Text);
            }
            catch
            {
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Only the generated buttons use this handler, so sender is always a Button whose name
            // begins with "btn".
            Button btn = (Button)sender;
            // Substring(3) removes the "btn" prefix given to each button name. This only works
            // because every MessageFormButtons name also exists in MessageFormResult; otherwise
            // Enum.Parse throws.
            this._result = (MessageFormResult)System.Enum.Parse(typeof(MessageFormResult), btn.Name.Substring(3));
            // Closing the modal form makes ShowDialog return in the full overload, which then
            // reads _result.
            this.Close();
        }

	}


    #region 自定义 MessageBox 枚举
    /// <summary>
    /// Values are the default enum order starting at 0; None is what the full overloads return when
    /// no default and no button are given.
    /// </summary>
    public enum MessageFormResult
    {
        /// <summary>
        /// These names must match MessageFormButtons for the parse in button_Click.
        /// </summary>
        None,Yes, Allyes, No, Allno, Ok, Cancel, Retry, Ignore,Abort
    }
    /// <summary>
    /// None is 0 and the flags start at 1 &lt;&lt; 1, so bit 0 is unused. Combine values with |.
    /// </summary>
    [Flags]
    public enum MessageFormButtons
    {
        /// <summary>
        /// Zero, so it combines with no other flag and means no button row.
        /// </summary>
        None,
        /// <summary>
        /// One bit per button from 2 up to 512; each set bit in the combination yields one button.
        /// </summary>
        Yes = 1 << 1, Allyes = 1 << 2, No = 1 << 3, Allno = 1 << 4, Ok = 1 << 5, Cancel = 1 << 6, Retry = 1 << 7, Ignore = 1 << 8,Abort = 1 << 9
    }
    public enum MessageFormIcon
    {
        /// <summary>
        /// Information through Question map to image indexes 0–3 in InitMembers; None shows no
        /// picture and leaves the label unshifted.
        /// </summary>
        None, Information, Error, Warning, Question
    }
    #endregion
}
