/*
 * Runs a one-department picker. OID and ShortName in the query string preload the list box. Submit
 * writes a script that hands "text$value" back as window.returnValue and closes the window. Cancel
 * empties the list. AddItemInfo clears the list before adding, so this code keeps at most one
 * entry there.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;

public partial class SelectOptions_SelectSingleDep : System.Web.UI.Page
{
    /// <summary>
    /// Clearing first replaces any earlier pick, so the list never holds two departments from this
    /// method.
    /// </summary>
    private void AddItemInfo(string ItemText, string ItemValue)
    {
        this.LBox_Selected.Items.Clear();
        this.LBox_Selected.Items.Add(new ListItem(ItemText, ItemValue));
    }

    /// <summary>
    /// 获得选择的部门数据
    /// </summary>
    /// <returns></returns>
    private string GetSelectValue()
    {
        string strResult = null;
        // For example, text Sales and value 12 give "Sales$12"; Items[0] throws if the list is
        // empty, so callers check Count first.
        strResult = this.LBox_Selected.Items[0].Text.ToString() + "$" + this.LBox_Selected.Items[0].Value.ToString();
        return strResult;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Preloading only on the first request keeps later postbacks from adding back a department
        // that cancel removed.
        if ( !IsPostBack )
        {
           // Both parameters must be present; either one alone is ignored and the list starts
           // empty.
           if (Request.QueryString["OID"] != null && Request.QueryString["ShortName"] != null)
           {
              this.Lab_Tip.Visible = false;
              this.AddItemInfo( Request.QueryString[ "ShortName" ].ToString(), Request.QueryString[ "OID" ].ToString() );
           }
             
        }
    }
    //--------------------------------------------------
    // 处理：提交选择部门
    //--------------------------------------------------
    protected void Btn_Submit_Click(object sender, EventArgs e)
    {
        if (this.LBox_Selected.Items.Count > 0)
        {
            string strResult = this.GetSelectValue();
            string str = "";
            if (strResult != null)
            {
                // JavaScriptStringEncode escapes quotes and backslashes so the department text
                // cannot end the single-quoted script literal early.
                str = string.Format(
                    "<SCRIPT language=\"JavaScript\">  window.returnValue='{0}';  window.close(); </SCRIPT>",
                    HttpUtility.JavaScriptStringEncode(strResult));
            }
            else
            {
                str = string.Format(
                    "<SCRIPT language=\"JavaScript\">  window.returnValue='{0}';  window.close(); </SCRIPT>",
                    "$");
            }
            Response.Write(str);
            // Returning here skips the tip below, which appears only when nothing is selected.
            return;
        }
        this.Lab_Tip.Text = "请您选择部门！";
        this.Lab_Tip.Visible = true;
    }
    //--------------------------------------------------
    // 处理：取消部门选择
    //--------------------------------------------------
    protected void Btn_Cancle_Click(object sender, EventArgs e)
    {
        if (this.LBox_Selected.Items.Count > 0)
        {
            this.LBox_Selected.Items.RemoveAt(0);
        }
    }
}
