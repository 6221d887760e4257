/*
 * Lists the attachments of one work assignment, one process or one archived process. It renders
 * them as an icon grid or a table of HTML in attachesHtml, and it handles download, delete and
 * view-switch commands sent back by postback. On the first request it reads the query string and
 * stores the page mode, IDs, states and permission flags in ViewState. On a postback it reads a
 * command and its argument from form fields and acts on them. Every request that passes the checks
 * then loads the list, has getinfos build uploader, size and permission data for each file in the
 * same order, renders the list and registers scripts. Helper methods pick physical paths and
 * script call strings for each mode: assignment view, archive or process.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using norviNia.Core.Utilities;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Data;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta.Views;
using norviNia.Core.Engine;
using norviNia.Core.Database;
using norviNia.Core.BizProcess;
using norviNia.Core.EventMessage;

using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;

using norviNia.Utility;

public partial class CurWork_attches : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Shared configuration instance; it supplies the default attachment window size and the
    /// database command timeout.
    /// </summary>
    private SysBizInfo.SysBizString cfg = SysBizInfo.SysBizString.Instance;
    /// <summary>
    /// Business object used for every work item, process and attachment lookup and for deletion;
    /// after a failed call its Error text is shown to the user.
    /// </summary>
    private HandlerBll hdbll = new HandlerBll();
    private AsstBll asbll = new AsstBll();
    /// <summary>
    /// Its DeleteFiles member is passed to DelAttachedFile when attachments are deleted.
    /// </summary>
    private FileWrite fw = new FileWrite();

    /// <summary>
    /// Holds the table HTML built by BindIconView or BindListView. It is protected so the page
    /// markup, which compiles as a subclass, can emit it. It stays empty when the icon view has no
    /// attachments.
    /// </summary>
    protected string attachesHtml = "";

    /// <summary>
    /// Default width and height of the attachment window, copied from configuration on every
    /// request.
    /// </summary>
    protected int windefw;
    protected int windefh;

    #region Property

    /// <summary>
    /// Page mode kept in ViewState so it survives postbacks: view for a single assignment, monitor
    /// for a process or archive, and invalid until set on the first request. The other ViewState
    /// properties below follow the same pattern and return a fixed default while their key is
    /// missing.
    /// </summary>
    protected WkUIType uitype
    {
        get
        {
            if (ViewState["attchepage.uitype"] == null)
                return WkUIType.invalid;
            else
                return (WkUIType)ViewState["attchepage.uitype"];
        }
        set
        {
            ViewState["attchepage.uitype"] = value;
        }
    }

    /// <summary>
    /// Lower-cased, trimmed "source" query value. "wkitem" enables the editing rules, and "notice"
    /// hides the toolbar and the uploader details.
    /// </summary>
    protected string uisource
    {
        get
        {
            if (ViewState["attchepage.uisource"] == null)
                return "";
            else
                return (string)ViewState["attchepage.uisource"];
        }
        set
        {
            ViewState["attchepage.uisource"] = value;
        }
    }

    /// <summary>
    /// Holds "assign", "proc" or "archive". Here only "archive" changes behaviour: it suppresses
    /// the read-only mark on file names.
    /// </summary>
    protected string sourceType
    {
        get
        {
            if (ViewState["attchepage.sourceType"] == null)
                return "";
            else
                return (string)ViewState["attchepage.sourceType"];
        }
        set
        {
            ViewState["attchepage.sourceType"] = value;
        }
    }

    protected long assignOID
    {
        get
        {
            if (ViewState["attchepage.assignOID"] == null)
                return 0;
            else
                return (long)ViewState["attchepage.assignOID"];
        }
        set
        {
            ViewState["attchepage.assignOID"] = value;
        }
    }

    protected long procOID
    {
        get
        {
            if (ViewState["attchepage.procOID"] == null)
                return 0;
            else
                return (long)ViewState["attchepage.procOID"];
        }
        set
        {
            ViewState["attchepage.procOID"] = value;
        }
    }

    protected long archiveOID
    {
        get
        {
            if (ViewState["attchepage.archiveOID"] == null)
                return 0;
            else
                return (long)ViewState["attchepage.archiveOID"];
        }
        set
        {
            ViewState["attchepage.archiveOID"] = value;
        }
    }

    protected long bizOID
    {
        get
        {
            if (ViewState["attchepage.bizOID"] == null)
                return 0;
            else
                return (long)ViewState["attchepage.bizOID"];
        }
        set
        {
            ViewState["attchepage.bizOID"] = value;
        }
    }

    /// <summary>
    /// Set to 1 when a bundled push assignment has other performers; otherwise it stays 0.
    /// </summary>
    protected int multiPerformers
    {
        get
        {
            if (ViewState["attchepage.multiPerformers"] == null)
                return 0;
            else
                return (int)ViewState["attchepage.multiPerformers"];
        }
        set
        {
            ViewState["attchepage.multiPerformers"] = value;
        }
    }

    /// <summary>
    /// Copied from the work item only in the editable case. A value of 1 lets a business-bound
    /// assignment delete files uploaded by others; see getinfos and deleteattach.
    /// </summary>
    protected int attachDeleteMode
    {
        get
        {
            if (ViewState["attchepage.AttachDeleteMode"] == null)
                return 0;
            else
                return (int)ViewState["attchepage.AttachDeleteMode"];
        }
        set
        {
            ViewState["attchepage.AttachDeleteMode"] = value;
        }
    }

    protected ProcessState procState
    {
        get
        {
            if (ViewState["attchepage.procState"] == null)
                return ProcessState.invalid;
            else
                return (ProcessState)ViewState["attchepage.procState"];
        }
        set
        {
            ViewState["attchepage.procState"] = value;
        }
    }

    protected ActivityState actState
    {
        get
        {
            if (ViewState["attchepage.actState"] == null)
                return ActivityState.invalid;
            else
                return (ActivityState)ViewState["attchepage.actState"];
        }
        set
        {
            ViewState["attchepage.actState"] = value;
        }
    }

    /// <summary>
    /// Same as attachDeleteMode but for editing: 1 lets a business-bound assignment edit files
    /// uploaded by others.
    /// </summary>
    protected int attachEditMode
    {
        get
        {
            if (ViewState["attchepage.AttachEditMode"] == null)
                return 0;
            else
                return (int)ViewState["attchepage.AttachEditMode"];
        }
        set
        {
            ViewState["attchepage.AttachEditMode"] = value;
        }
    }

    protected bool canUpload
    {
        get
        {
            if (ViewState["attchepage.canUpload"] == null)
                return false;
            else
                return (bool)ViewState["attchepage.canUpload"];
        }
        set
        {
            ViewState["attchepage.canUpload"] = value;
        }
    }

    protected bool canDelete
    {
        get
        {
            if (ViewState["attchepage.canDelete"] == null)
                return false;
            else
                return (bool)ViewState["attchepage.canDelete"];
        }
        set
        {
            ViewState["attchepage.canDelete"] = value;
        }
    }

    protected bool canViewAll
    {
        get
        {
            if (ViewState["attchepage.canViewAll"] == null)
                return false;
            else
                return (bool)ViewState["attchepage.canViewAll"];
        }
        set
        {
            ViewState["attchepage.canViewAll"] = value;
        }
    }

    protected bool showAllAttaches
    {
        get
        {
            if (ViewState["attchepage.showAllAttaches"] == null)
                return false;
            else
                return (bool)ViewState["attchepage.showAllAttaches"];
        }
        set
        {
            ViewState["attchepage.showAllAttaches"] = value;
        }
    }

    /// <summary>
    /// Defaults to true, so the icon grid shows until the first request reads the configured
    /// default or the user switches view.
    /// </summary>
    protected bool viewByIcons
    {
        get
        {
            if (ViewState["attchepage.viewByIcons"] == null)
                return true;
            else
                return (bool)ViewState["attchepage.viewByIcons"];
        }
        set
        {
            ViewState["attchepage.viewByIcons"] = value;
        }
    }

    /// <summary>
    /// Defaults to true. It becomes false only for a running "wkitem" assignment, which is the one
    /// case where viewAttach may open files for editing.
    /// </summary>
    protected bool assignFileReadOnly
    {
        get
        {
            if (ViewState["attchepage.assignFileReadOnly"] == null)
                return true;
            else
                return (bool)ViewState["attchepage.assignFileReadOnly"];
        }
        set
        {
            ViewState["attchepage.assignFileReadOnly"] = value;
        }
    }

    /// <summary>
    /// Process start time; together with procOID it locates process attachment files on disk.
    /// </summary>
    protected DateTime procStartTime
    {
        get
        {
            if (ViewState["attchepage.procStartTime"] == null)
                return DateTime.MinValue;
            else
                return (DateTime)ViewState["attchepage.procStartTime"];
        }
        set
        {
            ViewState["attchepage.procStartTime"] = value;
        }
    }

    /// <summary>
    /// Process end time, used instead of the start time to locate archive attachment files. It
    /// stays MinValue in view mode.
    /// </summary>
    protected DateTime procEndTime
    {
        get
        {
            if (ViewState["attchepage.procEndTime"] == null)
                return DateTime.MinValue;
            else
                return (DateTime)ViewState["attchepage.procEndTime"];
        }
        set
        {
            ViewState["attchepage.procEndTime"] = value;
        }
    }

    #endregion

    /// <summary>
    /// Width in pixels the grid may fill, taken from the pagew query value or the client screen
    /// width, and never below 300.
    /// </summary>
    private int pagew = 0;
    private int attachiconwidth = 0;
    /// <summary>
    /// Number of icon columns per grid row, never fewer than 5.
    /// </summary>
    private int maxcols = 0;
    private bool useSmallImg = false;
    /// <summary>
    /// Loaded only on the first request. On postbacks these stay null and the ViewState copies are
    /// used instead.
    /// </summary>
    private WorkItem wkItem = null;
    private Process procItem = null;

    private DatabaseHelper _dbHelper = null;

    protected string bardisplay = "block";

    /// <summary>
    /// Runs on every request: it sets up layout, resolves the context on the first request or runs
    /// a posted command, and then always rebuilds the attachment HTML.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expire at once and forbid caching, so the list is rebuilt after uploads and deletions.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Stops before any parameter work when no user is signed in; the message asks the user to
        // log in.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // A missing or unparsable pagew falls back to screen width minus 20. Example: pagew=1000
        // with attachiconwidth=100 gives 10 columns; pagew=420 gives 4, which is raised to 5.
        int.TryParse(Request.QueryString["pagew"], out pagew);
        if (pagew <= 0)
        {
            pagew = NewAssistant.ClientScreenWidth - 20;
        }
        if (pagew < 300)
        {
            pagew = 300;
        }

        // Values under 20 are raised to 20, which also keeps the division below from dividing by
        // zero.
        attachiconwidth = NewAssistant.ParseConfigInt32("attachiconwidth", 100);
        if (attachiconwidth < 20)
        {
            attachiconwidth = 20;
        }
        maxcols = pagew / attachiconwidth;
        if (maxcols < 5)
        {
            maxcols = 5;
        }

        useSmallImg = NewAssistant.ParseConfigBoolean("attachiconsmallimg", false);

        windefw = cfg.attachwindefw;
        windefh = cfg.attachwindefh;

        // One helper per request; getinfos and the archive lookup both get connections from it.
        _dbHelper = new DatabaseHelper(cfg.DBCommandTimeout);

        // The first request stores everything from the query string in ViewState; postbacks rely
        // on those stored values.
        if (!IsPostBack)
        {
            uisource = Request.QueryString["source"] + "";
            uisource = uisource.Trim().ToLower();

            // Order matters: an "assign" value selects view mode, but "proc" or "archive"
            // overrides it. A URL carrying both assign and proc is therefore treated as monitor.
            if (Request.QueryString["assign"] != null)
            { uitype = WkUIType.view; }

            if (Request.QueryString["proc"] != null || Request.QueryString["archive"] != null)
            { uitype = WkUIType.monitor; }

            if (uitype == WkUIType.invalid)
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
                return;
            }


            // Unparsable values become 0, because TryParse writes 0 on failure; the same temporary
            // variable is reused for each value.
            long temp_oid = 0;
            long.TryParse(Request.QueryString["assign"], out temp_oid);
            assignOID = temp_oid;
            long.TryParse(Request.QueryString["proc"], out temp_oid);
            procOID = temp_oid;
            long.TryParse(Request.QueryString["archive"], out temp_oid);
            archiveOID = temp_oid;

            // Only a negative archive ID is rejected here; 0 passes and falls through to the
            // procOID check further down.
            if ((uisource == "notice") && (archiveOID < 0))
            {
                NewAssistant.ClearResponseAndShowError(Response, "通知公告附件参数错误。");
                return;
            }

            if (uitype == WkUIType.view)
            {
                //登记工作“视图”界面传来的相关参数，权限验证之类

                if (assignOID <= 0)
                {
                    NewAssistant.ClearResponseAndShowError(Response, null);
                    return;
                }

                // Loads the assignment with its related data. Null means the assignment could not
                // be read, and hdbll.Error says why.
                wkItem = hdbll.GetWorkItem(assignOID, true, true, true);
                if (wkItem == null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                    return;
                }
                if (wkItem.ActivityType == ActivityType.BundledPush && wkItem.OtherPerformers.Count > 0)
                {
                    multiPerformers = 1;
                }

                sourceType = "assign";

                // These copies keep the assignment's process context for postbacks, when wkItem is
                // no longer loaded.
                procOID = wkItem.ProcessOID;
                bizOID = wkItem.BizOID;
                procState = wkItem.ProcState;
                actState = wkItem.ActState;
                procStartTime = wkItem.ProcessStartTime;

                // Editing is unlocked only for the work item source with a running process, a
                // running activity, and an assignment that is running or completed. Every other
                // combination keeps the read-only defaults, with canUpload and canDelete false.
                if ((uisource == "wkitem") && (wkItem.ProcState == ProcessState.running)
                    && (wkItem.ActState == ActivityState.running)
                    && (wkItem.State == AssignmentState.running || wkItem.State == AssignmentState.completed))
                {
                    assignFileReadOnly = false;

                    attachDeleteMode = wkItem.AttachDeleteMode;
                    attachEditMode = wkItem.AttachEditMode;
                    // Upload is allowed when the process has no business object, or when it has
                    // one and the activity's upload mode is 1.
                    canUpload = bizOID <= 0 || (bizOID > 0 && wkItem.AttachUploadMode == 1);

                    canDelete = true;

                    canViewAll = false;
                }
            }
            else
            {
                //登记过程监控界面传来的相关参数
                sourceType = "proc";

                //历史数据和监控显示。
                if (archiveOID > 0)
                {
                    // Archive requests find the process through the archive row; a deleted or
                    // missing row gives a null scalar and the page stops.
                    sourceType = "archive";

                    // Ending the response raises ThreadAbortException, which is swallowed so it is
                    // not reported as a lookup failure.
                    try
                    {
                        object result = this._dbHelper.ExecuteScalar(string.Format(
                            @"select t.processoid from frm_archives t where t.oid = {0} and t.isdeleted = 0", archiveOID));
                        if (result == null)
                        {
                            NewAssistant.ClearResponseAndShowError(Response, "档案不存在。");
                            return;
                        }
                        procOID = Convert.ToInt64(result);
                    }
                    catch (System.Threading.ThreadAbortException)
                    { }
                    catch (Exception ex)
                    {
                        NewAssistant.ClearResponseAndShowError(Response, "无法获取档案信息：" + ex.Message);
                        return;
                    }
                }

                // Reached with no usable process: proc was missing or unparsable, or the archive
                // lookup gave a non-positive ID.
                if (procOID <= 0)
                {
                    NewAssistant.ClearResponseAndShowError(Response, null);
                    return;
                }

                // Monitor mode never sets actState, so it stays invalid and the running checks for
                // delete and edit always fail here.
                procItem = hdbll.getproc(procOID);
                if (procItem == null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                    return;
                }

                bizOID = procItem.BizOID;
                procState = procItem.State;
                procStartTime = procItem.StartTime;
                procEndTime = procItem.EndTime;
            }


            // Both are reset only on the first request; later postbacks keep whatever view the
            // user switched to.
            viewByIcons = NewAssistant.ParseConfigBoolean("ViewAttachesByIconsDefault", true);
            showAllAttaches = false;
        }
        else
        {
            // Postback commands arrive in two form fields set by client script: a command name and
            // its argument. Unknown commands fall through, and the list is simply rebuilt.
            string fieldCmd = Request.Form["fieldCmd"] + "";
            string fieldArg = Request.Form["fieldArg"] + "";
            fieldCmd = fieldCmd.ToLower().Trim();
            fieldArg = fieldArg.Trim();

            if (fieldCmd == "switchview")
            {
                // Any argument other than "byicon", ignoring case, selects the list view.
                if (string.Equals(fieldArg, "byicon", StringComparison.OrdinalIgnoreCase))
                {
                    viewByIcons = true;
                }
                else
                {
                    viewByIcons = false;
                }
            }

            if (fieldCmd == "download" && fieldArg.Length > 0)
            {
                Int64 oid = 0;
                string filename = "";

                // Argument format is "oid|name". Example: "123|report.doc" parses 123, and the
                // name is everything after the first 4 characters, so a name that contains '|' is
                // kept whole. A parse error raises an alert and leaves oid at 0, which skips the
                // download.
                try
                {
                    oid = Int64.Parse(fieldArg.Split('|')[0]);
                    filename = fieldArg.Substring(oid.ToString().Length + 1);
                }
                catch (Exception ex)
                {
                    NewAssistant.Alert(this, string.Format("参数错误：{0}", ex.Message));
                }

                if (oid > 0 && filename.Length > 0)
                {
                    downloadfile(oid, filename);
                }
            }

            if (fieldCmd == "delete" && fieldArg.Length > 0)
            {
                List<Int64> fileOIDs = new List<Int64>();
                List<string> fileNames = new List<string>();

                // Argument format is a comma-separated list of "oid|name" pairs, e.g.
                // "12|a.doc,15|b.txt". If a pair lacks its name, its OID is added before the
                // exception, so the two counts differ and nothing is deleted.
                try
                {
                    string[] fa = fieldArg.Split(',');
                    foreach (string s in fa)
                    {
                        string[] ss = s.Split('|');
                        fileOIDs.Add(Int64.Parse(ss[0]));
                        fileNames.Add(ss[1]);
                    }
                }
                catch (Exception ex)
                {
                    NewAssistant.Alert(this, string.Format("参数错误：{0}", ex.Message));
                }

                if (fileOIDs.Count > 0 && fileNames.Count == fileOIDs.Count)
                {
                    deleteattach(fileOIDs, fileNames);
                }
            }
        }

        // Notice pages hide the toolbar through bardisplay, which the markup reads.
        if (uisource == "notice")
        {
            bardisplay = "none";
        }

        // Built on every request after any command has run, so the page reflects deletions just
        // made.
        List<AttachInfo> attachInfos;
        {
            AttachedFileList attachList = null;
            if (uitype == WkUIType.view)
            {
                // Processes with IDs up to the configured lastOldOID always use the activity-wide
                // list. Newer business-bound processes show only this assignment's files unless
                // showAllAttaches is set.
                if (NewAssistant.lastOldOID > 0 && procOID <= NewAssistant.lastOldOID)
                {
                    attachList = hdbll.GetActAttachedFiles(assignOID);
                }
                else if (bizOID > 0)
                {
                    if (showAllAttaches)
                    {
                        attachList = hdbll.GetActAttachedFiles(assignOID);
                    }
                    else
                    {
                        attachList = hdbll.GetAssginAttachedFiles(assignOID);
                    }
                }
                else
                {
                    attachList = hdbll.GetActAttachedFiles(assignOID);
                }
            }
            else
            {
                if (archiveOID > 0)
                {
                    attachList = hdbll.GetArchiveAttaches(archiveOID);
                }
                else
                {
                    attachList = hdbll.Getprcattaches(procOID);
                }
            }

            // A null list means the lookup failed; an empty list is still rendered.
            if (attachList == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, this.hdbll.Error);
                return;
            }

            // attachInfos runs parallel to attachList: entry i describes file i, and both
            // renderers index them together.
            attachInfos = getinfos(attachList);

            // Notice pages always use the icon grid and skip the styling of the view buttons.
            if (uisource == "notice")
            {
                BindIconView(attachList, attachInfos);
            }
            else if (viewByIcons)
            {
                imgbtnByIcon.BorderStyle = BorderStyle.Inset;
                imgbtnByIcon.BorderWidth = Unit.Pixel(1);
                imgbtnByList.BorderStyle = BorderStyle.None;
                imgbtnByList.BorderWidth = Unit.Pixel(0);

                BindIconView(attachList, attachInfos);
            }
            else
            {
                imgbtnByIcon.BorderStyle = BorderStyle.None;
                imgbtnByIcon.BorderWidth = Unit.Pixel(0);
                imgbtnByList.BorderStyle = BorderStyle.Inset;
                imgbtnByList.BorderWidth = Unit.Pixel(1);

                BindListView(attachList, attachInfos);
            }

            // Registers the client-side attachment type function, then tells the parent window how
            // many attachments were listed.
            ClientScript.RegisterClientScriptBlock(this.GetType(), "jsAttachTypeClientFunction",
                AttachTypes.Instance.GetClientFunctionJS(true));

            ClientScript.RegisterStartupScript(this.GetType(), "js_setcountinparent",
                "setcountinparent('" + attachList.Count.ToString() + "');", true);
        }
    }

    /// <summary>
    /// Display data for one file, computed by getinfos: permissions, uploader department and name,
    /// and formatted size.
    /// </summary>
    [Serializable]
    private class AttachInfo
    {
        internal bool candel = false;
        internal bool canedit = false;
        internal string uploaderDeptName = "";
        internal string uploaderName = "";
        internal string fileSize = "";
    }

    /// <summary>
    /// 获取文件上传人信息
    /// </summary>
    /// <param name="attachList"></param>
    /// <returns></returns>
    private List<AttachInfo> getinfos(AttachedFileList attachList)
    {
        // Builds one AttachInfo per file in list order. With no files it returns an empty list
        // without touching the database.
        List<AttachInfo> myInfos = new List<AttachInfo>();

        if (attachList.Count == 0)
        {
            return myInfos;
        }

        DbConnection connection = null;

        try
        {
            // One connection and command serve every name lookup in the loop, and the finally
            // block closes the connection even on failure.
            connection = this._dbHelper.CreateConnection();
            connection.Open();

            DbCommand _dbCommand = connection.CreateCommand();

            // Caches keyed by post OID and user OID, so each uploader is looked up once per
            // request; ten files from one uploader cost one department query and one name query.
            Dictionary<long, string> deptNames = new Dictionary<long, string>();
            Dictionary<long, string> userNames = new Dictionary<long, string>();

            for (int i = 0; i < attachList.Count; i++)
            {
                AttachedFile afile = attachList[i];

                AttachInfo myInfo = new AttachInfo();

                if (!deptNames.ContainsKey(afile.UploadUserPostOID))
                {
                    deptNames[afile.UploadUserPostOID] =
                        PublicAssistant.GetDeptPathByPostOID(_dbCommand, afile.UploadUserPostOID, false);
                }
                myInfo.uploaderDeptName = deptNames[afile.UploadUserPostOID];

                if (!userNames.ContainsKey(afile.UploadUserOID))
                {
                    userNames[afile.UploadUserOID] =
                        PublicAssistant.GetUserNames(_dbCommand, new long[] { afile.UploadUserOID })[0];
                }
                myInfo.uploaderName = userNames[afile.UploadUserOID];

                // The size is read from the physical file located for the current mode.
                string filePathName = getAttachPathName(afile);
                myInfo.fileSize = BaseHelper.FormatFileSizeInKB(filePathName);

                // Deleting needs a running process and activity, plus one of: the file was
                // uploaded by this assignment; there is no business object and the CanDelAllAttach
                // setting is true; or there is a business object and attachDeleteMode is 1.
                // Because && binds tighter than ||, the last two are separate alternatives.
                // deleteattach checks the same rule again on postback.
                myInfo.candel = (procState == ProcessState.running && actState == ActivityState.running)
                    && (afile.UploadAssignOID == assignOID || (bizOID <= 0 && NewAssistant.ParseConfigBoolean("CanDelAllAttach", false)
                    || (bizOID > 0 && attachDeleteMode == 1)));

                // Editing needs a running process and activity, plus one of: the file was uploaded
                // by this assignment, there is no business object, or there is a business object
                // and attachEditMode is 1.
                myInfo.canedit = (procState == ProcessState.running && actState == ActivityState.running)
                    && (afile.UploadAssignOID == assignOID
                    || (bizOID <= 0 || (bizOID > 0 && attachEditMode == 1)));

                myInfos.Add(myInfo);
            }
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            // On failure the error is shown and the list built so far is returned.
            NewAssistant.ClearResponseAndShowError(Response, "无法获取附件上传人等信息：" + ex.Message);
        }
        finally
        {
            if (connection != null && connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
        }

        return myInfos;
    }
    
    /// <summary>
    /// Lays files out as a grid. Each file takes three cells in an icon row (icon, checkbox or
    /// blank, download button) and one three-column name cell in the row below. An empty list
    /// leaves attachesHtml untouched.
    /// </summary>
    private void BindIconView(AttachedFileList attachList, List<AttachInfo> attachInfos)
    {
        if (attachList.Count == 0)
        {
            return;
        }

        // The numbered placeholders are filled for each file with string.Format. The id used in
        // attname_ and attchk_ is the file OID, or the file's index when the OID is not positive.
        string attachHtmlImg = "<td class=\"attach_icontd_img\">";
        attachHtmlImg +=
            "<img onclick=\"wkcomm_viewtitle('查看附件信息', document.all.attname_{0})\" title=\"点击查看附件信息\" src=\"{1}\" border=\"0\" style=\"cursor: hand;\" />";
        attachHtmlImg += "</td>";

        string attachHtmlChk = "<td class=\"attach_icontd_chk\" valign=\"middle\">";
        attachHtmlChk += "<input id=\"attchk_{0}\" name=\"attchk_{0}\" type=\"checkbox\" style=\"cursor: hand;\" />";
        attachHtmlChk += "</td>";

        string attachHtmlChkNot = "<td class=\"attach_icontd_chk\" valign=\"middle\">";
        attachHtmlChkNot += "<input type=\"checkbox\" disabled/>";
        attachHtmlChkNot += "</td>";

        string attachHtmlDl = "<td class=\"attach_icontd_dl\">";
        attachHtmlDl +=
            "<img title=\"点击下载附件\" src=\"{0}\" border=\"0\" style=\"cursor: hand;\" onclick=\"{1}\" />";
        attachHtmlDl += "</td>";

        string attachHtmlName = "<td ";
        // When attachiconwidth is set to "?", clicking a name cell shows its client width in an
        // alert, which helps choose a width value.
        if (ConfigurationManager.AppSettings["attachiconwidth"] == "?")
        {
            attachHtmlName += " onclick=\"alert(this.clientWidth)\" ";
        }
        attachHtmlName += " class=\"attach_icontd_name\" colspan=\"3\" valign=\"top\">";
        attachHtmlName +=
            "<a href=\"javascript:\"><span id=\"attname_{0}\" class=\"attach_icontd_namespan\" title=\"{1}\" onclick=\"{2}\">{3}</span></a>";
        attachHtmlName += "<input id=\"hdattname_{0}\" type=\"hidden\" value=\"{4}\" />";
        attachHtmlName += "</td>";

        int cols_max = 0;
        int rows_max = 1;

        // Example: 23 files with maxcols 10 give cols_max 10 and rows_max 2, raised to 3 because
        // 20 < 23. With 4 files, cols_max is 4 and there is one row.
        if (attachList.Count <= maxcols)
        {
            cols_max = attachList.Count;
        }
        else
        {
            cols_max = maxcols;
            rows_max = attachList.Count / cols_max;
            if (cols_max * rows_max < attachList.Count)
            {
                rows_max++;
            }
        }

        attachesHtml = "<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">";

        int pIDX = 0;

        // Each grid line needs two table rows, so r runs to rows_max * 2. Even r writes icons and
        // odd r writes names for the same files, and pIDX advances only after the name row.
        for (int r = 0; r < rows_max * 2; r++)
        {
            attachesHtml += "<tr>";

            if (r % 2 == 0)
            {
                //文件图标一行
                for (int c = pIDX; c < (pIDX + cols_max); c++)
                {
                    // Past the last file, three blank cells keep the rows aligned.
                    if (c < attachList.Count)
                    {
                        AttachedFile attachFile = attachList[c];
                        AttachType attType = AttachTypes.Instance[attachFile.FileExt];
                        AttachInfo attachInfo = attachInfos[c];

                        attachesHtml
                            += string.Format(attachHtmlImg, attachFile.OID > 0 ? attachFile.OID : c,
                                ".." + (useSmallImg ? attType.SmallImageURL : attType.BigImageURL));

                        // The checkbox column appears only for a running "wkitem" assignment view.
                        // A checkbox is enabled only when the file may be deleted and has a
                        // positive OID, because the delete command posts those OIDs.
                        if ((uitype == WkUIType.view)
                            && (uisource == "wkitem")
                            && (procState == ProcessState.running && actState == ActivityState.running))
                        {
                            attachesHtml
                                += string.Format(attachInfo.candel && attachFile.OID > 0 ? attachHtmlChk : attachHtmlChkNot
                                , attachFile.OID > 0 ? attachFile.OID : c);
                        }
                        else
                        {
                            attachesHtml += "<td>&nbsp;</td>";
                        }

                        attachesHtml +=
                            string.Format(attachHtmlDl, "../Images/FileType/" + (useSmallImg ? "dl_small.gif" : "dl_big.gif"),
                                getDownloadJSFun(attachFile));
                    }
                    else
                    {
                        for (int fw = 0; fw < 3; fw++)
                        {
                            attachesHtml += "<td>&nbsp;</td>";
                        }
                    }
                }
            }
            else
            {
                //文件名称一行
                for (int c = pIDX; c < (pIDX + cols_max); c++)
                {
                    if (c < attachList.Count)
                    {
                        AttachedFile attachFile = attachList[c];
                        AttachType attType = AttachTypes.Instance[attachFile.FileExt];
                        AttachInfo attachInfo = attachInfos[c];

                        string attachInfoString = "";

                        // Notice attachments omit uploader and time. The upload step line is added
                        // only for business-bound processes.
                        if (uisource != "notice")
                        {
                            attachInfoString = "【上传人员】：{0}\r\n【上传时间】：{1}";
                            attachInfoString = string.Format(attachInfoString,
                                        attachInfo.uploaderDeptName + " " + attachInfo.uploaderName,
                                        attachFile.UploadTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            if (bizOID > 0)
                            {
                                attachInfoString += string.Format("\r\n【上传环节】：{0}", attachFile.UploadActivityName);
                            }

                            attachInfoString += "\r\n";
                        }

                        attachInfoString += string.Format("【文件类型】：{0}\r\n【文件大小】：{1}\r\n【文件名称】：{2}",
                            attType.Title2, attachInfo.fileSize, attachFile.Title + attachFile.FileExt
                                    + ((attachFile.IsReadOnly && sourceType != "archive") ? "(只读)" : ""));

                        // The display name is shortened by the configured left and right cut
                        // lengths with an ellipsis; the full name goes in the tooltip and the
                        // hidden input.
                        string attachFileName = BaseHelper.CutStringByByteLen(attachFile.Title,
                                                NewAssistant.ParseConfigInt32("attachiconnamecutl", 30),
                                                NewAssistant.ParseConfigInt32("attachiconnamecutr", 10), "…");

                        attachesHtml += string.Format(attachHtmlName,
                            attachFile.OID > 0 ? attachFile.OID : c,
                            NewAssistant.GetHtmlTitleAttrValString(attachInfoString, false),
                            getViewAttachJSFun(attachFile, attachInfo),
                            NewAssistant.ReplaceForInnerText(attachFileName + attachFile.FileExt),
                            HttpUtility.HtmlAttributeEncode(attachFile.Title + attachFile.FileExt));
                    }
                    else
                    {
                        for (int fw = 0; fw < 3; fw++)
                        {
                            attachesHtml += "<td>&nbsp;</td>";
                        }
                    }
                }

                // Moves to the next block of cols_max files once both rows of a grid line are
                // written.
                pIDX += cols_max;
            }

            attachesHtml += "</tr>";
        }

        attachesHtml += "</table>";
    }
    
    /// <summary>
    /// Renders a table whose header row is always present. The optional checkbox and upload step
    /// columns use the same conditions in the header and the rows, so the cells line up.
    /// </summary>
    private void BindListView(AttachedFileList attachList, List<AttachInfo> attachInfos)
    {
        attachesHtml = "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        //标题行

        attachesHtml += "<tr class=\"dsRowHead\">";
        if ((uitype == WkUIType.view) && (uisource == "wkitem")
            && (procState == ProcessState.running && actState == ActivityState.running))
        {
            attachesHtml += string.Format("<td class=\"dsCellHead\" style=\"width: 20px;\" nowrap>{0}</td>", "&nbsp;");
        }
        attachesHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "文件名称");
        attachesHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "文件类型");
        attachesHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "文件大小");
        attachesHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "上传人");
        if (bizOID > 0)
        {
            attachesHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "上传环节");
        }
        attachesHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "上传时间");
        attachesHtml += string.Format("<td class=\"dsCellHead\" style=\"width: 20px;\" nowrap>{0}</td>", "&nbsp;");
        attachesHtml += "</tr>";

        // An empty list still yields a header-only table.
        if (attachList.Count == 0)
        {
            attachesHtml += "</table>";
            return;
        }

        string attachHtmlChk = "<td class=\"dsCell{0}\" style=\"width: 20px;\" nowrap>";
        attachHtmlChk += "<input id=\"attchk_{1}\" name=\"attchk_{1}\" type=\"checkbox\" style=\"cursor: hand;\" />";
        attachHtmlChk += "</td>";

        string attachHtmlChkNot = "<td class=\"dsCell{0}\" style=\"width: 20px;\" nowrap>";
        attachHtmlChkNot += "<input type=\"checkbox\" disabled/>";
        attachHtmlChkNot += "</td>";

        string attachHtmlName = "<td class=\"dsCell{0}\">";
        attachHtmlName +=
            "<a href=\"javascript:\"><img src=\"{1}\" border=\"0\"/><span class=\"norlabel\" onclick=\"{2}\">{3}</span></a>";
        attachHtmlName += "<input id=\"hdattname_{4}\" type=\"hidden\" value=\"{5}\" />";
        attachHtmlName += "</td>";

        string attachHtmlDl = "<td class=\"dsCell{0}\" style=\"width: 20px;\" nowrap>";
        attachHtmlDl +=
            "<img title=\"点击下载附件\" src=\"{1}\" border=\"0\" style=\"cursor: hand;\" onclick=\"{2}\" />";
        attachHtmlDl += "</td>";

        string attachHtmlN = "<td class=\"dsCell{0}\">{1}</td>";
        string attachHtml = "<td class=\"dsCell{0}\" nowrap>{1}</td>";

        for (int i = 0; i < attachList.Count; i++)
        {
            string rowClass = "";
            // Odd rows get the "Alt" class suffix for striping; the mouse handlers swap the class
            // while the row is hovered.
            if (i % 2 != 0)
            {
                rowClass = "Alt";
            }
            attachesHtml +=
                string.Format(
                    "<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">",
                    rowClass);

            AttachedFile attachFile = attachList[i];
            AttachType attType = AttachTypes.Instance[attachFile.FileExt];
            AttachInfo attachInfo = attachInfos[i];

            if ((uitype == WkUIType.view) && (uisource == "wkitem")
                && (procState == ProcessState.running && actState == ActivityState.running))
            {
                attachesHtml
                    += string.Format(attachInfo.candel && attachFile.OID > 0 ? attachHtmlChk : attachHtmlChkNot
                        , rowClass, attachFile.OID > 0 ? attachFile.OID : i);
            }

            // The read-only suffix is added after escaping, and left off for archives.
            attachesHtml
                += string.Format(attachHtmlName,
                    rowClass,
                    ".." + attType.SmallImageURL,
                    getViewAttachJSFun(attachFile, attachInfo),
                    NewAssistant.ReplaceForInnerText(attachFile.Title + attachFile.FileExt)
                        + ((attachFile.IsReadOnly && sourceType != "archive") ? "(只读)" : ""),
                    attachFile.OID > 0 ? attachFile.OID : i,
                    HttpUtility.HtmlAttributeEncode(attachFile.Title + attachFile.FileExt));

            attachesHtml += string.Format(attachHtml, rowClass, attType.Title2);
            attachesHtml += string.Format(attachHtml, rowClass, attachInfo.fileSize);
            attachesHtml += string.Format(attachHtmlN, rowClass, attachInfo.uploaderDeptName + " " + attachInfo.uploaderName);

            if (bizOID > 0)
            {
                attachesHtml += string.Format(attachHtmlN, rowClass, NewAssistant.ReplaceForInnerText(attachFile.UploadActivityName));
            }

            attachesHtml += string.Format(attachHtml, rowClass, attachFile.UploadTime.ToString("yyyy-MM-dd HH:mm:ss"));

            attachesHtml += string.Format(attachHtmlDl, rowClass,
                "../Images/FileType/dl_small.gif",
              getDownloadJSFun(attachFile));
            attachesHtml += "</tr>";
        }

        attachesHtml += "</table>";
    }

    /// <summary>
    /// 获取附件物理路径
    /// </summary>
    /// <param name="attachFile"></param>
    /// <returns></returns>
    private string getAttachPathName(AttachedFile attachFile)
    {
        // Assignment files are located from the file record itself, archive files by process and
        // end time, and process files by process and start time.
        if (uitype == WkUIType.view)
        {
            return NewAssistant.GetActivityAttachFilePathName(attachFile);
        }

        if (archiveOID > 0)
        {
            return NewAssistant.GetArchiveAttachFilePathName(procOID, procEndTime, attachFile.FileName);
        }

        return NewAssistant.GetProcessAttachFilePathName(procOID, procStartTime, attachFile.FileName);
    }

    /// <summary>
    /// 查看附件
    /// </summary>
    /// <param name="attachFile"></param>
    /// <param name="attachInfo"></param>
    /// <returns></returns>
    private string getViewAttachJSFun(AttachedFile attachFile, AttachInfo attachInfo)
    {
        // Starts as view-only. Only an assignment view can switch to edit, and only when the page
        // is not read-only, the file is not read-only and getinfos allowed editing.
        string isViewMode = "true";

        if (uitype == WkUIType.view)
        {
            if ((assignFileReadOnly == false) && (attachFile.IsReadOnly == false) && attachInfo.canedit)
            {
                isViewMode = "false";
            }
            return string.Format("viewAttach({0}, {1}, '{2}', '{3}', 1, '{4}')",
                assignOID, attachFile.OID, jsStr(attachFile.Title + attachFile.FileExt),
                attachFile.FileExt, isViewMode);
        }

        if (archiveOID > 0)
        {
            // Archive and process modes pass the same ID in both leading arguments and always open
            // view-only.
            return string.Format("viewAttach({0}, {1}, '{2}', '{3}', 1, 'true')",
                attachFile.OID, attachFile.OID, jsStr(attachFile.Title + attachFile.FileExt), attachFile.FileExt);
        }

        return string.Format("viewAttach({0}, {1}, '{2}', '{3}', 1, 'true')",
                procOID, procOID, jsStr(attachFile.Title + attachFile.FileExt), attachFile.FileExt);
    }

    /// <summary>
    /// 下载附件
    /// </summary>
    /// <param name="attachFile"></param>
    /// <returns></returns>
    private string getDownloadJSFun(AttachedFile attachFile)
    {
        // In assignment view the argument carries the file OID, which downloadfile checks against
        // this assignment's files. Other modes carry procOID, which downloadfile only needs to be
        // positive; there the name picks the file.
        if (uitype == WkUIType.view)
        {
            return string.Format("docmd('download', '{0}|{1}')",
                    attachFile.OID, jsStr(attachFile.Title + attachFile.FileExt));
        }

        if (archiveOID > 0)
        {
            return string.Format("docmd('download', '{0}|{1}')",
                   procOID, jsStr(attachFile.Title + attachFile.FileExt));
        }

        return string.Format("docmd('download', '{0}|{1}')",
                    procOID, jsStr(attachFile.Title + attachFile.FileExt));
    }

    #region Operation

    /// <summary>
    /// 下载附件
    /// </summary>
    /// <param name="oid"></param>
    /// <param name="name"></param>
    private void downloadfile(Int64 oid, string name)
    {
        // Finds a physical path, checks that it exists and streams the file; failures are shown as
        // alerts rather than thrown.
        string pathName = "";

        if (uitype == WkUIType.view)
        {
            //检查附件
            AttachedFile attachFile = hdbll.GetActAttachedFile(oid);
            // The file must appear in the assignment's activity list, so an OID from another
            // assignment yields no path.
            AttachedFileList actFiles = hdbll.GetActAttachedFiles(assignOID);
            bool inAssign = false;
            for (int i = 0; actFiles != null && i < actFiles.Count; i++)
            {
                if (actFiles[i].OID == oid)
                {
                    inAssign = true;
                    break;
                }
            }
            if (attachFile != null && inAssign)
            {
                pathName = NewAssistant.GetActivityAttachFilePathName(attachFile);
            }
        }
        else if (isPlainFileName(name))
        {
            // Monitor modes build the path from the posted name, which has already been limited to
            // a bare file name.
            if (archiveOID > 0)
            {
                pathName = NewAssistant.GetArchiveAttachFilePathName(procOID, procEndTime, name);
            }
            else
            {
                pathName = NewAssistant.GetProcessAttachFilePathName(procOID, procStartTime, name);
            }
        }

        if (string.IsNullOrEmpty(pathName))
        {
            NewAssistant.Alert(this, "未能获取附件【" + name + "】的物理路径。");
            return;
        }

        if (!System.IO.File.Exists(pathName))
        {
            NewAssistant.Alert(this, "附件【" + name + "】不存在。");
            return;
        }

        try
        {
            // Streams the file into the response, passing the configured GBHeaderForDownload and
            // GBContentForDownload flags, which default to true and false.
            BaseHelper.WriteFileToHttpResponseForDownload(Response, pathName, null,
                NewAssistant.BufferSizeForWriteFile, false,
                NewAssistant.ParseConfigBoolean("GBHeaderForDownload", true), NewAssistant.ParseConfigBoolean("GBContentForDownload", false));
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }

    /// <summary>
    /// Accepts only a non-empty name that contains no character listed by
    /// Path.GetInvalidFileNameChars and is not "." or "..". On Windows that list includes both
    /// slash characters, so the name cannot carry a directory part.
    /// </summary>
    private static bool isPlainFileName(string name)
    {
        if (string.IsNullOrEmpty(name) || name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
        {
            return false;
        }
        return name != "." && name != "..";
    }

    private static string jsStr(string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            return "";
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
        foreach (char ch in s)
        {
            if (ch < 0x20 || ch == '\\' || ch == '\'' || ch == '"' || ch == '<' || ch == '>' || ch == '&')
            {
                sb.AppendFormat("\\u{0:x4}", (int)ch);
            }
            else
            {
                sb.Append(ch);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// 删除附件
    /// </summary>
    /// <param name="fileOIDs"></param>
    /// <param name="fileNames"></param>
    private void deleteattach(List<long> fileOIDs, List<string> fileNames)
    {
        //只有活动界面可以删除附件
        if (uitype != WkUIType.view)
            return;

        // Deletes each selected file separately, rechecking existence and permission with the same
        // rule as getinfos, so a file selected on an outdated page is still checked against the
        // current state.
        try
        {
            string errors = "";
            int failed = 0;

            for (int i = 0; i < fileOIDs.Count; i++)
            {
                //检查文件
                AttachedFile attachFile = hdbll.GetActAttachedFile(fileOIDs[i]);
                if (attachFile == null)
                {
                    // Only the first five failures are described, but the count keeps rising.
                    // Example: 8 files with 6 failures report "(2)" succeeded and "(6)" failed,
                    // followed by five detail lines.
                    if (failed < 5)
                    {
                        errors += string.Format("\r\n【{0}】：已不存在。", fileNames[i]);
                    }
                    failed++;
                    continue;
                }

                if ((procState == ProcessState.running && actState == ActivityState.running)
                    && (attachFile.UploadAssignOID == assignOID
                    || (bizOID <= 0 && NewAssistant.ParseConfigBoolean("CanDelAllAttach", false)
                    || (bizOID > 0 && attachDeleteMode == 1))))
                {
                    // When this returns false, hdbll.Error holds the reason.
                    if (!hdbll.DelAttachedFile(assignOID, fileOIDs[i], fw.DeleteFiles))
                    {
                        if (failed < 5)
                        {
                            errors += string.Format("\r\n【{0}】：{1}", fileNames[i], hdbll.Error);
                        }
                        failed++;
                    }
                }
                else
                {
                    if (failed < 5)
                    {
                        errors += string.Format("\r\n【{0}】：无权删除。", fileNames[i]);
                    }
                    failed++;
                    continue;
                }
            }

            // Nothing is shown when every deletion succeeds; the list rebuilt afterwards shows the
            // result.
            if (failed > 0)
            {
                errors = string.Format("({0})个删除成功，({1})个删除失败：{2}\r\n......", fileOIDs.Count - failed, failed, errors);
                NewAssistant.Alert(this, errors);
            }
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }

    #endregion

    #region 按钮事件

    protected void imgbtnUpLoad_Click(object sender, ImageClickEventArgs e)
    {
    }

    protected void imgbtnDel_Click(object sender, ImageClickEventArgs e)
    {
    }

    protected void imgbtnRefresh_Click(object sender, ImageClickEventArgs e)
    {
    }

    protected void imgbtnByIcon_Click(object sender, ImageClickEventArgs e)
    {
        //无需处理
    }

    protected void imgbtnByList_Click(object sender, ImageClickEventArgs e)
    {
        //无需处理
    }

    #endregion
}
