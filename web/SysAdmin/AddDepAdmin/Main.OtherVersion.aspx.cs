/*
 * Lets an administrator create a department administrator account, or reset its password, for the
 * departments listed in the ReqDepoid query value. The page keeps the current user id in two
 * places, the hidden field hidUserOid and ViewState["UserOid"]. An empty id puts the page in add
 * mode and a set id puts it in reset mode. The page-level chkSetRight box decides whether the new
 * user gets the "CU" master flag. It also decides whether the per-item rights checkboxes in
 * dlRight can be edited. Once an insert succeeds, the new id is written to both places, so later
 * requests run in reset mode.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business.Logical;
using norviNia.EConsole.Entity;

public partial class SysAdmin_AddDepAdmin_Main : System.Web.UI.Page
{
    /// <summary>
    /// A single shared generator that every request uses through GetRandomNumber.
    /// </summary>
    private static readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            lkupdate.Attributes.Add("style", "display:none");
            // Only when RootAdminID is "1" may the box be changed, and it starts cleared. Any
            // other value locks it on, which also locks the rights list below.
            if (ConstData.RootAdminID == "1")
            {
                chkSetRight.Checked = false; 
            }
            else
            {
                chkSetRight.Enabled = false;
                chkSetRight.Checked = true ; 
            }
            hidUserOid.Value = ConstData.RootAdminID;
            ViewState["UserOid"] = ConstData.RootAdminID;
            DepartmentListBusiness mbi = new DepartmentListBusiness();
            bool bisSelect = false;
            // The rights list is loaded in its selected form only when the caller's own department
            // ids, as a string, equal ReqDepoid exactly. For example, "5" and "5" match, but "5"
            // and "5,6" do not.
            if (ConstData.UserDepartmentIDs.ToString() == Request.QueryString["ReqDepoid"])
            {
                bisSelect = true;
            }
            dlRight.DataSource = mbi.GetDPRightBl("CU", bisSelect);
            dlRight.DataBind();
            SetSelDep();
			if (txtUserId.Text == "")
			{
				// Defaults the user name to the part of CompanyMail before the first '@'.
				txtUserId.Text = ConstData.CompanyMail.Split('@')[0];
			}
		}
        // Runs on every request, postbacks included, because the DataList item controls do not
        // keep their Enabled state when they are rebuilt.
        if (Request.QueryString["Type"] == "Add" || hidUserOid.Value == "")
        {
            hidUserOid.Value = "";
            lkAddUser.Visible = true;
            lkResetPwd.Visible = false;
            tbAddUser.Visible = true;
            for (int i = 0; i < dlRight.Items.Count; i++)
            {
                // Inside a DataList item, FindControl returns that item's own checkbox, not the
                // page-level chkSetRight of the same id.
                CheckBox m = (CheckBox)dlRight.Items[i].FindControl("chkSetRight");
                m.Enabled = true;
            }
        }
        else
        {
            lkAddUser.Visible = false;
            lkResetPwd.Visible = true;
            // In reset mode, a checked master box locks every item checkbox, the same as
            // chkSetRight_CheckedChanged does.
            if (chkSetRight.Checked == true)
            {
                for (int i = 0; i < dlRight.Items.Count; i++)
                {
                    CheckBox m = (CheckBox)dlRight.Items[i].FindControl("chkSetRight");
                    m.Enabled = false;
                }
            }
            else
            {
                for (int i = 0; i < dlRight.Items.Count; i++)
                {
                    CheckBox m = (CheckBox)dlRight.Items[i].FindControl("chkSetRight");
                    m.Enabled = true;
                }
            }
            tbAddUser.Visible = false;
        }
    }
    private void SetSelDep()
    {
        // ReqDepoid must be present and hold comma-separated integers. A missing value makes Split
        // fail, and a non-numeric part makes Int32.Parse throw.
        string strParentOID = Request.QueryString["ReqDepoid"];
        string[] Check = strParentOID.Split(',');
        string strRoot = "";
        for (int j = 0; j < Check.Length; j++)
        {
            DepartmentBusiness mds = new DepartmentBusiness();
            oDepartment mdp = mds.GetObjDepartment(Int32.Parse(Check[j]));
            if (strRoot == "")
            {
                strRoot = mdp.DepartmentName;
            }
            else
            {
                // Department names are joined with ';'. For example, ReqDepoid "3,7" gives
                // "NameOf3;NameOf7".
                strRoot = strRoot + ';' + mdp.DepartmentName  ;
            }
        }
        this.selTxtParentoid.Text = strRoot;
    }
    private int GetRandomNumber(int minSize, int maxSize)
    {
        int iRandomNumber;
        // Returns a value from minSize through maxSize - 1, and minSize itself when the range is
        // empty. For example, (48, 57) gives 48 to 56.
        if (maxSize <= minSize)
        {
            return minSize;
        }
        byte[] abRandom = new byte[4];
        rng.GetBytes(abRandom);
        // Four random bytes form an unsigned value, which is reduced modulo the range width and
        // shifted by minSize.
        iRandomNumber = minSize + (int)(BitConverter.ToUInt32(abRandom, 0) % (uint)(maxSize - minSize));
        return iRandomNumber;
    }
    protected void lkAddUser_Click(object sender, EventArgs e)
    {
        // Fewer than four characters after trimming stops the insert and only queues a client
        // alert.
        if (txtUserId.Text.Trim().Length < 4)
        {
            ltlAlert.Text = "alert('用户名不能小于4位!');";
            return;
        }
        oUser moUser = new oUser();
        moUser.UserName = txtUserId.Text.Trim();
        moUser.ShortName = txtUserName.Text;
        string strMaster = "";
        {
            oUserMemo moUserMemo = new oUserMemo();
            char[] acPass = new char[6];
            // Each pair of calls draws from the ASCII code ranges for uppercase letters, lowercase
            // letters and digits. This gives a six-character password in the pattern upper, lower,
            // digit, upper, lower, digit.
            acPass[0] = Convert.ToChar(GetRandomNumber(65, 90));
            acPass[1] = Convert.ToChar(GetRandomNumber(97, 122));
            acPass[2] = Convert.ToChar(GetRandomNumber(48, 57));
            acPass[3] = Convert.ToChar(GetRandomNumber(65, 90));
            acPass[4] = Convert.ToChar(GetRandomNumber(97, 122));
            acPass[5] = Convert.ToChar(GetRandomNumber(48, 57));
            string strPass = "";
            for (int i = 0; i < 6; i++)
            {
                strPass = strPass + acPass[i];
            }
            // The user record stores the 32-character MD5 of the password, and the memo carries
            // the plain text as MailPwd.
            moUser.Password = MD5Convert.GetMD5_32(strPass);
            // The master flag "CU" is set only when the caller edits their own department (same
            // string test as Page_Load) and the master box is checked.
            if (ConstData.UserDepartmentIDs.ToString() == Request.QueryString["ReqDepoid"])
            {
                if (chkSetRight.Checked == true)
                {
                    strMaster = "CU";
                }
            }
            moUser.ObjDepartment.User_DepOids = Request.QueryString["ReqDepoid"];
            moUser.CompanyBlogEditable = chkSetRight.Checked ? 1 : 0;
            moUserMemo.MailPwd = string.Copy(strPass);
            int iRes = moUser.InsertUser(strMaster, moUserMemo);
            // A positive result is taken as the new user's id. Storing it in both places switches
            // the page to reset mode.
            if (iRes > 0)
            {
                ltlAlert.Text = "alert('" + ConstData.RootAdminText + "密码添加成功');";
                hidUserOid.Value = iRes.ToString();
                ViewState["UserOid"] = iRes.ToString();
            }
            else
            {
                ltlAlert.Text = "alert('" + ConstData.RootAdminText + "密码添加失败，请重试!');";
            }
        }
    }
    protected void lkResetPwd_Click(object sender, EventArgs e)
    {
        oUser moUser = new oUser();
        char[] acPass = new char[6];
        acPass[0] = Convert.ToChar(GetRandomNumber(65, 90));
        acPass[1] = Convert.ToChar(GetRandomNumber(97, 122));
        acPass[2] = Convert.ToChar(GetRandomNumber(48, 57));
        acPass[3] = Convert.ToChar(GetRandomNumber(65, 90));
        acPass[4] = Convert.ToChar(GetRandomNumber(97, 122));
        acPass[5] = Convert.ToChar(GetRandomNumber(48, 57));
        string strPass = "";
        for (int i = 0; i < 6; i++)
        {
            strPass = strPass + acPass[i];
        }
        moUser.Password = MD5Convert.GetMD5_32(strPass);
        // The reset goes ahead only when the hidden field still equals the id saved in ViewState.
        // On a mismatch it returns silently, with no alert.
        if (hidUserOid.Value.Trim() != Convert.ToString(ViewState["UserOid"]).Trim())
        {
            return;
        }
        moUser.Oid = Int32.Parse(hidUserOid.Value.Trim());
        if (moUser.Update())
        {
            ltlAlert.Text = "alert('" + ConstData.RootAdminText + "密码重置成功!');";
        }
        else
        {
            ltlAlert.Text = "alert('" + ConstData.RootAdminText + "密码重置失败!');";
        }
    }
    protected void lkupdate_Click(object sender, EventArgs e)
    {
    }

    protected void dlRight_ItemDataBound(object sender, DataListItemEventArgs e)
    {
    }
    /// <summary>
    /// Unlike lkAddUser_Click, the department is taken from hidDepRoot, not from the query string.
    /// The steps run in a chain of insert, group membership, department-admin flag, group rights
    /// and DelDPS. Any step that does not return 1 exits with no message and skips the rebind at
    /// the end.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        oUser moUser  = new oUser();
        moUser.UserName = txtUserId.Text.Trim();
        moUser.ShortName = txtUserName.Text;
        DepartmentBusiness mps = new DepartmentBusiness();
        DepartmentListBusiness mpsl = new DepartmentListBusiness();
        moUser.ObjDepartment.DepartmentOID  = mpsl.GetDepartmentOID1(this.hidDepRoot.Value);
        moUser.CompanyBlogEditable = chkSetRight.Checked ? 1 : 0;
        string strMaster = "";
        if (ConstData.UserDepartmentIDs.ToString() == hidDepRoot.Value)
        {
            if (chkSetRight.Checked == true)
            {
                strMaster = "CU";
            }
        }
        int iret = moUser.InsertUser(strMaster);
        if (iret > 0)
        {
            if (moUser.GroupAdd( iret, moUser.ObjDepartment.DepartmentOID) != 1)
            {
                return;
            }
            if (strMaster == "CU")
            {
                if (mps.SetDepAdmin("1", iret, "u") != 1)
                {
                    return;
                }
                string CheckRightOid = "";
				bool isHR = false;
                for (int j = 0; j < dlRight.Items.Count; j++)
                {
                    if (((CheckBox)dlRight.Items[j].FindControl("chkSetRight")).Checked == true)
                    {
                        string strOid = "0";
                        // Each selected right is recorded by its DataList key, and the keys are
                        // joined with ';'.
                        strOid = this.dlRight.DataKeys[j].ToString();
                        if (CheckRightOid == "")
                        {
                            CheckRightOid = strOid;
						}
						else
						{
							CheckRightOid = CheckRightOid + ";" + strOid;
						}
						// A key built as 8, HRDepartmentOID and HRPostOID, separated by '|', marks
						// the HR right. Selecting it appends a fixed list of extra entries to the
						// rights string.
						if ("8|" + ConstData.HRDepartmentOID + "|" + ConstData.HRPostOID == strOid)
						{
							isHR = true;
						}
					}
                }
				if (isHR)
				{
					CheckRightOid = CheckRightOid + ";17|0|0;18|0|0;19|0|0;20|0|0;21|0|0;22|0|0;23|0|0;24|0|0;25|0|0;19|0|0;20|0|0;21|0|0;22|0|0;23|0|0;24|0|0;25|0|0";
				}
				if (new GroupRightList().UpdateGroupRightList(DepartmentListBusiness.SysName, moUser.ObjDepartment.DepartmentOID, moUser.ObjPost.PostOID, CheckRightOid, "N") != 1)
				{
					return;
				}
				oVWUserDepartment mvp = new oVWUserDepartment();
                mvp.DepartmentOID = moUser.ObjDepartment.DepartmentOID;
                mvp.PostOID = moUser.ObjPost.PostOID;
                if (mpsl.DelDPS(mvp) != 1)
                {
                    return;
                }
            }
            // Only a fully successful chain stores the new id and clears the input boxes.
            this.hidUserOid.Value = iret.ToString();
            ViewState["UserOid"] = iret.ToString();
            ltlAlert.Text = "alert('" + ConstData.RootAdminText + "添加成功');";
            this.txtUserId.Text = "";
            this.txtUserName.Text = "";
        }
        else if (iret == 0)
        {
            ltlAlert.Text = "alert('" + ConstData.RootAdminText + "添加失败');";
        }
        else if (iret == -10)
        {
            ltlAlert.Text = "alert('用户名已存在');";
        }
        DepartmentListBusiness mbi = new DepartmentListBusiness();
        bool bisSelect = false;
        if (ConstData.UserDepartmentIDs.ToString() == Request.QueryString["ReqDepoid"])
        {
            bisSelect = true;
        }
        // Rebinding rebuilds the rights list from the data source, so the checkbox ticks from this
        // postback are discarded.
        dlRight.DataSource = mbi.GetDPRightBl("CU", bisSelect);
        dlRight.DataBind();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Page_Load has already run for this postback, so clearing the hidden field puts the page
        // in add mode on the next request.
        this.hidUserOid.Value = "";
        this.txtUserId.Text = "";
        this.txtUserName.Text = "";
        ltlAlert.Text = "alert('取消成功');";
        DepartmentListBusiness mbi = new DepartmentListBusiness();
        bool bisSelect = false;
        if (ConstData.UserDepartmentIDs.ToString() == Request.QueryString["ReqDepoid"])
        {
            bisSelect = true;
        }
        dlRight.DataSource = mbi.GetDPRightBl("CU", bisSelect);
        dlRight.DataBind();
    }

    /// <summary>
    /// Re-applies the same lock rule that Page_Load uses in reset mode: a checked master box
    /// disables every item checkbox, and a cleared one enables them.
    /// </summary>
    protected void chkSetRight_CheckedChanged(object sender, EventArgs e)
    {
        if (this.chkSetRight.Checked == true)
        {
            for (int j = 0; j < dlRight.Items.Count; j++)
            {
                CheckBox m = (CheckBox)dlRight.Items[j].FindControl("chkSetRight");
                m.Enabled = false;
            }
        }
        else
        {
                for (int j = 0; j < dlRight.Items.Count; j++)
                {
                    CheckBox m = (CheckBox)dlRight.Items[j].FindControl("chkSetRight");
                    m.Enabled = true ;
                }
        }
    }
}
