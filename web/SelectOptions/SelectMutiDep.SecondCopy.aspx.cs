/*
 * Keeps a growing list of picked items in a ListBox by storing its rows in a session DataTable
 * under "LBoxValue". A first-load request carrying OID and ShortName adds one item, and the cancel
 * button drops the stored table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class SelectOptions_SelectMutiDep : BasePage
{
    /// <summary>
    /// 往ListBox里添加数据
    /// </summary>
    /// <param name="ItemText">显示的文本</param>
    /// <param name="ItemValue">显示的Value</param>
    private void AddItemInfo( string ItemText, string ItemValue )
    {
        //如果Session的值为NUll
        if (Session[ "LBoxValue" ] == null)
        {
            // The first item goes straight into the list, and the table's two columns match the
            // fields the later rebind uses.
            LBox_Selected.Items.Add(new ListItem(ItemText, ItemValue));
            DataTable dt = new DataTable();
            dt.Columns.Add("ItemText");
            dt.Columns.Add("ItemValue");
            Object[] ov = {  ItemText, ItemValue };

            dt.Rows.Add(ov);
            Session[ "LBoxValue" ] = dt;
        }
        else
        {
            DataTable dt = ( DataTable )Session[ "LBoxValue" ];
            Object[] ov = {  ItemText, ItemValue };

            dt.Rows.Add(ov);
            // Clearing and rebinding from the table shows every stored row, including earlier
            // ones; duplicates are not checked.
            LBox_Selected.Items.Clear();
            LBox_Selected.DataSource = dt;
            LBox_Selected.DataTextField = "ItemText";
            LBox_Selected.DataValueField = "ItemValue";
            LBox_Selected.DataBind();
            
            Session["LBoxValue"] = dt;
        }
    }

    /// <summary>
    /// 获取LBox选中的数据
    /// </summary>
    private string GetSelectValue()
    {       
        string SelectData = null;
        // Only the first item is read, and an empty list throws; value "12" with text "Sales"
        // gives "12$Sales".
        SelectData = LBox_Selected.Items[0].Value.ToString() + "$" + LBox_Selected.Items[0].Text.ToString();           
        return SelectData;
    }

    protected void Page_Load( object sender, EventArgs e )
    {
        //加载的时候判断IsPostBack和从查询页面提交的数据
        if (!IsPostBack && Request.QueryString[ "OID" ] != null && Request.QueryString[ "ShortName" ] != null)
        {
            Lab_Tip.Visible = false;//加载数据时把标签隐藏掉
            AddItemInfo(Request.QueryString[ "ShortName" ].ToString(), Request.QueryString[ "OID" ].ToString());
        }
    }

    /// <summary>
    /// 取消Session的值
    /// </summary>
    protected void BtnCancleSession_Click(object sender, EventArgs e)
    {
        // The next add starts a new table; the ListBox itself is not cleared here.
        Session.Remove("LBoxValue");
    }
}
