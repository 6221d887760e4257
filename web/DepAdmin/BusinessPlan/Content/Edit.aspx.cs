/*
 * Edit page for one business record. On first load it reads the record by OID and fills the text
 * boxes, the catalog label with its hidden catalog OID, the version drop-down and the state radio
 * list. On Update it writes the controls back onto a freshly loaded record and saves it. The
 * version list holds only definitions whose name matches the business name without regard to case
 * and whose state is 正常. returnUrl arrives as a query parameter, and both buttons use it to go
 * back to the list.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

/// <summary>
/// 业务目录编辑
/// </summary>
public partial class BusinessPlan_Content_Edit : BasePage
{
    /// <summary>
    /// Read from the query string on every request, including post backs, so Update saves against
    /// the same record.
    /// </summary>
    protected long OID;
    protected string CodeName;
    protected string returnUrl;
    protected void Page_Load(object sender, EventArgs e)
    {
        OID = System.Convert.ToInt64(GetParaValue("OID"));
        CodeName = GetParaValue("BusinessCode") + GetParaValue("BusinessName");
        returnUrl = GetParaValue("returnUrl");
        // Reset to Main.aspx unless IsLocalUrl accepts it; an empty value passes the check and is
        // kept as it is.
        if (!IsLocalUrl(returnUrl))
        {
            returnUrl = "Main.aspx";
        }
        if (!IsPostBack)
        {
            // The radio items must exist before DispEntityData selects the saved state among them.
            InitRadList();
            DispEntityData();
        }
    }
    /// <summary>
    /// 初始化实体等于页面上控件数据
    /// </summary>
    private void DispEntityData()
    {
        BusinessBll BusinessBll = new BusinessBll();
        norviNia.EConsole.Entity.BusinessData BOModel = BusinessBll.GetModel(OID);

        if (BOModel != null)
        {
            txtCode.Text = BOModel.Code.ToString();
            txtName.Text = BOModel.Name.ToString();
            // Versions are loaded by the record's name before SetDropSelByValue picks the stored
            // definition OID from them.
            InitDropDownTreeVersion(BOModel.Name);
            txtMemo.Text = BOModel.Memo.ToString();
            txtCatalog.Text = GetCatalogName(BOModel.Catalogoid.Value);
            hidCatalog.Value = BOModel.Catalogoid.ToString();

            SetDropSelByValue(drpVersion, BOModel.Definitionoid.ToString());
            SetRadioListByValue(rabState, BOModel.State.ToString());
        }

    }
    /// <summary>
    /// 按当前业务名称查询版本，并绑定到下拉列表中
    /// </summary>
    /// <param name="name"></param>
    private void InitDropDownTreeVersion(string name)
    {
        //正常(已编写但未发布且启用实施顾问模式的业务才有被置为正常的可能)
        int result = System.Convert.ToInt16(BusinessDefinition.正常);
        BusinessDefinitionBll OBLL = new BusinessDefinitionBll();
        // Single quotes in the name are doubled so it stays inside the SQL literal, and both sides
        // are lowercased for the comparison.
        DataSet ds = OBLL.GetList("lower(name)=lower('" + (name == null ? null : name.Replace("'", "''")) + "') and state =" + result);
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        if (dv.Count > 0)
        {
            // The placeholder with value -1 is added only when matching versions exist, so with no
            // match the list stays empty.
            drpVersion.Items.Add(new ListItem("请选择版本", "-1"));
            foreach (DataRowView drv in dv)
            {
                drpVersion.Items.Add(new ListItem(drv["Version"].ToString(), drv["OID"].ToString()));
            }
        }
    }
    /// <summary>
    /// 初始化业务状态单选按钮列表
    /// </summary>
    private void InitRadList()
    {
        string[] strState = System.Enum.GetNames(typeof(BusinessState));
        foreach (string typeName in strState)
        {
            // The text is the enum member name and the value is its numeric value, so a member
            // equal to 2 yields "2", which SetRadioListByValue later matches against State.
            rabState.Items.Add(new ListItem(typeName, System.Convert.ToInt16(System.Enum.Parse(typeof(BusinessState), typeName)).ToString()));
        }
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        BusinessBll BusinessBll = new BusinessBll();
        //接受页面控件值
        BusinessData BusinessData = BusinessBll.GetModel(OID);
        BusinessData.Name = txtName.Text.Trim();
        BusinessData.Code = txtCode.Text.Trim();
        BusinessData.Catalogoid = Convert.ToInt64(hidCatalog.Value);
        // An empty list has SelectedIndex -1, which leaves Definitionoid as loaded; choosing the
        // -1 placeholder clears it to null.
        if (drpVersion.SelectedIndex != -1)
            BusinessData.Definitionoid = drpVersion.SelectedValue == "-1" ? new long?() : Convert.ToInt64(drpVersion.SelectedValue);
        BusinessData.State = (int)System.Convert.ToInt16(rabState.SelectedValue);
        BusinessData.Memo = txtMemo.Text.Trim();

        int result = BusinessBll.Update(BusinessData);

        // Update signals failure with -1, and the reason is read back from GetError.
        if (result == -1)
        {
            TipInfo.Text = BusinessBll.GetError();
        }
        else
        {
            Alert("更新成功");

            //记录日志
            WriteOperateLog("业务规划管理", "ENG_BUSINESSDEFINITION", "更新", string.Format("OID={0}", BusinessData.Oid), string.Format("更新业务规划信息：{0}", BusinessData.Name));

            Response.Redirect(returnUrl);
        }
    }
    /// <summary>
    /// 根据OID得到目录的名称
    /// </summary>
    private string GetCatalogName(long OID)
    {
        BusinesscatalogBll CatalogBll = new BusinesscatalogBll();
        BusinesscatalogData CatalogModel = new BusinesscatalogData();
        CatalogModel = CatalogBll.GetModel(OID);
        if (CatalogModel != null)
        {
            // Code and name are joined without a separator, so code 01 and name Sales show as
            // 01Sales.
            return CatalogModel.Code.ToString() + CatalogModel.Name.ToString();
        }
        return "找不到目录信息";
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect(returnUrl);
    }
    /// <summary>
    /// 判断地址是否为站内相对地址
    /// </summary>
    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return true;
        }
        string trimmed = url.Trim();
        // Values beginning with // or one of the backslash forms are rejected before parsing.
        if (trimmed.StartsWith("//") || trimmed.StartsWith("/\\") || trimmed.StartsWith("\\"))
        {
            return false;
        }
        Uri uri;
        return Uri.TryCreate(trimmed, UriKind.Relative, out uri);
    }
}
