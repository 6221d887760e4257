/*
 * Builds the opinion dialog and returns the typed opinion to the window that opened it. On first
 * load it reads "action" and "type" from the query string to choose the title and the custdisplay
 * and savedisplay values, colors the buttons from the skin cookie, and fills a dropdown with the
 * session user's custom opinions. The OK postback reads custdisplay back from ViewState and writes
 * a script that sets top.returnValue and closes the top window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Core.DTO;
using norviNia.Web.Common;
using norviNia.Web.Business;

public partial class CurWork_opinion : BasePage
{
    protected string pageTitle = "";
    protected string custdisplay = "";
    protected string savedisplay = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Both query parameters must be present and numeric. Otherwise the conversion throws.
            int action_int = Convert.ToInt32(Request.QueryString["action"].ToString()); //1、发送；2、办理；3、拟稿 5退回
            if (action_int == 5)
            {
                this.pageTitle = "退回意见";
            }
            else
            {
                this.pageTitle = "办理意见";
            }
            int type = Convert.ToInt32(Request.QueryString["type"].ToString()); //1、群组办理；2、普通办理；3、加签办理
            // Both values start hidden, and each rule below only clears one of them. For example,
            // type 2 with action 2 gives custdisplay "" and savedisplay "none".
            this.custdisplay = "none";
            this.savedisplay = "none";
            if (type == 1)
            {
                this.custdisplay = "";
                this.savedisplay = "";
            }
            if (action_int == 2)
            {
                this.custdisplay = "";
            }
            if (type == 3)
            {
                this.custdisplay = "";
            }
            // Page fields are rebuilt on every request, so btnOK_Click reads custdisplay from
            // here.
            ViewState["custdisplay"] = this.custdisplay;

			if (CommonHelper.GetCookieValue("skin") == "2")
			{
				btnOK.ForeColor = System.Drawing.Color.White;
				btnCancel.ForeColor = System.Drawing.Color.White;
			}
			else
			{
				btnOK.ForeColor = System.Drawing.Color.Black;
				btnCancel.ForeColor = System.Drawing.Color.Black;
			}

            //加载常用意见
            DataTable customOpinion = CustomOpinionView.GetCustomOpinion(Convert.ToInt32(HttpContext.Current.Session["userid"]));
            ddlCustomOpinion.Items.Clear();
            // The placeholder has an empty value, which keeps it apart from real items.
            ddlCustomOpinion.Items.Add(new ListItem("请选择常用语", ""));
            if (customOpinion.Rows.Count > 0)
            {
                // The first row's ITEM_VALUE, minus its first character, becomes the default
                // opinion text.
                this.hdtxtSubOpinion.Value = customOpinion.Rows[0]["ITEM_VALUE"].ToString().Substring(1);
                for (int i = 0; i < customOpinion.Rows.Count; i++)
                {
                    ddlCustomOpinion.Items.Add(new ListItem(customOpinion.Rows[i]["OPINION_CONTENT"].ToString(), customOpinion.Rows[i]["ITEM_VALUE"].ToString()));
                }
            }
            if (this.txtOpinion.Text == "")
            {
                this.txtOpinion.Text = this.hdtxtSubOpinion.Value;
            }
        }
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        // An empty opinion only shows an alert and leaves returnValue unset.
        if (this.txtOpinion.Text == "")
        {
            CommonHelper.WriteScript(this.Page, "<script>alert('请填写意见内容!');</script>");
            return;
        }
        this.custdisplay = Convert.ToString(ViewState["custdisplay"]);
        // savedef is 0 only when custdisplay is "none". Both text values are encoded to fit inside
        // the single-quoted script literals.
        CommonHelper.WriteScript(this.Page, "<script>var obj={opinion:'" + HttpUtility.JavaScriptStringEncode(this.txtOpinion.Text) + "',operator:escape('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(HttpContext.Current.Session["userName"])) + "')," + (this.custdisplay == "none" ? "savedef:0" : "savedef:1") + "};top.returnValue=obj;top.close();</script>");
    }
}
