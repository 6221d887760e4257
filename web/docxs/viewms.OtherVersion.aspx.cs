/*
 * Backs a page that previews an Office document from a document library. OnInit reads the query
 * string. For a non-public file it checks the current user's library roles for the oguid value,
 * redirects when none are found, and lowers edit mode to read without contributor rights. For a
 * public file it requires a password cookie instead. OnLoad then copies the file's record into the
 * page's fields and calls UpdateAttachInfoViewTimes, relying on the mode, advGuid and isPubFile
 * values that OnInit set first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using norviNia.Core.Utilities;
using norviNia.Core;
using norviNia.Core.SqlData;
using norviNia.Core.Data;
using norviNia.Core.DataAccess;

using norviNia.Utility;
using norviNia.Web.Business;

using Microsoft.Security.Application;

public partial class docxs_viewms : BaseMasterPage
{
    public string pageTitle = "Office文档预览";
    public string attachFileTitle = "";
    public string arcSaveBackUrl = "";

    protected bool justcnt = false;
    protected bool isPubFile = false;

    protected bool isHaveEditRights = false;

    protected string vwtimes = "24";

    protected bool isFileCheckIn = false;
    protected string mode = "edit";
    protected string fileTime = "";
    protected string revsstr = "";

    protected string advGuid = "";

    protected string fileDown = "";
    protected string fileSeg = "/";
    protected string fileName = "";

    protected string btnsDisplay = "";

    protected string fileKeyWords = "";
    protected string fileDesrcipt = "";

    protected string dltimes = "0";

    // 设置页面为无权限页面
    public void SetRedirectForNoRights(bool toNohaverightspage) 
    {
        C1RedirectHelper.SetAlert = true;
        // True picks the noaccess page and false the norole page; every call in this class passes
        // true.
        C1RedirectHelper.ToWhereAfterConfirm = toNohaverightspage ? "/main/noaccess.aspx" : "/main/norole.aspx";
    }

    public void SetContributeRightsFlag(bool isHaveRights)
    {
        this.isHaveEditRights = isHaveRights;
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        // Mode is null when "m" is absent, and the later downgrade check only changes a value of
        // exactly "edit".
        mode = Request.QueryString["m"];

        justcnt = Request.QueryString["justcnt"] == "1"; // JUST for view.

        isPubFile = Request.QueryString["iop"] == "1"; // isPubFile

        #region get the access rights

        if (!isPubFile)
        {
            // 检测访问权限，是否有权限访问
            CollaborationAccessRightManager cRightm = new CollaborationAccessRightManager(dbug);

            advGuid = Request.QueryString["oguid"]; // adver guid

            if (String.IsNullOrEmpty(advGuid))
            {
                // Keeps advGuid non-null, because OnLoad still passes it to ArcfsManager if the
                // request continues past this return.
                if (advGuid == null) advGuid = "";
                // Any exception from the redirect is swallowed, so OnInit still reaches the
                // return.
                try
                {
                    SetRedirectForNoRights(true);

                    RedirectNow();
                }
                catch (Exception)
                {
                }

                return;

            }

            C1RoleCollection roles = cRightm.GetArcLibsRolesIfUserHave(currentUserEmail, advGuid);

            // A user with no library roles gets a second lookup only if they are a group
            // administrator; anyone still without roles is redirected.
            if (roles.Count < 1)
            {
                // 全局群组管理员
                if (UserGroupHelper.IsUserGroupAdmin(GetUserNode())) roles = cRightm.GetArcLibsRolesIfUserHaveApi4Administrators(currentUserEmail, advGuid);

                if (roles.Count < 1)
                {
                    try
                    {
                        SetRedirectForNoRights(true);

                        RedirectNow();
                    }
                    catch (Exception)
                    {
                    }

                    return;
                }
            }

            // 如果在职文档库不是贡献者权限就设置为浏览模式
            if (mode == "edit" && !cRightm.IsHaveRightsOfSomething(roles, ROLENAMES_ARCPROJECT.CONTRIBUTES))
            {
                mode = "read";
            }


            // Public files skip this block, so isHaveEditRights stays false and btnsDisplay
            // becomes "none".
            SetContributeRightsFlag(cRightm.IsHaveRightsOfSomething(roles, ROLENAMES_ARCPROJECT.CONTRIBUTES));
        }

        #endregion

        #region initialize the relative variables

        fileName = Request.QueryString["guid"];
        arcSaveBackUrl = Request.QueryString["e_bkurl"];

        if (Request.QueryString["pn1"] != null && Request.QueryString["pn2"] != null)
        {
            // OnLoad later appends storagepath directly, so pn2 "a", pn1 "b" and storagepath "x"
            // give "a/bx"; without both parameters fileDown is just the storagepath.
            fileDown = Request.QueryString["pn2"] + "/" + Request.QueryString["pn1"];
        }

        // 如果不允许修改则关闭按钮
        btnsDisplay = isHaveEditRights ? "block": "none";

        #endregion

        #region 输入密码
        
        if (isPubFile)
        {
            // The dpwd cookie must equal POSTPSW; otherwise the visitor is sent to openpsw.aspx
            // with iop, justcnt, attent, guid and e_bkurl carried along.
            if (CookieHelper.ReadCookieValue("dpwd") != PublicKnowledgeManageHelper.POSTPSW)
            {
                C1Redirect.RedirectWith("openpsw.aspx?iop=1&justcnt=" + Request.QueryString["justcnt"] + "&attent=" + Request.QueryString["attent"] +
                    "&guid=" + Request.QueryString["guid"] + "&e_bkurl=" + Request.QueryString["e_bkurl"]);
            }
        }

        #endregion
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        ArcfsManager afm = new ArcfsManager(dbug);
        C1Set afset = afm.GetArcProjFileInfomationByFileName(Request.QueryString["guid"], imgw, advGuid, isPubFile);
        // With several rows the last row wins for each field except fileDown, which collects every
        // storagepath; with no rows the defaults, including the default pageTitle, remain.
        foreach (C1FieldList f in afset)
        {
            revsstr = f["arc_rev"];
            fileTime = f["updatefiledate"];
            attachFileTitle = f["title"];
            fileDown += f["storagepath"];
            isFileCheckIn = f["status"] == "1";
            vwtimes = f["vwtimes"];
            fileKeyWords = MultipleLanHelper.GetLanValue(f["keywords"]);
            fileDesrcipt = MultipleLanHelper.GetLanValue(f["descript"]);
            dltimes = f["dltimes"];

            pageTitle = attachFileTitle;
        }

        // Both branches pass the same advGuid, guid and isPubFile; only the third argument
        // differs, false when justcnt is "1" and true otherwise.
        if (justcnt)
        {
            ArcfsManager amf = new ArcfsManager(dbug);
            amf.UpdateAttachInfoViewTimes(advGuid, Request.QueryString["guid"], false, isPubFile);
        }
        else
        {
            ArcfsManager amf = new ArcfsManager(dbug);
            amf.UpdateAttachInfoViewTimes(advGuid, Request.QueryString["guid"], true, isPubFile);
        }
    }
}
