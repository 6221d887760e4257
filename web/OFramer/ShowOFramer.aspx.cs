/*
 * Builds the page that embeds an ActiveX Office document control and opens the document at the URL
 * passed in the query string, read-only or editable. Page_Load runs once per request, in this
 * order: check login, read and clamp configuration, validate the query string, resolve the
 * control's ProgID and protection ability, then apply display rules for the calling source. Its
 * results land in protected string and int fields that the page class built from the markup can
 * read. A single early exit writes a red error message and stops the rest of the load.
 */
using System;
using System.Data;
using System.Configuration;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;

/// <summary>
/// 显示在线文档。
/// 打开 URL 地址指向的 Office 文档，自动选用相应的 Office 文档控件，允许查看或编辑。
/// </summary>
public partial class OFramer_ShowOFramer : System.Web.UI.Page
{
    /// <summary>
    /// Finished object tag, built at the end of Page_Load; its quotes are already escaped for a
    /// script string.
    /// </summary>
    protected string ocxJS = "";
    protected string rootUrl = "";
    protected string getUrl = "";
    protected string ofDocType = "2";
    protected string fileExt = ""; // 文件扩展名
    protected string progID = ""; // 文档控件的 ProgID
    /// <summary>
    /// Holds the text "true" or "false", not a bool, so it can be emitted into script as is.
    /// </summary>
    protected string isDocReadOnly = "";
    protected string userName = "";
    protected string wdPaperSize = "";
    protected string wdPaperWidth = "";
    protected string wdPaperHeight = "";
    protected string wdOrientation = "";
    protected string wdCMTopMargin = "";
    protected string wdCMBottomMargin = "";
    protected string wdCMLeftMargin = "";
    protected string wdCMRightMargin = "";
    protected string previewExitEventFunName = "";
    protected string printOKEventFunName = "";
    /// <summary>
    /// Random integer from 1234567 to 1234567889, regenerated on every request.
    /// </summary>
    protected string randomPass = "";
    /// <summary>
    /// "0" hides the bar and "-1" shows it; the same convention applies to showToolbars.
    /// </summary>
    protected string showMenubar = "0";
    protected string showToolbars = "-1";

    protected int trackrv = 0; // 是否有修订标记
    protected int showrv = 0; // 是否显示修订状态
    protected int canProtect = 0; // 文档控件是否能设置保护(系统配置的 TryProtectWhenReadOnly)
    protected int nWaitms; // 装载控件后尝试获取文档对象最长等候毫秒，在 web.config 中配置
    protected int nRVWaitms; // 装载文档后尝试获取正文编辑状态最长等候毫秒，在 web.config 中配置
    protected string _sc = ""; // 显示来源有不同处理，如：SPD 处理表单 
    // 是否检查 WPS 的界面设置（一直显示全部工具栏与编辑栏）
    protected int checkWPSUI = 0;
    // 是否提示 WPS 的 Microsoft Excel 中有一些单元格格式问题可能会导致文档被修复（导致使用者感到突然）
    protected int remindWPSETCellProblem = 0;

    /// <summary>
    /// Each early return leaves the remaining fields at their declared defaults.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // 禁用浏览器端缓存
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Response.Cache.SetExpires(DateTime.Now.AddDays(-1.0));
        Response.Cache.SetNoStore();

        // Appending "" turns a missing sc parameter into an empty string, so Trim and ToLower
        // cannot fail on null.
        _sc = (Request.QueryString["sc"] + "");
        _sc = _sc.Trim().ToLower();
        // Only the control install test ("dlocx") may run without a logged-in user.
        if (_sc != "dlocx")
        {
            if (NewAssistant.CurrentUserOID == 0)
            {
                NewAssistant.ClearResponseAndShowError(Response, "请登录。");
                return;
            }
        }

        if (NewAssistant.ParseConfigBoolean("OFramerCheckWPSUI", false))
        {
            checkWPSUI = 1;
        }
        if (NewAssistant.ParseConfigBoolean("OFramerRemindWPSETCellProblem", true))
        {
            remindWPSETCellProblem = 1;
        }

        // 装载控件后尝试获取文档对象最长等候毫秒
        nWaitms = NewAssistant.ParseConfigInt32("OFramernWaitms", 2000);
        // 装载文档后尝试获取正文编辑状态最长等候毫秒
        nRVWaitms = NewAssistant.ParseConfigInt32("OFramernRVWaitms", 1210);
        // Out-of-range settings fall back to the defaults rather than the nearest bound; for
        // example, 300 becomes 2000, not 500.
        if (nWaitms < 500 || nWaitms > 10000)
        {
            nWaitms = 2000;
        }
        if (nRVWaitms < 500 || nRVWaitms > 10000)
        {
            nRVWaitms = 1210;
        }

        string ocxVer = SysBizInfo.SysBizString.Instance.OFramerOCXVersion;
        // A version with no dot, or one starting with a dot, skips this check. An unparsable part
        // reads as 0, so "x.5" is rejected.
        if (ocxVer.IndexOf(".") > 0)
        {
            string[] ocxVers = ocxVer.Split('.');
            int n1, n2;
            int.TryParse(ocxVers[0], out n1);
            int.TryParse(ocxVers[1], out n2);
            // Versions below 2.1 are refused: "2.0" gives n1=2, n2=0 and is rejected, while "2.1"
            // and "3.0" pass.
            if (n1 < 2 || (n1 == 2 && n2 < 1))
            {
                Response.Clear();
                Response.Write("<SPAN STYLE=\"color:red\">站点配置文件中的 Office 控件版本已不被支持。</SPAN>");
                Response.End();
                return;
            }
        }

        // attr must be exactly 5 characters after trimming. Page_Load reads only the first
        // character (toolbars) and the second (editable) of it.
        if (Request.QueryString["geturl"] == null || Request.QueryString["geturl"].Trim() == "" || Request.QueryString["type"] == null || Request.QueryString["type"].Trim() == "" || Request.QueryString["attr"] == null || Request.QueryString["attr"].Trim() == "" || Request.QueryString["attr"].Trim().Length != 5)
        {
            Response.Clear();
            Response.Write("<SPAN STYLE=\"color:red\">参数无效。</SPAN>");
            try
            {
                // The return that follows stops Page_Load if End comes back or its exception is
                // swallowed here.
                Response.End();
            }
            catch { }
            return;
        }

        AttachedFileType xt;
        try
        {
            // Only a non-numeric type fails here. Any integer is cast to the enum, even if it
            // names no defined member.
            xt = (AttachedFileType)(int.Parse(Request.QueryString["type"].Trim()));
        }
        catch
        {
            Response.Clear();
            Response.Write("<SPAN STYLE=\"color:red\">无效的文档类型。</SPAN>");
            try
            {
                Response.End();
            }
            catch { }
            return;
        }
        // Editing a Word document needs a user name. Read-only views and other types do not.
        if (Request.QueryString["attr"].Trim().Substring(1, 1) != "0" && xt == AttachedFileType.Word
            && (Request.QueryString["user"] == null || Request.QueryString["user"].Trim() == ""))
        {
            Response.Clear();
            Response.Write("<SPAN STYLE=\"color:red\">不能编辑文档：用户姓名未知。</SPAN>");
            try
            {
                Response.End();
            }
            catch { }
            return;
        }

        rootUrl = SysBizInfo.SysBizString.Instance.WebRootFullUrl;
        getUrl = Request.QueryString["geturl"].Trim();
        ofDocType = Request.QueryString["type"].Trim();
        if (Request.QueryString["ext"] != null)
        {
            fileExt = Request.QueryString["ext"].Trim();
        }
        AttachType at = null;
        // Without an extension, or with one that AttachTypes does not know, progID stays empty and
        // canProtect stays 0 unless fpid sets them.
        if (fileExt.Length > 0) // 配置中心设置的文件扩展名对应的文档（不一定对，即存在由于扩展名与文档实际类型不一致导致的问题）
        {
            at = AttachTypes.Instance[fileExt];
        }
        if (at != null)
        {
            canProtect = at.TryProtectWhenReadOnly ? 1 : 0;
            progID = at.ProgID;
        }

        if (Request.QueryString["fpid"] != null && Request.QueryString["fpid"].Trim() != "") // CheckOFramerAttachTypes 调用时
        {
            // fpid overrides the configured ProgID. For the two Office ProgIDs, compared
            // case-insensitively, it also forces protection on; any other fpid keeps canProtect
            // from the extension lookup.
            progID = Request.QueryString["fpid"].Trim();
            if (progID.ToLower() == "word.document" || progID.ToLower() == "excel.sheet")
            {
                canProtect = 1; // Office 的保护设置在任何情况下都是可用的
            }
        }

        isDocReadOnly = "false";
        // attr "0" in the first position hides the toolbars, and "0" in the second makes the
        // document read-only.
        if (Request.QueryString["attr"].Trim().Substring(0, 1) == "0")
        {
            showToolbars = "0";
        }
        if (Request.QueryString["attr"].Trim().Substring(1, 1) == "0")
        {
            isDocReadOnly = "true";
        }

        // These source rules run after the attr flags and override them. spd, oldformprt and dlocx
        // always force read-only with both bars hidden. wkitem and viewms always show the toolbars
        // and show the menubar only when the document is editable.
        if (_sc == "spd") // 显示来源有不同处理，如：SPD 处理表单 
        {
            isDocReadOnly = "true";
            showMenubar = "0";
            showToolbars = "0";
        }
        else if (_sc == "oldformprt") // 打开旧式表单打印视图
        {
            isDocReadOnly = "true";
            showMenubar = "0";
            showToolbars = "0";
        }
        else if (_sc == "wkitem") // 工作项附件
        {
            showToolbars = "-1";

            if (isDocReadOnly == "true")
            {
                showMenubar = "0";
            }
            else
            {
                showMenubar = "-1";
            }
        }
        else if (_sc == "dlocx") // 测试本机能否安装控件
        {
            isDocReadOnly = "true";
            showMenubar = "0";
            showToolbars = "0";
        }
        else if (_sc == "viewms")
        {
            showToolbars = "-1";

            if (isDocReadOnly == "true")
            {
                showMenubar = "0";
            }
            else
            {
                showMenubar = "-1";
            }
        }

        // The paper and print values below are copied verbatim, only trimmed. Absent parameters
        // leave them empty.
        if (Request.QueryString["user"] != null)
        {
            userName = Request.QueryString["user"].Trim();
        }
        if (Request.QueryString["psize"] != null) // 页面大小
        {
            wdPaperSize = Request.QueryString["psize"].Trim();
        }
        if (Request.QueryString["cpw"] != null) // 自定义页面宽度
        {
            wdPaperWidth = Request.QueryString["cpw"].Trim();
        }
        if (Request.QueryString["cph"] != null) // 自定义页面高度
        {
            wdPaperHeight = Request.QueryString["cph"].Trim();
        }
        if (Request.QueryString["pagedir"] != null) // 打印方向
        {
            wdOrientation = Request.QueryString["pagedir"].Trim();
        }
        if (Request.QueryString["pagetm"] != null) // Top 页边距
        {
            wdCMTopMargin = Request.QueryString["pagetm"].Trim();
        }
        if (Request.QueryString["pagebm"] != null) // Bottom 页边距
        {
            wdCMBottomMargin = Request.QueryString["pagebm"].Trim();
        }
        if (Request.QueryString["pagelm"] != null) // Left 页边距
        {
            wdCMLeftMargin = Request.QueryString["pagelm"].Trim();
        }
        if (Request.QueryString["pagerm"] != null) // Right 页边距
        {
            wdCMRightMargin = Request.QueryString["pagerm"].Trim();
        }
        if (Request.QueryString["prvfun"] != null) // 退出打印预览后回调的 JS 函数名
        {
            previewExitEventFunName = Request.QueryString["prvfun"].Trim();
        }
        if (Request.QueryString["prtfun"] != null) // 退出打印对话框后回调的 JS 函数名
        {
            printOKEventFunName = Request.QueryString["prtfun"].Trim();
        }

        // 初始化参数

        string setting;
        int bufferSizeInKB;

        setting = System.Configuration.ConfigurationManager.AppSettings["OFramerBufferSizeInKB"];
        int.TryParse(setting, out bufferSizeInKB);
        // A missing or non-numeric setting parses to 0 and so becomes 64.
        if (bufferSizeInKB <= 0)
        {
            bufferSizeInKB = 64;
        }

        int frameHookPolicy = 0;
        setting = System.Configuration.ConfigurationManager.AppSettings["OFramerFrameHookPolicy"];
        if (!string.IsNullOrEmpty(setting))
        {
            // A non-numeric value parses to 0. Only numbers outside -1..2 are reset to 0.
            int.TryParse(setting, out frameHookPolicy);
            if (frameHookPolicy < -1 || frameHookPolicy > 2)
            {
                frameHookPolicy = 0;
            }
        }

        int activationPolicy = 1;
        setting = System.Configuration.ConfigurationManager.AppSettings["OFramerActivationPolicy"];
        if (!string.IsNullOrEmpty(setting))
        {
            // A non-numeric value parses to 0, which is inside 0..7, so it yields 0 rather than
            // the default 1. Only numeric values outside the range are reset to 1.
            int.TryParse(setting, out activationPolicy);
            if (activationPolicy < 0 || activationPolicy > 7)
            {
                activationPolicy = 1;
            }
        }


        // A missing or invalid showrv gives 0.
        int.TryParse(Request.QueryString["showrv"], out showrv);

        try
        {
            // Revision tracking needs the requested type and the configured extension type both to
            // be Word, with TrackRevisions enabled for that extension.
            if (xt == AttachedFileType.Word && at != null && at.FileType == AttachedFileType.Word
                 && at.TrackRevisions)
            {
                trackrv = 1;
            }
        }
        catch
        {
            trackrv = 0;
        }
        // Revisions can be shown only when tracking is on, so showrv is cleared otherwise.
        if (trackrv != 1)
        {
            showrv = 0;
        }

        // 控件标记写在页面脚本的 document.write 字符串中，引号需转义
        string ocxFormat = "<object id=\\\"OFramerOCX\\\" classid=\\\"clsid:82323931-7060-423B-9D06-AD1700706F1E\\\"";
        // {0} is the site root and {1} is the control version for the cab download.
        ocxFormat += " codebase=\\\"{0}/OFramer/OFramerControl.cab#version={1}\\\"";
        ocxFormat += " width=\\\"100%\\\" height=\\\"100%\\\">";
        ocxFormat += "<param name=\\\"Titlebar\\\" value=\\\"0\\\">";
        ocxFormat += "<param name=\\\"Menubar\\\" value=\\\"{2}\\\">";
        ocxFormat += "<param name=\\\"Toolbars\\\" value=\\\"{3}\\\">";
        ocxFormat += "<param name=\\\"BufferSizeInKB\\\" value=\\\"{4}\\\">";
        ocxFormat += "<param name=\\\"FrameHookPolicy\\\" value=\\\"{5}\\\">";
        ocxFormat += "<param name=\\\"ActivationPolicy\\\" value=\\\"{6}\\\">";
        // The maximum upload size comes from the site's current request length limit in KB.
        ocxFormat += "<param name=\\\"MaxUploadSizeInKB\\\" value=\\\"{7}\\\">";
        // This text sits inside the object element, so the browser shows it only when the control
        // cannot load.
        ocxFormat += "<SPAN STYLE=\\\"color:red\\\">";

        if (_sc == "dlocx") // 测试本机能否安装控件
        {
            ocxFormat += "不能装载易协 Office 文档控件，请按以上说明设置、安装。";
        }
        else
        {
            ocxFormat += "不能装载易协 Office 文档控件。请检查浏览器的安全设置(可到下载中心去下载、安装文档控件)。";
        }

        ocxFormat += "</SPAN>";
        ocxFormat += "</object>";

        ocxJS = string.Format(ocxFormat, rootUrl, SysBizInfo.SysBizString.Instance.OFramerOCXVersion.Replace(".", ","),
            showMenubar, showToolbars, bufferSizeInKB, frameHookPolicy, activationPolicy,
            NewAssistant.CurrentMaxRequestLengthInKB);

        byte[] randomBytes = new byte[4];
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
        {
            rng.GetBytes(randomBytes);
        }
        uint randomValue = BitConverter.ToUInt32(randomBytes, 0);
        // The modulus is 1234567890 - 1234567 = 1233333323, so the remainder lies in 0..1233333322
        // and fits in int. Adding 1234567 gives 1234567..1234567889; for example, a random value
        // of 1233333323 yields 1234567.
        randomPass = (1234567 + (int)(randomValue % (uint)(1234567890 - 1234567))).ToString();
    }
}
