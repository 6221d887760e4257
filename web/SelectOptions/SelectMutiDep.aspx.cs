/*
 * Builds up a list of chosen items that lasts across requests by keeping a DataTable in Session
 * under "LBoxValue". On first load, an OID and ShortName in the query string are added as one more
 * item. The cancel button drops the stored table so the next selection starts empty.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

/// <summary>
/// 说明：选多个选项能添加的项
/// </summary>
public partial class SelectOptions_SelectMutiDep : BasePage
{
    /// <summary>
    /// 增加项目
    /// </summary>
    /// <param name="ItemText"></param>
    /// <param name="ItemValue"></param>
    private void AddItemInfo(string ItemText, string ItemValue)
    {
        // The first item creates the session table with ItemText and ItemValue columns and adds
        // the item straight to the list.
        if (Session["LBoxValue"] == null)
        {
                LBox_Selected.Items.Add(new ListItem(ItemText, ItemValue));

                DataTable dt = new DataTable();
                dt.Columns.Add("ItemText");
                dt.Columns.Add("ItemValue");
                object[] Obj = { ItemText, ItemValue };
                dt.Rows.Add(Obj);

                Session["LBoxValue"] = dt;
        }
        else
        {
                // Later items are appended to the stored table, and the list is rebound from it so
                // it shows every stored entry. Adding the same item twice gives two rows.
                DataTable LBoxdt = (DataTable)Session["LBoxValue"];
                object[] NewObj = { ItemText, ItemValue };
                LBoxdt.Rows.Add(NewObj);

                LBox_Selected.Items.Clear();
                LBox_Selected.DataSource = LBoxdt;
                LBox_Selected.DataTextField = "ItemText";
                LBox_Selected.DataValueField = "ItemValue";
                LBox_Selected.DataBind();

                Session["LBoxValue"] = LBoxdt;
        }
    }
    
    /// <summary>
    /// 得到选中的用户的值
    /// </summary>
    /// <returns></returns>
    private string GetSelectValue()
    {
        string RetValue = null;
        // Needs at least one item in the list. Joins value and text of the first item, e.g. OID 12
        // and ShortName Sales give "12$Sales".
        RetValue = LBox_Selected.Items[0].Value.ToString() + "$" + LBox_Selected.Items[0].Text.ToString();

        return RetValue;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["OID"] != null && Request.QueryString["ShortName"] != null)
            {
                Lab_Tip.Visible = false;
                AddItemInfo(Request.QueryString["ShortName"].ToString(),Request.QueryString["OID"].ToString());
            }
        }
    }

    protected void BtnCancleSession_Click(object sender, EventArgs e)
    {
        Session.Remove("LBoxValue");
    }
}
