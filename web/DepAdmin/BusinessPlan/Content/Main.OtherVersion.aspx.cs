/*
 * Handles the catalog list page: on the first request it wires the add button's client script,
 * shows a saved message when asked, hides delete for non-Admin modes and binds the grid. Search
 * builds a filter from CodeName and the two text boxes and binds the DataSet it gets back. Paging,
 * search and show-all all end in Search, so the filters in the text boxes carry across pages.
 * GetCatalogTree, Nodes and GetCatalogPlanTree build catalog markup and a list of plans by catalog
 * for the page to use.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using norviNia.EConsole.Business;
using norviNia.Utility;
using norviNia.EConsole.Entity;


public partial class BusinessPlan_Content_Main : BasePage
{

    #region Load

    /// <summary>
    /// Pages the load.
    /// </summary>
    /// <param name="sender"> </param>
    /// <param name="e"> </param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The client script, message, button style and first binding happen only on the first
        // request; on postbacks the event handlers bind again when needed.
        if (!IsPostBack)
        {
            // CodeName is URL-encoded and then JavaScript-string-encoded, because it ends up
            // inside a single-quoted script literal; the trailing return false stops the browser
            // from submitting the form.
            btnAddSub.Attributes.Add("onclick", "OpenModal('" + ConfigurationManager.AppSettings["ApplicationURL"] + "DepAdmin/BusinessPlan/Content/Add.aspx?catalogOID=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(CodeName)) + "');return false;");
            // Plain string comparison, so only the exact value "ok" shows the message.
            if (Request.QueryString["action"] == "ok")
            {
                MessageBox.ShowServerInformation("保存成功！");
            }
            SetBtnStyle();
            Search();
        }
    }
    /// <summary>
    /// 定义不同用户按钮样式
    /// </summary>
    private void SetBtnStyle()
    {
        // Only the mode "Admin" keeps the delete button; any other value, null included, falls to
        // the default branch and hides it.
        switch (PageMode)
        {
            case "Admin" :
                break;
            default:
                btnDelete.Visible = false;
                break;
        }
    }
    #endregion

    #region 导航

    /// <summary>
    /// 获得目录Tree
    /// </summary>
    /// <param name="parentCode"> </param>
    /// <returns> </returns>
    protected string GetCatalogTree(String parentCode)
    {
        // Recursive: each call lists the children of parentCode, and for each child it asks again
        // for that child's children so it opens a nested ul only when some exist. An empty list
        // returns an empty string.
        List<BusinessPlanCatalogEntity> catalogEntityList = BusinessPlanCatalogBll.GetBusinessPlanCatalogEntityList(parentCode);
        StringBuilder sbLists = new StringBuilder();

        foreach (BusinessPlanCatalogEntity m in catalogEntityList)
        {
            IList<BusinessPlanCatalogEntity> subNodes = BusinessPlanCatalogBll.GetBusinessPlanCatalogEntityList(m.Code);
            sbLists.Append("<li>");
            sbLists.Append("<span class=\"folder\">");

            // The entry whose Code equals the page's CodeName is drawn in red to mark the current
            // catalog; both branches link by MasterCode.
            if (m.Code == CodeName)
            {
                sbLists.Append("<a style=\"color:red;\" href=\"Main.aspx?CodeName=" + m.MasterCode + "\">" + m.Name + "</a>");
            }
            else
            {
                sbLists.Append("<a href=\"Main.aspx?CodeName=" + m.MasterCode + "\">" + m.Name + "</a>");
            }
            sbLists.Append("</span>");
            if (subNodes.Count > 0)
            {
                sbLists.Append("<ul>");
                sbLists.Append(GetCatalogTree(m.Code));
                sbLists.Append("</ul>");
            }
            sbLists.Append("</li>");
        }

        return sbLists.ToString();
    }

    /// <summary>
    /// 查询显示经营计划
    /// </summary>
    /// <returns></returns>
    protected List<BusinessPlanEntity> GetCatalogPlanTree()
    {
        List<BusinessPlanEntity> businessPlanEntityList = new List<BusinessPlanEntity>();
        BusinessPlanEntity businessPlanEntity = new BusinessPlanEntity();
        businessPlanEntity.Catalog = Nodes;
        // The filter entity carries only the catalog name from Nodes; the empty list made above is
        // replaced by the query result.
        businessPlanEntityList = BusinessPlanBll.QueryPlanByCatalog(businessPlanEntity);
        return businessPlanEntityList;
    }
    /// <summary>
    /// 目录
    /// </summary>
    protected string Nodes
    {
        get
        {
            // The CodeName query parameter wins when present. Otherwise the catalog found by
            // CodeName gives its Name, but only when its parent is CatalogTree.HotCatalog; in all
            // other cases the result is null.
            String nodeName = Request.QueryString["CodeName"];

            if (nodeName == null)
            {
                BusinessPlanCatalogEntity catalogEntity = BusinessPlanCatalogBll.FindBusinessPlanCatalogByCode(CodeName);
                if (catalogEntity != null)
                {
                    if (catalogEntity.ParentCode == CatalogTree.HotCatalog)
                    {
                        nodeName = catalogEntity.Name;
                    }
                }
            }
            return nodeName;
        }
    }
    #endregion

    #region 增删改查
    /// <summary>
    /// 增加按钮
    /// </summary>
    /// <param name="sender"> 产生此响应的控件 </param>
    /// <param name="e"> 默认引发的事件参数 </param>
    protected void btnAddSub_Click(object sender, EventArgs e)
    {
        Response.Redirect("Add.aspx?catalogOID=" + CodeName);
    }

    /// <summary>
    /// Removes this instance.
    /// </summary>
    /// <returns> returns if remove is successful </returns>
    private Boolean Remove()
    {
        // Walks only the rows of the current grid page and removes each ticked entry by its OID
        // key. It returns true if at least one removal reported success.
        bool ret = false;

        foreach (GridViewRow gr in this.CtrlGrid.Rows)
        {
            CheckBox chkB = (CheckBox)gr.FindControl("chkPost");

            if (chkB.Checked == true)
            {
                string oid = CtrlGrid.DataKeys[gr.RowIndex].Value.ToString();
                BusinessPlanEntity businessPlanEntity = new BusinessPlanEntity();
                // int.Parse throws if the key is not an integer.
                businessPlanEntity.OID = int.Parse(oid);

                if (BusinessPlanBll.Remove(businessPlanEntity))
                {
                    ret = true;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Searches this instance.
    /// </summary>
    private void Search()
    {
        BusinessPlanEntity businessPlanEntity = new BusinessPlanEntity();
        // Filters by the page's catalog plus the two text boxes; empty boxes are passed as empty
        // strings.
        businessPlanEntity.Catalog = CodeName;
        businessPlanEntity.Name = txtBusinessName.Text;
        businessPlanEntity.Code = txtBusinessCode.Text;

        DataSet ds = BusinessPlanBll.Search(businessPlanEntity);
        CtrlGrid.DataSource = ds;
        CtrlGrid.DataBind();
    }

    #endregion

    #region 事件处理
    /// <summary>
    /// 全部视图按钮事件
    /// </summary>
    /// <param name="sender"> 产生此响应的控件 </param>
    /// <param name="e"> 默认引发的事件参数 </param>
    protected void btnShowAll_Click(object sender, EventArgs e)
    {
        // Clearing both boxes before searching leaves only the catalog filter, and later paging
        // keeps it that way.
        txtBusinessName.Text = "";
        txtBusinessCode.Text = "";
        Search();
    }

    /// <summary>
    /// 查询按钮事件
    /// </summary>
    /// <param name="sender"> 产生此响应的控件 </param>
    /// <param name="e"> 默认引发的事件参数 </param>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        Search();
    }
    /// <summary>
    /// 删除事件处理
    /// </summary>
    /// <param name="sender"> </param>
    /// <param name="e"> </param>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        Remove();
        // The client call DeleteAnn is sent after the removal loop; the grid is not bound again
        // here.
        MessageBox.ResponseScript(this.Page, "DeleteAnn();");
    }
    /// <summary>
    /// Handles the RowDataBound event of the CtrlGrid control.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="System.Web.UI.WebControls.GridViewRowEventArgs"/> instance containing the event data. </param>
    protected void CtrlGrid_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.Header:

                break;
            case DataControlRowType.DataRow:
                // Wrap styles go on every cell of data rows not in edit state; header rows are
                // left unchanged.
                if (e.Row.RowState != DataControlRowState.Edit)
                {
                    for (int i = 0; i < e.Row.Cells.Count; i++)
                    {
                        e.Row.Cells[i].Attributes.Add("style", "WORD-WRAP: break-word; word-break:break-all;");
                    }

                }
                break;
        }
    }

    /// <summary>
    /// 用于分页显示
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="System.Web.UI.WebControls.GridViewPageEventArgs"/> instance containing the event data. </param>
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new index must be set before Search binds, so the grid shows that page of the
        // freshly filtered data.
        this.CtrlGrid.PageIndex = e.NewPageIndex;
        Search();
    }
    #endregion

}
