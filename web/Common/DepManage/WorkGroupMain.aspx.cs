/*
 * Code-behind for a framed admin page that shows one workgroup record, chosen by the OID query
 * value, and lets the user edit, delete, add a child or sibling, or open related pages. On first
 * load, Page_Load reads the record into the form and stores the OID in view state, where
 * btnUpdate_Click reads it back on postback. The parent selector works in one of two modes. When
 * Isgroup is 1 the parent is a department; otherwise it is another workgroup. After an update or
 * delete, RefreshLeft emits a startup script that reloads the left tree frame and this frame.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public class DepAdmin_WorkGroupMain : BasePage
{
    /// <summary>
    /// Holds the return address handed to the next page; it is only set and read inside a single
    /// handler.
    /// </summary>
    private string retUrl;
    protected HtmlHead Head1;
    protected Label lblNavigate;
    protected Button btnAddSubWorkGroup;
    protected Button btnAddSameLevelWorkGroup;
    protected Button btnDelete;
    protected Button btnShowPost;
    protected Button btnShowUser;
    protected TextBox txtCode;
    protected TextBox txtShortname;
    protected TextBox txtLongname;
    protected HtmlAnchor link1;
    protected TextBox selTxtParentoid;
    protected HiddenField selTxtParentoidValue;
    protected HiddenField hidCurDepoid;
    protected TextBox txtAddress;
    protected TextBox txtZip;
    protected TextBox txtContact;
    protected TextBox txtMemo;
    protected Button btnUpdate;
    protected Label TipInfo;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

        // Cleared on every request so a message from an earlier postback does not linger.
        TipInfo.Text = "";

        if (!IsPostBack)
        {
            // Int64.Parse throws if OID is present but not numeric; nothing is shown when OID is
            // absent.
            if (Request["OID"] != null)
            {
                WorkgroupBll aWorkgroupBLL = new WorkgroupBll();
                WorkgroupData aWorkgroupData = aWorkgroupBLL.GetModel(Int64.Parse(Request["OID"]));
                // Isgroup 1 marks a workgroup hung directly under a department, so the link opens
                // the department picker; any other value opens the workgroup picker.
                if (aWorkgroupData != null && aWorkgroupData.Isgroup == 1)
                {
                    link1.InnerHtml = string.Format("<span style=\"color: blue\" id=\"SPAN1\">所属机构:</span>");
                    link1.HRef = "javascript:SelDep('selTxtParentoid')";
                }
                else
                {
                    link1.InnerHtml = string.Format("<span style=\"color: blue\" id=\"SPAN1\">所属工作组:</span>");
                    link1.HRef = "javascript:SelWorkGroup('selTxtParentoid')";
                }

                btnDelete.Attributes.Add("onclick", "javascript:return confirm('您确认要删除吗?');");

                // Saved so btnUpdate_Click can recover the record id on postback.
                SetViewState("OID", Request["OID"].ToString());
                DispEntityData(Int64.Parse(Request["OID"].ToString()));

            }
        }
    }

   


   
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        WorkgroupData aWorkgroupData = new WorkgroupData();
        aWorkgroupData.Code = txtCode.Text.Trim() ;
        aWorkgroupData.Shortname = txtShortname.Text.Trim();
        // A blank long name falls back to the short name, e.g. short "Sales" with long "" is saved
        // as "Sales".
        aWorkgroupData.Longname = txtLongname.Text.Trim()==""?aWorkgroupData.Shortname:txtLongname.Text.Trim();
        // Parses the value held by the selector control; an empty selection makes Int64.Parse
        // throw.
        aWorkgroupData.Parentoid = Int64.Parse(GetSelTextCtrl(selTxtParentoid));
        aWorkgroupData.Oid = Int64.Parse(GetViewState("OID"));
        aWorkgroupData.Address = txtAddress.Text.Trim();
        aWorkgroupData.Zip = txtZip.Text.Trim();
        aWorkgroupData.Contact = txtContact.Text.Trim();
        aWorkgroupData.Memo = txtMemo.Text.Trim();

        WorkgroupBll aWorkgroupDataBLL = new WorkgroupBll();
        // Update reports failure with -1, and the reason comes from GetError on the same instance.
        int Code = aWorkgroupDataBLL.Update(aWorkgroupData);
        if (Code == -1)
        {
            this.TipInfo.Text = aWorkgroupDataBLL.GetError();
            return;
        }

        TipInfo.Text = "更新成功";
        WriteOperateLog("工作组管理", "ENG_DEPARTMENT", "更新", string.Format("OID={0}", aWorkgroupData.Oid), string.Format("更新工作组：{0}", aWorkgroupData.Shortname));
        // Reloads both frames so the tree shows any changed name or parent.
        RefreshLeft(aWorkgroupData.Oid);
    }
    protected void btnAddSubWorkGroup_Click(object sender, EventArgs e)
    {

        if (Request["OID"] != null)
        {
            string workgroupOID = Request["OID"].ToString();
            retUrl = string.Format("WorkGroupMain.aspx?OID={0}", workgroupOID);

            // Server.Transfer hands the request to the add page on the server without a browser
            // round trip; retUrl is URL-encoded so its own "?OID=" stays one query value.
            Server.Transfer(string.Format("AddWorkGroup.aspx?OID={0}&retUrl={1}", workgroupOID,Server.UrlEncode(retUrl)));
        }
    }
   
    protected void btnAddSameLevelWorkGroup_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            WorkgroupBll aWorkgroupDataBLL = new WorkgroupBll();
            WorkgroupData aWorkgroupData = aWorkgroupDataBLL.GetModel(Int64.Parse(Request["OID"]));
            string workgroupOID = Request["OID"].ToString();
            retUrl = string.Format("WorkGroupMain.aspx?OID={0}", workgroupOID);

            // A sibling shares the current record's parent. When that parent is a department it is
            // passed as DEPOID, otherwise as OID, so the add page knows which kind of parent it
            // gets.
            if (aWorkgroupData.Isgroup == 1)
            {
                Server.Transfer(string.Format("AddWorkGroup.aspx?DEPOID={0}&retUrl={1}", aWorkgroupData.Parentoid,Server.UrlEncode(retUrl)));
            }
            else
            {
                Server.Transfer(string.Format("AddWorkGroup.aspx?OID={0}&retUrl={1}", aWorkgroupData.Parentoid,Server.UrlEncode(retUrl)));
            }
        }
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            long workgroupOID = Int64.Parse(Request["OID"].ToString());
            WorkgroupBll aWorkgroupDataBLL = new WorkgroupBll();

            // Loads every workgroup and filters in memory for children of this one; deletion is
            // refused while any exist.
            DataSet aDataSet = aWorkgroupDataBLL.GetList("");
            DataView aDataView = aDataSet.Tables[0].DefaultView;
            aDataView.RowFilter = string.Format("PARENTOID={0}", workgroupOID);

            if (aDataView.Count == 0)
            {
                WorkgroupData aWorkgroupData = aWorkgroupDataBLL.GetModel(workgroupOID);
                // The parent id is read before deleting, because the record is gone afterwards and
                // the refresh targets the parent.
                long parentoid = aWorkgroupData.Parentoid;

                // The current user's OID is passed along with the id to be deleted.
                int Code = aWorkgroupDataBLL.Delete(workgroupOID, NewAssistant.CurrentUserOID);

                if (Code == -1)
                {
                    this.TipInfo.Text = aWorkgroupDataBLL.GetError();
                    return;
                }
                TipInfo.Text = "删除成功";
                // If the parent is not found as a workgroup, for example a department, RefreshLeft
                // sends this frame to Main.aspx instead.
                RefreshLeft(parentoid);
            }
            else
            {
                TipInfo.Text = "该工作组下有子工作组，所以不能删除！";
            }
        }
    }
    protected void btnModifyOrder_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            string workgroupOID = Request["OID"].ToString();
            Server.Transfer(string.Format("ModifyOrder.aspx?OID={0}", workgroupOID));
        }
    }
    protected void btnShowWorkGroup_Click(object sender, EventArgs e)
    {
        // Unlike the other handlers, this one uses a client redirect and does not check that OID
        // is present.
        Response.Redirect("ShowWorkGroup.aspx?OID=" + Request["OID"]);
    }
    protected void btnShowPost_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            string workgroupOID = Request["OID"].ToString();

            retUrl = string.Format("WorkGroupMain.aspx?OID={0}", workgroupOID);

            Server.Transfer(string.Format("ShowPost.aspx?OID={0}&retUrl={1}", workgroupOID, Server.UrlEncode(retUrl)));
        }
    }
    protected void btnShowUser_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            string workgroupOID = Request["OID"].ToString();

            retUrl = string.Format("WorkGroupMain.aspx?OID={0}", workgroupOID);

            Server.Transfer(string.Format("ShowUser.aspx?OID={0}&retUrl={1}", workgroupOID, Server.UrlEncode(retUrl)));
        }
    }

    /// <summary>
    /// Fills the form from the stored record. The parent selector text and value come from either
    /// the department or the workgroup table, chosen by Isgroup.
    /// </summary>
    private void DispEntityData(Int64 aOid)
    {

        WorkgroupBll aDepartmentBLL = new WorkgroupBll();
        WorkgroupData aDepartmentData = aDepartmentBLL.GetModel(aOid);

        if (aDepartmentData != null)
        {
            txtCode.Text = aDepartmentData.Code.ToString();		
			txtShortname.Text = aDepartmentData.Shortname.ToString();		
			txtLongname.Text = aDepartmentData.Longname.ToString();
            if (aDepartmentData.Isgroup == 1)
            {
                FillDepSelTextCtrlTextValue(aDepartmentData.Parentoid);
            }
            else
            {
                FillWorkGroupSelTextCtrlTextValue(aDepartmentData.Parentoid);
            }
            

			txtAddress.Text = aDepartmentData.Address.ToString();		
			txtZip.Text = aDepartmentData.Zip.ToString();		
			txtContact.Text = aDepartmentData.Contact.ToString();		
			txtMemo.Text = aDepartmentData.Memo.ToString();

            // HTML-encoded because a Label renders its text as raw markup.
            lblNavigate.Text = HttpUtility.HtmlEncode(string.Format("{0}",aDepartmentData.Shortname.ToString()));

            // Exposes the current id to client script through a hidden field.
            hidCurDepoid.Value = aOid.ToString();
        }

    }

    private void FillWorkGroupSelTextCtrlTextValue(Int64 aPOid)
    {
        WorkgroupBll aWorkgroupBLL = new WorkgroupBll();
        WorkgroupData aWorkgroupData = aWorkgroupBLL.GetModel(aPOid);
        SetSelTextCtrlTextValue(selTxtParentoid, aWorkgroupData.Shortname, aWorkgroupData.Oid.ToString());
    }

    private void FillDepSelTextCtrlTextValue(Int64 aPOid)
    {
        DepartmentBll aDepartmentBLL = new DepartmentBll();
        DepartmentData aDepartmentData = aDepartmentBLL.GetModel(aPOid);
        SetSelTextCtrlTextValue(selTxtParentoid, aDepartmentData.Shortname, aDepartmentData.Oid.ToString());
    }

    /// <summary>
    /// Builds a script that points the parent frameset's LeftFrame at left.aspx for the given OID.
    /// It then sends this frame to WorkGroupMain.aspx when that OID is a workgroup, or to Main.aspx
    /// when it is not.
    /// </summary>
    private void RefreshLeft(Int64 aOID)
    {

        WorkgroupBll aWorkgroupBLL = new WorkgroupBll();
        WorkgroupData aWorkgroupData = aWorkgroupBLL.GetModel(aOID);

        string strRedirect = "<script Language=\"Javascript\"> ";
        strRedirect += string.Format("parent.frames.LeftFrame.location.href='left.aspx?OID={0}';", aOID);

        if (aWorkgroupData != null)
        {
            strRedirect += string.Format("window.location.href='WorkGroupMain.aspx?OID={0}';", aOID);
        }
        else
        {
            strRedirect += string.Format("window.location.href='Main.aspx?OID={0}';", aOID);
        }
        strRedirect += "</script>";
        // A startup script runs in the browser once the returned page loads. The fixed key means
        // only one such script is registered per response.
        ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", strRedirect);
    }
   
}
