using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public class DepManage_Main : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected int subdep;
    protected int subgroup;
    protected int subuser;
    protected int subpost;

    protected HtmlHead Head1;
    protected Label lblNavigate;
    protected Button btnAddSubDept;
    protected Button btnAddSameLevelDep;
    protected Button btnDelete;
    protected Button btnModifyOrder;
    protected Button btnAddWorkGroup;
    protected Button btnShowPost;
    protected Button btnShowUser;
    protected TextBox txtCode;
    protected TextBox txtShortname;
    protected TextBox txtLongname;
    protected HtmlAnchor link1;
    protected TextBox selTxtParentoid;
    protected HiddenField selTxtParentoidValue;
    protected HiddenField hidCurDepoid;
    protected DropDownList drpType;
    protected TextBox txtAddress;
    protected TextBox txtZip;
    protected TextBox txtContact;
    protected TextBox txtMemo;
    protected Button btnUpdate;
    protected Label TipInfo;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        TipInfo.Text = "";
        if (Request["OID"] != null)
        {
            retUrl = string.Format("Main.aspx?OID={0}", Request["OID"]);
        }
        

        if (!IsPostBack)
        {
            InitDropDowList();
            if (Request["OID"] != null)
            {
                if (Request["OID"].ToString() == ConstBll.GetDepRoot().ToString())
                {
                    btnDelete.Visible = false;
                    btnAddSameLevelDep.Visible = false;
                    link1.Disabled = true;
                    link1.HRef = "";
                }
                else
                {
                    if (Session["Role"].ToString() != "S")
                    {
                        if (Request["OID"].ToString() == base.PostDep.ToString())
                        {
                            btnAddSameLevelDep.Visible = false;
                        }
                    }
                }
                DepartmentBll deptbll = new DepartmentBll();
                if (deptbll.GetList("PARENTOID=" + long.Parse(Request["OID"].ToString())).Tables[0].Rows.Count < 2)
                {
                    btnModifyOrder.Visible = false;
                }
                base.SetViewState("OID", Request["OID"].ToString());
                DispEntityData(long.Parse(Request["OID"].ToString()));
            }
        }
        SetCount();

    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        DepartmentBll deptbll = new DepartmentBll();
        DepartmentData dwinfo = new DepartmentData();

        dwinfo.Code = txtCode.Text.Trim();
        dwinfo.Shortname = txtShortname.Text.Trim();
        dwinfo.Isgroup = 0;
        dwinfo.Longname = txtLongname.Text.Trim() == "" ? dwinfo.Shortname : txtLongname.Text.Trim();
        if (base.GetSelTextCtrl(selTxtParentoid) == "")
            dwinfo.Parentoid = -1;
        else
            dwinfo.Parentoid = long.Parse(base.GetSelTextCtrl(selTxtParentoid));
        dwinfo.Oid = long.Parse(base.GetViewState("OID"));
        dwinfo.Type = drpType.SelectedItem.Text;
        dwinfo.Address = txtAddress.Text.Trim();
        dwinfo.Zip = txtZip.Text.Trim();
        dwinfo.Contact = txtContact.Text.Trim();
        dwinfo.Memo = txtMemo.Text.Trim();

        int recv = deptbll.Update(dwinfo);//更新数据
        if (recv == -1)
        {
            TipInfo.Text = deptbll.GetError();
        }
        else
        {
            TipInfo.Text = "更新成功";
            base.WriteOperateLog("机构管理", "ENG_DEPARTMENT", "更新", string.Format("OID={0}", dwinfo.Oid),
                        string.Format("更新机构：{0}", dwinfo.Shortname));
            RefreshLeft(dwinfo.Oid);
        }

    }

    protected void btnAddSubDept_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            string longname = Request["OID"].ToString();
            string strUrl = string.Format("Add.aspx?OID={0}&retUrl={1}", longname, Server.UrlEncode(retUrl));
            Response.Redirect(strUrl);
        }
    }

    protected void btnAddSameLevelDep_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            string strParentOID = base.GetSelTextCtrl(selTxtParentoid);
            string strUrl = String.Format("Add.aspx?OID={0}&t={1}&retUrl={2}",
                strParentOID, this.drpType.SelectedValue, Server.UrlEncode(retUrl));
            Response.Redirect(strUrl);
        }
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            try
            {
                //逻辑关系基础数据不允许被删除
                long businessOID = System.Convert.ToInt64(Request["OID"].ToString());
                norviNia.Core.Database.DatabaseHelper db = new norviNia.Core.Database.DatabaseHelper();
                string safecheckSql = string.Format("select count(*) from eng_business where departmentoid = {0}", businessOID);
                int count = System.Convert.ToInt32(db.ExecuteScalar(safecheckSql));
                if (count > 0)
                {
                    TipInfo.Text = string.Format("该机构下尚有 {0} 个固定流程，不能删除。", count);
                    return;
                }
            }
            catch (System.Exception ex)
            {
                TipInfo.Text = ex.Message;
                return;
            }

            DepartmentBll deptbll = new DepartmentBll();
            //判断该机构是否可以被删除
            long activeWorkCount = 0;
            long finishWorkCount = 0;
            int contains = deptbll.ContainsWorkDept(
                long.Parse(Request["OID"].ToString()), out activeWorkCount, out finishWorkCount);
            if (contains != -1)
            {
                if (activeWorkCount > 0)
                {
                    TipInfo.Text = string.Format("该机构不能被删除，目前有{0}份正在运行的业务", activeWorkCount.ToString());
                    return;
                }

                string isSetWorkFlow = deptbll.DepOrPostIsSetInWorkFlow(long.Parse(Request["OID"].ToString()));//工作流中是否设置了该机构或者岗位                       
                if (isSetWorkFlow == "")
                {
                    long longValue = long.Parse(Request["OID"].ToString());
                    long strKeyValue = long.Parse(base.GetSelTextCtrl(selTxtParentoid));
                    int recv = deptbll.Delete(longValue, NewAssistant.CurrentUserOID);
                    if (recv == -1)
                    {
                        TipInfo.Text = deptbll.GetError();
                    }
                    else
                    {
                        string strmessage = "";
                        TipInfo.Text = "删除成功" + strmessage;
                        base.WriteOperateLog("机构管理", "ENG_DEPARTMENT", "删除", string.Format("OID={0}", longValue),
                        string.Format("删除机构：{0}{1}", txtShortname.Text, strmessage));
                        RefreshLeft(strKeyValue);
                    }
                }
                else
                {
                    TipInfo.Text = isSetWorkFlow;
                }
            }
        }
    }

    protected void btnModifyOrder_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            string longname = Request["OID"].ToString();
            string strUrl = string.Format("ModifyOrder.aspx?OID={0}&retUrl={1}", longname, Server.UrlEncode(retUrl));
            Response.Redirect(strUrl);
        }
    }

    protected void btnAddWorkGroup_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            string longname = Request["OID"].ToString();
            retUrl = string.Format("Main.aspx?OID={0}", longname);
            string strUrl = string.Format("AddWorkGroup.aspx?DEPOID={0}&retUrl={1}", longname, Server.UrlEncode(retUrl));
            Response.Redirect(strUrl);
        }
    }

    protected void btnShowPost_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            string longname = Request["OID"].ToString();
            string strUrl = string.Format("Main.aspx?OID={0}", longname);
            Server.Transfer(string.Format("ShowPost.aspx?OID={0}&retUrl={1}", longname, Server.UrlEncode(retUrl)));
        }
    }

    protected void btnShowUser_Click(object sender, EventArgs e)
    {
        if (Request["OID"] != null)
        {
            string longname = Request["OID"].ToString();
            string strUrl = string.Format("Main.aspx?OID={0}", longname);
            Server.Transfer(String.Format("ShowUser.aspx?OID={0}&retUrl={1}", longname, Server.UrlEncode(retUrl)));
        }
    }


    private String retUrl = "Main.aspx";
    private void DispEntityData(long aOid)
    {
        DepartmentBll deptbll = new DepartmentBll();
        DepartmentData dwinfo = deptbll.GetModel(aOid);
        if (dwinfo != null)
        {
            txtCode.Text = dwinfo.Code.ToString();
            txtShortname.Text = dwinfo.Shortname.ToString();
            txtLongname.Text = dwinfo.Longname.ToString();
            FillSelTextCtrlTextValue(dwinfo.Parentoid);
            base.SetDropSelByValue(drpType, dwinfo.Type.ToString());
            txtAddress.Text = dwinfo.Address.ToString();
            txtZip.Text = dwinfo.Zip.ToString();
            txtContact.Text = dwinfo.Contact.ToString();
            txtMemo.Text = dwinfo.Memo.ToString();

            lblNavigate.Text = String.Format("{0}", HttpUtility.HtmlEncode(dwinfo.Shortname.ToString()));
            hidCurDepoid.Value = aOid.ToString();
        }
    }

    protected void FillSelTextCtrlTextValue(long aOID)
    {
        DepartmentBll deptbll = new DepartmentBll();
        DepartmentData data = deptbll.GetModel(aOID);
        if (data != null)
        {
            base.SetSelTextCtrlTextValue(this.selTxtParentoid, data.Shortname, data.Oid.ToString());
        }
    }

    private void InitDropDowList()
    {
        //机构类型
        base.BindDropDownListByDictionary(this.drpType, "ENG_DEPARTMENT", "TYPE");
    }


    private void RefreshLeft(long strKeyValue)
    {
        string script = "<script Language=\"Javascript\"> ";
        script += string.Format("parent.frames.LeftFrame.location.href='left.aspx?OID={0}';", strKeyValue);
        script += string.Format("window.location.href='Main.aspx?OID={0}';", strKeyValue);
        script += "</script>";
        ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", script);
    }


    private void SetCount()
    {
        DepartmentBll deps = new DepartmentBll();
        deps.GetDepCount(Convert.ToInt64(GetParaValue("oid")), out subdep, out subgroup, out subuser, out subpost);
    }

    protected DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }
}
