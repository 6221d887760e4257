/*
 * Shows one archived document. Page_Load reads the archive ID from the request. On the first load,
 * DisplayData fills the header labels from the archive row and its process, and LoadForm builds
 * one iframe and one tab button for each archived form. Postbacks skip both methods, so the
 * process OID that DisplayData finds is kept in view state and read back into Poid.
 * DownLoadExpFileByArcOid builds a path on the archive file server from the archive time, the
 * process OID and the attachment title, then hands it to DownLoadExpFile.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using norviNia.Core.Database;
using norviNia.Web.Business.Archives;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common.SysBizInfo;

public partial class Archives_ShowDepArcDocAndAttach : BasePage
{
    /// <summary>
    /// Archive ID from the request. It is parsed on every request, so a missing or non-numeric
    /// value makes long.Parse throw before anything else runs.
    /// </summary>
    protected long ArcID = 0;
    /// <summary>
    /// Parsed with int.Parse and widened to long, so a value beyond the int range throws even
    /// though the field could hold it.
    /// </summary>
    protected long BizOprType = 0;
    /// <summary>
    /// Set only by DisplayData, so it stays empty on postbacks.
    /// </summary>
    protected string BizName = "";
    /// <summary>
    /// Process OID of the archive. On the first load it comes from the archive row; on postback it
    /// is restored from view state.
    /// </summary>
    protected long Poid = 0;
    /// <summary>
    /// 0 or 1 flag, recomputed on every request from the attachment-edit right.
    /// </summary>
    protected int arcsave = 0;
    protected ArchivesBll bll = new ArchivesBll();
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Response.CacheControl = "no-cache";
        // 归档
        ArcID = long.Parse(base.GetParaValueAndJudgeOpenWin("ArcID"));
        // Read on every request, including postbacks.
        BizOprType = int.Parse(base.GetParaValue("BizOprType"));
        if (!IsPostBack)
        {
            this.DisplayData();
            this.LoadForm();
        }
        else
            Poid = long.Parse(this.GetViewState("Poid"));

        // Checked after the load branch, so the flag is current on both first loads and postbacks.
        if(NewAssistant.IsCurrentUserHasRight("归档附件修改权"))
        {
            arcsave=1;
        }
    }
    /// <summary>
    /// 页面数据
    /// </summary>
    public void DisplayData()
    {
        //文档基本数据表
        DataTable dt = bll.GetArcInfo(ArcID);
        // When there is no archive row, every label keeps its markup default and nothing is
        // written to view state.
        if(dt != null && dt.Rows.Count>0)
        {
            this.BizName = dt.Rows[0]["Name"].ToString();
            // Only the first row is used. A non-numeric processoid throws here.
            this.Poid = long.Parse(dt.Rows[0]["processoid"].ToString());
            this.SetViewState("Poid", this.Poid.ToString());
            norviNia.Web.Common.SysBizInfo.SysBizString sbInfo = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;
            norviNia.Web.Business.CurWork.HandlerBll handlerBll =  new norviNia.Web.Business.CurWork.HandlerBll();

            // If no process is found for the OID, all the process-derived labels below stay unset.
            norviNia.Core.Meta.Objects.Process p =  handlerBll.getproc(this.Poid);
            //显示保密标志
            if (p != null)
            {
                if (p.SecrecyLevel != norviNia.Core.Meta.BusinessSecrecyLevel.NONE)
                {
                    this.labSecrecyLevel.Text = "★保密";
                }
                this.labSubject.Text = p.Subject;
                // An OID of 0 means no catalog, and the label gets blank spaces instead of a
                // lookup.
                if (p.ArchivesCatalogOID != 0)
                {
                    lbCatalog.Text = norviNia.Web.Business.Console.CommonInfoBll.GetCatalogName(p.ArchivesCatalogOID);
                }
                else
                {
                    lbCatalog.Text = "  ";
                }
                // A positive BizOID marks a fixed process. In that case the label starts as the
                // generic text and is replaced only when the definition lookup below succeeds.
                if (p.BizOID > 0)
                {
                    labBizCharacter.Text = "固定流程";
                    if (p.BizDefOID > 0)
                    {
                        try
                        {
                            DatabaseHelper helper = new DatabaseHelper();
                            // Reads the definition name and version. For name "Leave" and version
                            // 2, the label becomes 【Leave】v2 and links to the client-side
                            // ShowProcImg for this process.
                            DataSet ds = helper.ExecuteDataSet(String.Format(@"select t.name, t.version from eng_businessdefinition t where t.oid = {0}", p.BizDefOID));
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                string strName = ds.Tables[0].Rows[0][0].ToString();
                                string strVersion = ds.Tables[0].Rows[0][1].ToString();
                                labBizCharacter.Text = string.Format("【{0}】v{1}", strName, strVersion);
                                labBizCharacter.ToolTip = "点击查看流程图";
                                labBizCharacter.NavigateUrl = string.Format("javascript:ShowProcImg({0});", p.Oid);
                            }
                        }
                        catch { }
                    }
                }
                else
                {
                    labBizCharacter.Text = new CurWorkBll().GetWorkType(this.Poid);
                    // Only the notice work type gets the notice tag; every other work type is
                    // shown as a free process.
                    if (labBizCharacter.Text == "通知")
                    { 
                        labBizCharacter.Text = "[通知公告]"; 
                    }
                    else
                    { 
                        labBizCharacter.Text = "[自由流程]"; 
                    }
                }
                labDeptCatalogOID.Text = new CurWorkBll().GetDepCatalogName(p.DeptCatalogOID.ToString());
                // Renders as a leading space, then the department path of the initiator's post, a
                // space, and the initiator's name. The ender line below uses the same layout.
                lbBeginner.Text = string.Format(
                    " {0} {1}",
                    PostBll.GetDepUpPathByPost(p.InitiatorPostOID),
                    UserBll.GetUserCNNameByOid(p.InitiatorOID)
                    );
                lbBeginTime.Text = p.StartTime.ToString("yyyy-MM-dd HH:mm:ss");

                lbEnder.Text = string.Format(
                   " {0} {1}",
                   PostBll.GetDepUpPathByPost(p.EnderPostOID),
                   UserBll.GetUserCNNameByOid(p.EnderOID)
                    );
                lbEndTime.Text = p.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
                // A delayed process is marked red and gets a tooltip with its total time limit.
                if (p.IsDelayed)
                {
                    lbEndTime.CssClass = "redlabel";
                    // Fallback text, kept when formatting the limit date with the configured
                    // pattern throws.
                    string sLimit = "[格式异常]";
                    try
                    {
                        sLimit = p.LimitDate.ToString(SysBizString.Instance.TimeLimitUIFormat);
                    }
                    catch { }
                    lbEndTime.ToolTip = string.Format("已延迟，总时限：{0}", sLimit);
                }
            }
        }
    }
    /// <summary>
    /// 加载表单
    /// </summary>
    public void LoadForm()
    {
        //表单列表
        DataTable dt = bll.GetArcHtmlList(this.ArcID);
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                // Counts rows in step with i, so each iframe id, tab id and ShowForm index equals
                // the row position.
                int iCount = 0;
                int iFrameCount = dt.Rows.Count;
                if (iFrameCount > 0)
                {
                    StringBuilder sbFrameHtml = new StringBuilder();
                    StringBuilder sbTitleHtml = new StringBuilder();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string formTitle = dt.Rows[i]["title"].ToString();
                        string formName;
                        // Tab captions are cut to the first five characters. "Application" becomes
                        // "Appli" and shows as "Appli...", while the full title stays in the
                        // tooltip.
                        if (formTitle.Length > 5)
                        {
                            formName = formTitle.Substring(0, 5);
                        }
                        else
                        {
                            formName = formTitle;
                        }
                        // Both strings are HTML-encoded because they are placed inside
                        // single-quoted attributes.
                        string formTitleAttr = HttpUtility.HtmlEncode(formTitle);
                        string formNameAttr = HttpUtility.HtmlEncode(formName);

                        {
                            // Only the first form is visible with the active tab style, and its
                            // full title goes into labFormName. The rest start hidden with the
                            // inactive style.
                            if (iCount == 0)
                            {
                                this.labFormName.Text = HttpUtility.HtmlEncode(formTitle);
                                sbFrameHtml.Append("<iframe id='ifam" + iCount + "' runat='server' width='100%' height='500' frameborder='no'  border='0' framespacing='0'  scrolling=auto src='ShowForm.aspx?&ArcId=" + ArcID + "&id=" + iCount + "'></iframe>");
                                sbTitleHtml.Append(@"<input id='btnShowForm" + iCount + "' class='FormTabon' type='button' title='" + formTitleAttr + "' value='" + formNameAttr + @"...' onclick='ShowForm(" + iCount + "," + iFrameCount + @")' />");
                            }
                            else
                            {
                                sbFrameHtml.Append("<iframe id='ifam" + iCount + "' runat='server' style='display:none' width='100%' height='500' frameborder='no'  border='0' framespacing='0'  scrolling=auto src='ShowForm.aspx?ArcId=" + ArcID + "&id=" + iCount + "'></iframe>");
                                sbTitleHtml.Append(@"<input id='btnShowForm" + iCount + "' class='FormTabno' type='button' title='" + formTitleAttr + "' value='" + formNameAttr + @"...' onclick='ShowForm(" + iCount + "," + iFrameCount + @")' />");
                            }
                            iCount++;
                        }
                    }
                    // Hidden fields carry the form count and the current tab index, starting at 0,
                    // for the client-side ShowForm script.
                    sbTitleHtml.Append(@"<input id='txtFrameCount' type='hidden' value='" + iFrameCount + @"' />");
                    sbTitleHtml.Append("<input id='txtCurForm' type='hidden' value='0' />");
                    this.tdForm.InnerHtml = sbFrameHtml.ToString();
                    this.tdFormTitle.InnerHtml = sbTitleHtml.ToString();
                }
                else
                {
                    this.tdFormTitle.InnerHtml = @"<input id='txtFrameCount' type='hidden' value='" + iFrameCount + @"' />";
                }
            }
            else
            {
                // With zero form rows, both form rows of the page are hidden. A null table leaves
                // them as they are.
                this.trWorkForm.Visible = false;
                this.trWorkFormTool.Visible = false;
            }
        }

    }


    /// <summary>
    /// 通过文档OID来下载其所有附件
    /// </summary>
    /// <param name="lArcOID">文档OID</param>
    private void DownLoadExpFileByArcOid(long lArcOID)
    {
        DataTable dt = new DataTable();
        //选择文档下所有没下载的附件
        dt = bll.GetArcAttachContent(lArcOID);

        if (dt != null && dt.Rows.Count > 0)
        {
            if (dt.Rows.Count > 0)
            {
                // The archive time picks the file server and also supplies the folder names.
                DateTime dt_archt = DateTime.Parse(dt.Rows[0]["archivestime"].ToString());

                SysBizString sysBizInfo = SysBizString.Instance;

                string archivesServer = sysBizInfo.SysArchiveFileServerURL(dt_archt);

                //归档文件目录上级为年份目录，在其下存在月份目录，月份目录下为流程号目录，流程目录下存放流程下产生的各个归档文件
                string[] dates = dt_archt.GetDateTimeFormats('D')[1].Split(new char[] { '-' });
                string year = dates[0];
                string month = dates[1];
                string day = dates[2];
                //文件相对路径
                string path = string.Format(@"{0}\{1}\{2}", year, month, day);
                string processOid = dt.Rows[0]["processoid"].ToString();
                string title = dt.Rows[0]["title"].ToString() + dt.Rows[0]["attachext"].ToString();
                // Builds server + year\month\day + \processoid\ + title plus extension. For
                // processoid 42, title "report" and extension ".doc", the path ends in
                // \42\report.doc.
                string filename = string.Format(@"{0}{1}\{2}\{3}", archivesServer, path, processOid, title);

                DownLoadExpFile(filename);
            }
        }
        else
        {
            // Shown when the query returns null or no rows, and no download is attempted.
            Alert("要下载的文件不存在!");
        }
    }
}
