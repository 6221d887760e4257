/*
 * Renders a workflow diagram page for either a running process instance or a bare business
 * definition, and serves downloads of the diagram or a Gantt chart. Page_Load parses query values,
 * checks login and rights, resolves the definition id, and picks the image source: a stored
 * per-definition image file while the process is unfinished or absent, or a process-rendered image
 * otherwise. On the first display it reads activity rows and forward paths from the database to
 * emit JavaScript arrays of activity rectangles, highlighted activities and end activities. On
 * postback or with a dlnow query value, the same resolved state chooses which file or buffer to
 * stream back. Results reach the page markup through protected fields.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using norviNia.Core;
using norviNia.Core.Utility;
using norviNia.Web.Common;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.BizDef;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.History;
using norviNia.Web.Business.Org;
using MetaValue = norviNia.Core.Meta.Values;
using Objects = norviNia.Core.Meta.Objects;
using norviNia.Web.Common.SysBizInfo;

public partial class flow_flowimg : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Parsed from "proc"; stays 0 when missing or not numeric.
    /// </summary>
    protected long procOID;
    protected string bizName;
    /// <summary>
    /// Parsed from "def", but replaced by the process's own definition id whenever a process is
    /// loaded.
    /// </summary>
    protected long bizDefOID;
    protected int flowState;
    protected string bizDefVer;
    protected string flowImgSource;
    protected string ganttImgSource;
    protected string pageTitle;
    /// <summary>
    /// Set to the activity whose isfirst column is "1"; if several rows match, the last one read
    /// wins.
    /// </summary>
    protected string firstActID;
    /// <summary>
    /// 1 when the EnableGantt setting is true (true when unset), otherwise left at 0.
    /// </summary>
    protected int enablegantt;

    private SysBizString cfg = SysBizString.Instance;
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Its lookups return null on failure and leave the reason in its Error property, which the
    /// page shows.
    /// </summary>
    private HandlerBll hdbll = new HandlerBll();
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring immediately and disabling caching makes each view reflect the current process
        // state.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // TryParse leaves 0 on bad input, so the check below treats invalid ids like missing ones.
        long.TryParse(Request.QueryString["proc"], out procOID);
        long.TryParse(Request.QueryString["def"], out bizDefOID);
        int.TryParse(Request.QueryString["state"], out flowState);

        if (procOID <= 0 && bizDefOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "...");
            return;
        }

        if (NewAssistant.CurrentUserOID == 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Appending "" turns a missing value into an empty string so Trim cannot hit null.
        this.nofsc = (Request.QueryString["nofsc"] + "");
        this.nofsc = this.nofsc.Trim();

        // Viewing a definition without a process is limited to top-most users or holders of the
        // named right.
        if (procOID <= 0 && !NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID) && !NewAssistant.IsCurrentUserHasRight("流程检索权"))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            return;
        }

        this.hlactname = (Request.QueryString["hlactname"] + "");
        this.hlactname = this.hlactname.Trim();

        if (NewAssistant.ParseConfigBoolean("EnableGantt", true))
        {
            enablegantt = 1;
        }

        // ViewState keeps the value across postbacks; the getter unboxes it directly, so reads
        // depend on this first-request assignment.
        if (!IsPostBack)
        {
            this.cansearchwork = 1;
        }

        string flowImgSourceFile = "";
        string preDownloadFileName = "";
        string preDownloadGanttFileName = "";
        // True when there is no process, or the process is neither Passed nor AdminDeleted; it
        // selects the stored definition image over the process-rendered one.
        bool lastActionIsNotPassed = false;
        Objects.Process proc = null;
        if (procOID > 0)
        {
            proc = this.hdbll.getproc(procOID);
            if (proc == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, this.hdbll.Error);
                return;
            }
            if (proc.State != ProcessState.Passed && proc.State != ProcessState.AdminDeleted)
            {
                lastActionIsNotPassed = true;
            }

            bizDefOID = proc.BizDefOID;

            // Only set when a process exists, since the Gantt chart is built from its trace
            // entries.
            this.ganttImgSource = string.Format("../docxs/getfile.aspx?proc={0}&gantt=1", procOID);            
        }
        else
        {
            lastActionIsNotPassed = true;
        }

        if (lastActionIsNotPassed)
        {
            // For example, definition 42 with an extension setting of png gives "42.png", looked
            // up two folders above the web root.
            string filename = string.Format("{0}.{1}", bizDefOID, ConfigurationManager.AppSettings["FlowImageFileExt"]);
            flowImgSourceFile = cfg.WebRootPhysicalPath + @"\..\..\files\ecofs\flowimages\" + filename;
            if (!File.Exists(flowImgSourceFile))
            {
                NewAssistant.ClearResponseAndShowError(Response, "流程图未找到（使用流程编辑器保存一下该流程以便生成流程图）。");
                return;
            }
            // The browser gets a URL under the ecoFS root, while flowImgSourceFile keeps the
            // physical path for downloads.
            this.flowImgSource = string.Format("{0}/flowimages/{1}", NewAssistant.ecoFSRootFullUrl, filename);
        }
        else
        {
            this.flowImgSource = string.Format("../docxs/getfile.aspx?proc={0}", procOID);
        }

        DataSet ds;
        try
        {
            // One row per activity of the definition, each row also carrying the definition's name
            // and version.
            ds = this._dbHelper.ExecuteDataSet(string.Format(@"select b.name, b.version, a.activityid, a.locationinimage, a.isfirst, a.islast, a.activityname from eng_activitydefinition a, eng_businessdefinition b where a.bizdefoid = b.oid and b.oid = {0}", bizDefOID));
            // An empty result stops the page here, which also guards the Rows[0] reads below.
            if (ds.Tables[0].Rows.Count == 0)
            {
               NewAssistant.ClearResponseAndShowError(Response, "找不到环节信息。");
                return;
            }
            this.bizName = ds.Tables[0].Rows[0]["name"].ToString();
            this.bizDefVer = ds.Tables[0].Rows[0]["version"].ToString();

            if (procOID > 0)
            {
                // The setting only decides whether a label prefix goes before the process subject.
                if (NewAssistant.ParseConfigBoolean("PreTxtDownloadImageFile", true))
                {
                    preDownloadFileName = string.Format("(流程图){0}.{1}", proc.Subject, ConfigurationManager.AppSettings["FlowImageFileExt"]);
                    preDownloadGanttFileName = string.Format("(甘特图){0}.{1}", proc.Subject, ConfigurationManager.AppSettings["GanttImageFileExt"]);
                }
                else
                {
                    preDownloadFileName = string.Format("{0}.{1}", proc.Subject, ConfigurationManager.AppSettings["FlowImageFileExt"]);
                    preDownloadGanttFileName = string.Format("{0}.{1}", proc.Subject, ConfigurationManager.AppSettings["GanttImageFileExt"]);
                }

                 pageTitle = "流程运行图示";
            }
            else
            {
                // Definition view: for example name "Leave", version "3" and ext png give
                // "Leavev3.png"; no Gantt name is set because a Gantt download needs a process.
                preDownloadFileName = string.Format("{0}v{1}.{2}", this.bizName, this.bizDefVer, ConfigurationManager.AppSettings["FlowImageFileExt"]);
                pageTitle = string.Format("流程图【{0}】(v{1})", NewAssistant.ReplaceForInnerText(this.bizName), this.bizDefVer);
            }

            // Script arrays are built only for a first display; download requests skip them.
            if (!IsPostBack && Request.QueryString["dlnow"] == null)
            {
                List<List<string>> forwardpathslist = new List<List<string>>();

                object objResult = this._dbHelper.ExecuteScalar(string.Format("select forwardpaths2 from eng_businessdefinition where oid = {0}", bizDefOID));
                if (objResult != null && objResult.ToString().Trim().Length > 0)
                {
                    string lineDelimiterStr = "\r\n";
                    // Splitting on both '\r' and '\n' with empty entries removed accepts CRLF and
                    // LF line endings alike.
                    string[] lines = objResult.ToString().Trim().Split(lineDelimiterStr.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string line in lines)
                    {
                       List<string> path = new List<string>();

                       string[] segs = line.Trim().Split(',');
                       foreach(string seg in segs)
                       {
                           if (seg.Trim() != "")
                           {
                               path.Add(seg.Trim());
                           }
                       }
                       if(path.Count > 0)
                       {
                           // The last entry of each path is dropped, and a path left empty is
                           // discarded; for example "A,B,C" becomes [A,B] and "A" is ignored.
                           path.RemoveAt(path.Count - 1);
                           if (path.Count > 0)
                           {
                               forwardpathslist.Add(path);
                           }
                       }
                    }
                }

                string actlocationsJSArrayContentString = "";

                int counter = 0;
                int hlcounter = 0;

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    string actid = row["activityid"].ToString();
                    string actname = row["activityname"].ToString();
                    if(row["isfirst"].ToString() == "1")
                    {
                        this.firstActID = actid;
                    }

                    // An activity counts as last unless some path holds it before another entry;
                    // with path [A,B], A is not last, B is, and activities in no path are also
                    // last.
                    bool isLastAct = true;
                    foreach (List<string> path in forwardpathslist)
                    {
                        int index = path.IndexOf(actid);
                        if (index >= 0 && index < path.Count - 1)
                        {
                            //不是最后一个
                            isLastAct = false;
                            break;
                        }
                    }

                    if (isLastAct == true)
                    {
                        // lastActIDs starts as ",", so every id ends up enclosed in commas, for
                        // example ",B,C,".
                        this.lastActIDs = this.lastActIDs + actid + ",";
                    }

                    string loc = row["locationinimage"].ToString().Trim();
                    string[] locitems = loc.Split(',');
                    // Rows with fewer than four comma-separated location values get no entries at
                    // all; non-numeric values become 0.
                    if (locitems.Length >= 4)
                    {
                        int[] loci = new int[4];
                        for (int i = 0; i < 4; i++)
                        {
                            int.TryParse(locitems[i].Trim(), out loci[i]);
                        }

                        // counter advances only for emitted rows, keeping actlocations indexes
                        // dense from 0.
                        actlocationsJSArrayContentString = actlocationsJSArrayContentString + string.Format("actlocations[{0}] = new Array('{1}', {2}, {3}, {4}, {5});", counter, actid, loci[0], loci[1], loci[2], loci[3]);
                        counter ++;

                        if (this.hlactname.Length > 0)
                        {
                            // Space-separated terms; an activity is highlighted when any nonblank
                            // term occurs in its name ignoring case, so "app" matches "Approve".
                            string[] hlactnames = this.hlactname.Split(' ');
                            bool match = false;
                            foreach (string hlactname in hlactnames)
                            {
                                if (hlactname.Trim() != "" && actname.ToLower().IndexOf(hlactname.Trim().ToLower()) >= 0)
                                {
                                    match = true;
                                    break;
                                }
                            }
                            if (match)
                            {
                                actlocationsJSArrayContentString = actlocationsJSArrayContentString + string.Format("hlactids[{0}] = new Array('{1}', {2}, {3}, {4}, {5});", hlcounter, actid, loci[0], loci[1], loci[2], loci[3]);
                                hlcounter ++;
                            }
                        }
                    }                            
                }

                // The collected statements fill the {0} slot of NewAssistant.JSFormatString; on
                // postbacks acthtml stays empty.
                this.acthtml = string.Format(NewAssistant.JSFormatString, actlocationsJSArrayContentString);
            }
        }
        catch (ThreadAbortException)
        { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            return;
        }

        // Download branch, reached by a posted form or by the dlnow query value.
        if (IsPostBack || Request.QueryString["dlnow"] != null)
        {
            try
            {
                // Hidden form fields carry the command and its argument; appending "" turns
                // missing values into empty strings.
                string cmd = (Request.Form["fieldCmd"] + "");
                string arg = (Request.Form["fieldArg"] + "");

                if (cmd == "download" || Request.QueryString["dlnow"] != null)
                {
                    // Argument "1" asks for the Gantt chart and needs a loaded process; other
                    // requests fall through to the diagram download.
                    if (proc != null && arg == "1")  //下载甘特图
                    {
                        Objects.TraceEntryList traceEntryList = this.hdbll.gettrances(procOID, true);
                        if (traceEntryList == null)
                        {
                            NewAssistant.Alert(this, hdbll.Error);
                        }
                        else
                        {
                            ADClass2 class2 = new ADClass2();
                            // A null buffer means no chart was produced, which is reported instead
                            // of sending an empty file.
                            byte[] buffer = class2.GenGanttChart(proc, traceEntryList, NewAssistant.GetGanttImageFormat());
                            if (buffer == null)
                            {
                                NewAssistant.Alert(this, "未生成甘特图。");
                            }
                            else
                            {
                                NewAssistant.DownloadBuffer(Response, buffer, preDownloadGanttFileName);
                            }
                        }
                    }
                    else if (lastActionIsNotPassed)
                    {
                        // The stored image is checked again here, since this branch streams the
                        // physical file itself.
                        if (File.Exists(flowImgSourceFile))
                        {
                            NewAssistant.DownloadFile(Response, flowImgSourceFile, preDownloadFileName);
                        }
                        else
                        {
                            NewAssistant.Alert(this, "找不到文件。");
                        }
                    }
                    else
                    {
                        // Finished process: the image is rendered from the process, with a setting
                        // passed through that defaults to true.
                        byte[] data = this.hdbll.getimage(procOID, NewAssistant.ParseConfigBoolean("RunningBizImageHighlightWaitOrAcceptedOnly", true));
                        if (data == null)
                        {
                            NewAssistant.Alert(this, this.hdbll.Error);
                            return;
                        }
                        NewAssistant.DownloadBuffer(Response, data, preDownloadFileName);
                    }
                }
            }
            catch (ThreadAbortException)
            { }
            catch (Exception exception)
            {
                NewAssistant.Alert(this, exception.Message);
            }
        }       
    }

    protected int cansearchwork
    {
        // Throws when ViewState lacks the key, because the value is unboxed without a check.
        get { return (int)this.ViewState["cansearchwork"]; }
        set { this.ViewState["cansearchwork"] = value; }
    }

    /// <summary>
    /// Filled only on first display; the markup receives an empty string otherwise.
    /// </summary>
    protected string acthtml = "";

    protected string lastActIDs = ",";
    protected string hlactname = "";

    protected string nofsc = "";
}
