/*
 * Builds the page's control tree by hand instead of from markup. It adds a head with a title and
 * stylesheet, then a form holding an SMS-reminder checkbox, an image submit button wired to
 * ParallelSubmit_Click, and a red label. A render delegate draws that form, placing its three
 * controls among fixed table markup and the acthtml string. The delegate finds the controls by
 * position, so it depends on the order in which they are added.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Web.UI.HtmlControls;

    /// <summary>
    /// 并行提交
    /// </summary>
    public partial class CurWork_SelectHandler_ParallelActs
    {
        /// <summary>
        /// The base setup runs first, then the tree is built, then request validation is switched
        /// on, so later reads of form, query or cookie values are checked.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            BuildControlTree();
            Request.ValidateInput();
        }

        // 页面布局
        private void BuildControlTree()
        {
            // Runs before any control is created or given text.
            InitializeCulture();
            Controls.Add(new LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));

            HtmlHead head = new HtmlHead("head");
            HtmlTitle title = new HtmlTitle();
            title.Text = "并行提交";
            head.Controls.Add(title);
            HtmlLink css = new HtmlLink();
            css.Href = "../../Css/Main.css";
            css.Attributes["type"] = "text/css";
            css.Attributes["rel"] = "stylesheet";
            head.Controls.Add(css);
            Controls.Add(head);

            Controls.Add(new LiteralControl("\r\n<body>\r\n    "));

            form1 = new HtmlForm();
            form1.ID = "form1";

            chkSendSMS = new CheckBox();
            // The skin is applied before ID and Text are set, so the explicit values below
            // override whatever the skin supplies.
            chkSendSMS.ApplyStyleSheetSkin(this);
            chkSendSMS.ID = "chkSendSMS";
            chkSendSMS.Text = "发送手机短信提醒";
            form1.Controls.Add(chkSendSMS);

            ParallelSubmit = new ImageButton();
            ParallelSubmit.ApplyStyleSheetSkin(this);
            ParallelSubmit.ID = "ParallelSubmit";
            ParallelSubmit.ImageUrl = "~/Images/CurWork/提交.gif";
            // Postback clicks reach ParallelSubmit_Click only because the button is created and
            // wired during every FrameworkInitialize.
            ParallelSubmit.Click += new ImageClickEventHandler(ParallelSubmit_Click);
            form1.Controls.Add(ParallelSubmit);

            TipInfo = new Label();
            TipInfo.ApplyStyleSheetSkin(this);
            TipInfo.ID = "TipInfo";
            TipInfo.ForeColor = Color.Red;
            form1.Controls.Add(TipInfo);

            // Only the form's output changes. The three controls stay its children, so postback
            // data and click events still reach them.
            form1.SetRenderMethodDelegate(new RenderMethod(RenderForm));
            Controls.Add(form1);

            Controls.Add(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        private void RenderForm(HtmlTextWriter writer, Control container)
        {
            // Controls[0], [1] and [2] are chkSendSMS, ParallelSubmit and TipInfo, in the order
            // they were added in BuildControlTree. Reordering those Add calls swaps their places
            // in the page.
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"TableRow\">\r\n                <td class=\"borderLinelight\" align=\"center\" valign=\"top\">\r\n                    ");
            // acthtml is written directly into the markup between the checkbox row and the button
            // row.
            writer.Write(acthtml);
            writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"TableRow\">\r\n                <td align=\"center\">\r\n                  ");
            container.Controls[1].RenderControl(writer);
            writer.Write("<br />\r\n                  ");
            container.Controls[2].RenderControl(writer);
            writer.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n    ");
        }
    }
