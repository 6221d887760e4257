/*
 * Edits one business catalog node chosen by the OID request value. OnPreInit validates that OID
 * before any other handler runs and keeps it in curCatOID and the hidden field hidCurCatalog. On
 * the first request only, Page_Load calls ShowCatalog, which fills the code and name boxes, the
 * parent catalog hidden field and the select-catalog link, then hides or disables buttons by node
 * type, children and user authority. The button handlers either update or delete the node, writing
 * an admin log entry when logging is enabled, or redirect to other catalog pages carrying the OID.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using norviNia.Core;
using norviNia.Core.IDAL;
using norviNia.Core.Utilities;
using norviNia.Core.Model;


public partial class BusinessPlan_Catalog_Main : System.Web.UI.Page
{
    /// <summary>
    /// Set in OnPreInit from the request on every request, postbacks included, so each handler
    /// below reads the same catalog id.
    /// </summary>
    protected string curCatOID;

    protected override void OnPreInit(EventArgs e)
    {
        base.OnPreInit(e);
        // Both a blank OID and the top-level catalog OID are rejected, so the top catalog can
        // never be edited or deleted from this page.
        try
        {
            string nnOid = NewAssistant.GetNotBlankStrFromRequest(Request, "OID");
            if (string.IsNullOrEmpty(nnOid))
                throw new Exception("请选择一个目录");
            if (nnOid == norviNia.EConsole.Entity.Const.BusinessCatalogTopOID)
                throw new Exception("不能修改顶级目录");
            // The chained assignment fills the field and the hidden control at once; hidCurCatalog
            // is read on the client by the select link built in ShowCatalog.
            hidCurCatalog.Value = this.curCatOID = nnOid;
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            // Any other failure, including the two exceptions thrown above, is passed to the error
            // display with its message text.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now with no caching makes the browser fetch the page again, so catalog values
        // are not shown stale after an update or delete.
        Response.Cache.SetExpires(System.DateTime.Now); //要求判断是否过期时会重新获取数据
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // The registered script blanks TipInfo's inner HTML on the client each time the page
        // renders.
        this.RegisterClientScriptBlock("TipInfoRegister", "<script language=\"javascript\">document.getElementById('" + TipInfo.ClientID + "').innerHTML = '';</script>");
        link1.Attributes["onfocus"] = "this.blur();";

        // Loading only on the first request means postbacks keep the posted text box values, so
        // btnUpdate_Click reads the user's edits and not the stored ones.
        if (!Page.IsPostBack)
        {
            ShowCatalog();
        }
    }

    #region Event handler
    /// <summary>
    /// 修改该目录
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            string newCode = this.txtCode.Text.Trim();
            // The duplicate check uses the trimmed code and excludes the current OID, so saving a
            // node with its own unchanged code is not reported as existing.
            if (eConsoleBusinessPlan.EntityExisted(norviNia.EConsole.Entity.BusinessCatalog.CodeItemName, newCode, Const.WorkflowStatusItem_Normal, this.curCatOID))
            {
                ShowTipInfo(string.Format("编码：{0}已存在!", newCode));
                return;
            }

            BusinessEntity entity;
            ArrayList aList = new ArrayList();
            entity = eConsoleBusinessPlan.GetEntity(this.curCatOID);
            entity.SetAttrValue(norviNia.Core.Model.DBItem.CodeItemName, this.txtCode.Text);
            entity.SetAttrValue(norviNia.Core.Model.DBItem.NameItemName, this.txtName.Text);
            // hidDatumCatalog holds the parent picked through link1's select dialog, or the parent
            // ShowCatalog loaded; it is saved as the node's From attribute.
            entity.SetAttrValue(norviNia.Core.Model.NConn.FromItemName, hidDatumCatalog.Value);
            aList.Add(entity);
            // UpdateByEntity takes an array, so the one edited entity is copied into a one-element
            // array.
            BusinessEntity[] entityArray = new BusinessEntity[1];
            aList.CopyTo(entityArray);
            TransactionSQL tSQL = new TransactionSQL();
            int rtnValue = eConsoleBusinessPlan.CatalogBSentity.UpdateByEntity(tSQL, entityArray);
            // A positive result counts as saved; zero shows the failure hint as tip text; a
            // negative result is thrown and ends in the catch below.
            if (rtnValue > 0)
            {
                if (norviNia.EConsole.Business.LogOperator.Enable == true)
                {
                    norviNia.EConsole.Entity.BCAdminLog log = new norviNia.EConsole.Entity.BCAdminLog();
                    log.SetAttrValue(norviNia.EConsole.Entity.BCAdminLog.FromItemName, entity.GetAttrValue(norviNia.EConsole.Entity.BCAdminLog.OIDItemName));
                    log.SetAttrValue(norviNia.EConsole.Entity.BCAdminLog.OPNAME, ResourceManager.GetString("UpdateCatalog"));
                    log.SetAttrValue(norviNia.EConsole.Entity.BCAdminLog.RELATEDOBJECT, entity.GetAttrValue(norviNia.EConsole.Entity.BCAdminLog.NAMEItemName));
                    log.SetAttrValue(norviNia.EConsole.Entity.BCAdminLog.CONTENT, ResourceManager.GetString("BusinessCatalog"));
                    norviNia.EConsole.Business.LogOperator.AdminLog(log);
                    log = null;
                }
                ShowTipInfo(norviNia.EConsole.EConsoleHint.UpdateSuccess());
                // Called only after a successful save, with the node OID and the parent value that
                // was just stored.
                calcodeprocess.Update(this.curCatOID, hidDatumCatalog.Value);
                NewAssistant.RefreshTopWindow();
            }
            else if (rtnValue == 0)
            {
                ShowTipInfo(norviNia.EConsole.EConsoleHint.UpdateFailure());
            }
            else
            {
                throw new Exception(norviNia.EConsole.EConsoleHint.UpdateFailure());
            }

            tSQL = null;
            aList.Clear();
            aList = null;
            entityArray = null;
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// 删除当前目录
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            // A node that has children triggers the CanNotDel message built from the trimmed name.
            if (eConsoleBusinessPlan.IsParentEntity(this.curCatOID))

                NewAssistant.ClearResponseAndShowError(Response, norviNia.EConsole.EConsoleHint.CanNotDel(txtName.Text.Trim()));
            TransactionSQL tSQL = new TransactionSQL();
            int rtnValue = eConsoleBusinessPlan.CatalogBSentity.DeleteByOid(tSQL, this.curCatOID);
            if (rtnValue > 0)
            {
                if (norviNia.EConsole.Business.LogOperator.Enable == true)
                {
                    norviNia.EConsole.Entity.BCAdminLog log = new norviNia.EConsole.Entity.BCAdminLog();
                    log.SetAttrValue(norviNia.EConsole.Entity.BCAdminLog.FromItemName, this.curCatOID);
                    log.SetAttrValue(norviNia.EConsole.Entity.BCAdminLog.OPNAME, ResourceManager.GetString("DelCatalog"));
                    log.SetAttrValue(norviNia.EConsole.Entity.BCAdminLog.RELATEDOBJECT, txtName.Text.Trim());
                    log.SetAttrValue(norviNia.EConsole.Entity.BCAdminLog.CONTENT, ResourceManager.GetString("BusinessCatalog"));
                    norviNia.EConsole.Business.LogOperator.AdminLog(log);
                    log = null;
                }
                // Once the node is deleted, the delete button's client onclick handler is cleared.
                btnDelete.Attributes["onclick"] = "";
                TipInfo.Text = norviNia.EConsole.EConsoleHint.DeleteSuccess();
                NewAssistant.RefreshTopWindow();
            }
            else if (rtnValue == 0)
            {
                TipInfo.Text = norviNia.EConsole.EConsoleHint.DeleteFailure();
            }
            else
            {
                throw new Exception(norviNia.EConsole.EConsoleHint.DeleteFailure());
            }

            tSQL = null;
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// 向当前目录下添加子目录
    /// </summary>
    protected void btnAddSub_Click(object sender, EventArgs e)
    {
        try
        {
            // The current OID is passed as OID, so the catalog Main page opens under this node.
            Response.Redirect("../BPCatalog/Main.aspx?OID=" + this.curCatOID);
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, norviNia.EConsole.EConsoleHint.CommonFailure() + ex.Message);
        }
    }

    protected void btnViewForms_Click(object sender, EventArgs e)
    {
        try
        {
            Response.Redirect("../BPCatalog/viewform.aspx?curCatOid=" + curCatOID);
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, norviNia.EConsole.EConsoleHint.CommonFailure() + ex.Message);
        }
    }

    protected void btnViewCZXForms_Click(object sender, EventArgs e)
    {
        try
        {
            Response.Redirect("../BPCatalog/viewczxform.aspx?curCatOid=" + curCatOID);
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, norviNia.EConsole.EConsoleHint.CommonFailure() + ex.Message);
        }
    }

    /// <summary>
    /// 添加同级目录
    /// </summary>
    protected void btnAddThis_Click(object sender, EventArgs e)
    {
        try
        {
            // Session view type 1 is set before the redirect. Because the redirect passes the
            // parent OID, the catalog Main page opens under the parent; for example, a line row
            // with From = P leads to Main.aspx?OID=P.
            Session["CatalogViewType"] = 1;
            DataTable aDT = eConsoleBusinessPlan.ReadEntityLine(this.curCatOID);
            string defaultFather = NewAssistant.FilterEmptyOfDataTable(aDT, norviNia.Core.Model.NConn.FromItemName);
            aDT.Dispose();
            Response.Redirect("../BPCatalog/Main.aspx?OID=" + defaultFather);
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// 查看业务数据表
    /// </summary>
    protected void btnViewTables_Click(object sender, System.EventArgs e)
    {
        try
        {
            Response.Redirect("../BPCatalog/viewbilltable.aspx?curCatoid=" + this.curCatOID);
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }
    #endregion

    #region Method
    /// <summary>
    /// 显示该目录实体信息
    /// </summary>
    protected void ShowCatalog()
    {
        try
        {
            BusinessEntity entity = eConsoleBusinessPlan.GetEntity(this.curCatOID);
            txtCode.Text = entity.GetAttrValue(norviNia.Core.Model.DBItem.CodeItemName);
            txtName.Text = entity.GetAttrValue(norviNia.Core.Model.DBItem.NameItemName);
            DataTable aDT = eConsoleBusinessPlan.ReadEntityLine(this.curCatOID);
            // The parent OID from the node's line row is stored URL-encoded by UrlParaEncode, and
            // btnUpdate_Click later saves this field's value as From.
            hidDatumCatalog.Value = norviNia.Core.Utilities.SecurityUtil.UrlParaEncode(NewAssistant.FilterEmptyOfDataTable(aDT, norviNia.Core.Model.NConn.FromItemName));
            // The client handler passes SelCatalog the display box and hidden field ids and a
            // select page URL. That URL takes BCatOID from hidCurCatalog at click time and sets
            // NextAction to SetPNode.
            link1.Attributes["onclick"] = "return SelCatalog('" + txtDatumCatalog.ClientID + "','" + hidDatumCatalog.ClientID + "','" + norviNia.EConsole.LinkPathes.BPBCatalogSelect + "?" + QueryStringNames.BCatOID + "='+document.getElementById('" + hidCurCatalog.ClientID + "').value+'" + "&" + QueryStringNames.NextAction + "=" + Const.SelBatNextAction_SetPNode + "','13');";
            // A DEVAUTH value above zero shows the forms and report-right buttons, and the CZX
            // forms button also needs node type BFNode. For example, "0" hides all three, while
            // "1" with type BFNode shows all three. A non-numeric value throws and goes to the
            // catch.
            btnViewForms.Visible = Convert.ToDecimal(entity.GetAttrValue(norviNia.EConsole.Entity.BusinessCatalog.DEVAUTHItemName)) > 0;
            btnViewCZXForms.Visible = Convert.ToDecimal(entity.GetAttrValue(norviNia.EConsole.Entity.BusinessCatalog.DEVAUTHItemName)) > 0 && Convert.ToDecimal(entity.GetAttrValue(norviNia.EConsole.Entity.BusinessCatalog.BPNODETYPEITEM)) == Const.BPBCatNodeType_BFNode;
            this.btnBizRptRight.Visible = Convert.ToDecimal(entity.GetAttrValue(norviNia.EConsole.Entity.BusinessCatalog.DEVAUTHItemName)) > 0;
            string currenttype = entity.GetAttrValue(norviNia.EConsole.Entity.BusinessCatalog.BPNODETYPEITEM);
            // Table nodes and nodes with children both disable the same buttons; if both apply,
            // the second call's tooltip replaces the first.
            if (currenttype == Const.BPBCatNodeType_BTNode)
            {
                DisableSomeOperators("不能建在业务数据表节点之下");
            }
            ArrayList aList = eConsoleBusinessPlan.GetSons(this.curCatOID);
            if (aList.Count > 0)
            {
                DisableSomeOperators("不能建在有下级的目录之下");
            }
            // This runs after the checks above, so a user without authority gets every action
            // hidden and both text boxes locked, whatever the node type.
            if (!NewAssistant.CheckedBusinessAuthority(CurrentUserOid, NewAssistant.CurrentAdminCatalogOID))
            {
                this.btnUpdate.Visible = false;
                this.btnDelete.Visible = false;
                this.btnAddSub.Visible = false;
                this.btnAddThis.Visible = false;
                this.btnViewForms.Visible = false;
                this.btnViewCZXForms.Visible = false;
                this.btnViewTables.Visible = false;
                this.btnBizRptRight.Visible = false;
                this.link1.Visible = false;
                this.txtName.Enabled = false;
                this.txtCode.Enabled = false;

            }
            aDT = null;
            aList.Clear();
            aList = null;
            entity = null;
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Disables six buttons and gives them tooltip p; the delete and add-sibling buttons stay
    /// enabled.
    /// </summary>
    private void DisableSomeOperators(string p)
    {
        this.btnViewForms.Enabled = this.btnViewCZXForms.Enabled = this.btnViewTables.Enabled = this.btnBizRptRight.Enabled = this.btnAddSub.Enabled = this.btnUpdate.Enabled = false;
        this.btnViewForms.ToolTip = this.btnViewCZXForms.ToolTip = this.btnViewTables.ToolTip = this.btnBizRptRight.ToolTip = this.btnAddSub.ToolTip = this.btnUpdate.ToolTip = p;
    }
    #endregion


}
