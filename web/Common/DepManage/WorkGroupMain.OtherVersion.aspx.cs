/*
 * Code-behind for a page that shows, adds, updates or deletes one work group (a department
 * record). On first load the query string picks the mode: an existing group id fills the form for
 * editing, while a "sub" or "same" type prepares the form for a new child or sibling group. The
 * hidden field hidCurDepoid and the CommandArgument of btnUpdate carry that mode across postbacks.
 * On save, initAndValid copies the form into the shared denEng entity and checks it, and
 * btnUpdate_Click then hands that entity to AddModifyDepartment.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business.API;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Common;
using norviNia.Core;
public partial class DepAdmin_WorkGroupMain : MyBasePage
{
    /// <summary>
    /// Business object used for lookups, the admin check, code generation, save and delete.
    /// </summary>
    DEP_Admin ctrlDep = new DEP_Admin();
    /// <summary>
    /// Entity that initAndValid fills from the form before saving; the duplicate checks also call
    /// it to load all departments.
    /// </summary>
    ENG_DEPARTMENT denEng = new ENG_DEPARTMENT();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Fields are filled only on the first request, so postbacks keep what the user typed. When
        // both Depoid and Type are given, Depoid wins and the page edits that group.
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["Depoid"]))
            {
                SetModifyData(Convert.ToInt32(Request.QueryString["Depoid"]));
            }
            else if (!string.IsNullOrEmpty(Request.QueryString["Type"]))
            {
                SetNewData(Request.QueryString["Type"]);
            }
        }
    }
    /// <summary>
    /// A type other than "sub" or "same" leaves the form unchanged and btnUpdate keeps its existing
    /// CommandArgument.
    /// </summary>
    private void SetNewData(string type)
    {
        if (type == "sub")//添加下级工作组
        {
            TipInfo.Text = "操作：添加下级工作组";
            // Fetches the parent's name with the team stored in Session["LOGIN_TEAM"]. It fails if
            // that session value is missing or if no row comes back.
            DataTable dt = ctrlDep.GetDepSimpleInfoByOid(Convert.ToInt32(Request.QueryString["Parent"]), Session["LOGIN_TEAM"].ToString());
            this.selTxtParentoid.Text = dt.Rows[0]["Name"].ToString().Trim();
            // The parent id becomes the current id, and initAndValid later reads it as the new
            // group's Parentoid.
            this.hidCurDepoid.Value = Request.QueryString["Parent"];

            btnUpdate.Text = "添加";
            btnUpdate.CommandArgument = "sub";//操作argument 值，一边btnAddSubGroup_Click辨别添加子工作组
        }
        if (type == "same")
        {
            TipInfo.Text = "操作：添加同级工作组";
            // The sibling case gets only the parent's name from the query string. It sets no
            // hidden id here.
            this.selTxtParentoid.Text = Request.QueryString["ParentName"].ToString().Trim();

            btnUpdate.Text = "添加";
            btnUpdate.CommandArgument = "same";//操作argument 值，一边btnAddSubGroup_Click辨别添加同级工作组
        }
    }

    private void SetModifyData(int depoid)
    {
        TipInfo.Text = "操作：修改工作组属性";
        lblNavigate.Text += "-->基础数据 工作组";

        // Unlike the add case, this lookup uses the GuestTeam constant rather than the session
        // team.
        DataTable dtDep = ctrlDep.GetDepSimpleInfoByOid(depoid, eConsoleConstants.GuestTeam);//修改节点信息和子节点信息装入datatable1
        // The hidden id must be set before DataBind, which reads it to decide how to show the
        // parent.
        this.hidCurDepoid.Value = depoid.ToString();

        DataBind(dtDep);

        this.btnUpdate.Text = "更新";
        // Only group admins can save changes, so other users see the data with a disabled button.
        this.btnUpdate.Enabled = ctrlDep.IsGroupAdmin(depoid);
    }

    /// <summary>
    /// Reads only the first row, so an empty table throws here.
    /// </summary>
    protected void DataBind(DataTable dt)
    {
        this.txtCode.Text = dt.Rows[0]["Code"].ToString();
        this.txtLongname.Text = dt.Rows[0]["Name"].ToString();
        this.txtShortname.Text = dt.Rows[0]["ShortName"].ToString();
        this.txtAddress.Text = dt.Rows[0]["Address"].ToString();
        this.txtContact.Text = dt.Rows[0]["Contact"].ToString();
        this.txtMemo.Text = dt.Rows[0]["Memo"].ToString();
        this.txtZip.Text = dt.Rows[0]["Zip"].ToString();
        // An id of "0" is treated as having no parent and shows "-".
        if (this.hidCurDepoid.Value == "0")
        {
            this.selTxtParentoid.Text = "-";
        }
        else
        {
            this.selTxtParentoid.Text = dt.Rows[0]["ParentName"].ToString().Trim();
        }
    }

    /// <summary>
    /// 创建子工作组
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAddSubWorkGroup_Click(object sender, EventArgs e)
    {
        this.Response.Redirect("WorkGroupMain.Aspx?Type=sub&Parent=" + this.hidCurDepoid.Value);
    }
    /// <summary>
    /// 创建同级工作组
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAddSameLevelWorkGroup_Click(object sender, EventArgs e)
    {
        // Passes the parent's display name, not its id, because SetNewData for "same" uses that
        // name as it is.
        this.Response.Redirect("WorkGroupMain.Aspx?Type=same&ParentName=" + this.selTxtParentoid.Text.ToString());
    }
    /// <summary>
    /// 删除工作组
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // Throws a format error if the hidden id is empty or not a number.
        int depoid = Convert.ToInt32(this.hidCurDepoid.Value);
        ctrlDep.DeleteDep(depoid);
        CL_PUB.CloseAndReturnToPante(this, true);
    }

    //检测以下3项是否已经存在，以避免重复
    #region 检测以下3项是否已经存在，以避免重复
    //单位代码
    protected bool IsExistCode(string code)
    {
        DataTable dt = denEng.GetAllDepartment();
        DataView dv = new DataView();
        dv.Table = dt;
        // Matches the code as typed, in all lower case, or in all upper case. For example, "Ab1"
        // matches stored "ab1", "AB1" or "Ab1", but not "aB1". Single quotes are doubled so they
        // stay inside the filter literal. Each call loads every department again.
        dv.RowFilter = " Code = '" + code.ToLower().Replace("'", "''") + "' or Code='" + code.ToUpper().Replace("'", "''") + "'  or Code='" + code.Replace("'", "''") + "'";
        if (dv.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //单位全称
    protected bool IsExistLongName(string name)
    {
        DataTable dt = denEng.GetAllDepartment();
        DataView dv = new DataView();
        dv.Table = dt;
        // Exact match only; nothing in this page calls this check.
        dv.RowFilter = "Name='" + name.Replace("'", "''") + "'";
        if (dv.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //单位简称
    protected bool IsExistName(string shortName)
    {
        DataTable dt = denEng.GetAllDepartment();
        DataView dv = new DataView();
        dv.Table = dt;
        dv.RowFilter = "Shortname='" + shortName.Replace("'", "''") + "'";
        if (dv.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    /// <summary>
    /// 从界面取坚硬并验证
    /// </summary>
    /// <returns>通过验证返回真/否则返回假</returns>
    protected bool initAndValid()
    {
        // Both names are trimmed and copied before any check, so denEng holds them even when
        // validation fails.
        denEng.Shortname = this.txtShortname.Text.Trim().ToString();
        denEng.Longname = this.txtLongname.Text.Trim().ToString();
        //如果所属为空，返回假
        if (Number_Format(this.hidCurDepoid.Value, 10, 0) == string.Empty)
        {
            CL_PUB.ShowTipsInfoCenter(this, "数据格式不对，请重新输入", "ok");
            return false;
        }
        // Any CommandArgument other than "sub" or "same", including the unset value on the edit
        // path, counts as an update.
        bool isModify = btnUpdate.CommandArgument != "sub" && btnUpdate.CommandArgument != "same";
        denEng.Parentoid = Convert.ToInt32(this.hidCurDepoid.Value);

        //单位简称已存在，返回假
        if (IsExistName(denEng.Shortname) && !(isModify && denEng.Shortname == ctrlDep.GetDepSimpleInfoByOid(Convert.ToInt32(this.hidCurDepoid.Value), eConsoleConstants.GuestTeam).Rows[0]["ShortName"].ToString().Trim()))
        {
            CL_PUB.ShowTipsInfoCenter(this, "工作组简称已存在，请重新输入", "ok");
            return false;
        }
        else
        {
            //工作组简称不存在，继续初始化其他信息
            denEng.Address = this.txtAddress.Text.Trim().ToString();
            denEng.Zip = this.txtZip.Text.Trim().ToString();
            denEng.Contact = this.txtContact.Text.Trim().ToString();
            // The memo is kept without trimming, unlike the other fields.
            denEng.Memo = this.txtMemo.Text.ToString();
            //生成工作组代码
            switch (btnUpdate.CommandArgument)
            {
                case "sub":
                    // New groups get a code built by AddGrage from the parent id. Updates set the
                    // code to an empty string.
                    denEng.Code = ctrlDep.AddGrage((denEng.Parentoid));
                    break;
                case "same":
                    denEng.Code = ctrlDep.AddGrage((denEng.Parentoid));
                    break;
                default:
                    denEng.Code = "";
                    break;
            }
            return true;
        }
    }
    /// <summary>
    /// 保存(更新)数据(或插入)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        //验证界面数据，如果不通过提示，并退出这个方法
        if (!initAndValid()) return;

        // Runs only after validation passes, and relies on denEng being filled by initAndValid
        // within this same request.
        ctrlDep.AddModifyDepartment(denEng);
        CL_PUB.CloseAndReturnToPante(this, true);
    }

    /// <summary>
    /// 查看工作组内岗位
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnShowPost_Click(object sender, EventArgs e)
    {
        // Both view buttons copy the hidden id into denEng.Oid only to build the redirect URL.
        denEng.Oid = Convert.ToInt32(this.hidCurDepoid.Value);
        Response.Redirect("..\\Depmanage\\DepPositionOptionDisplay.aspx?type='deppost'&&Depoid='" + denEng.Oid + "'");
    }
    /// <summary>
    /// 查看工作组内用户
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnShowUser_Click(object sender, EventArgs e)
    {
        denEng.Oid = Convert.ToInt32(this.hidCurDepoid.Value);
        Response.Redirect("..\\..\\Common\\Depmanage\\DepUserMain.Aspx?Depoid='" + denEng.Oid + "'&&Type='HasPostGroupAndAddUser'");
    }
}
