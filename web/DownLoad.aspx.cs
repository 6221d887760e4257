/*
 * Fills the protected string fields with four installer sizes from the web root's DownLoad folder,
 * a client version from a services configuration, and an HTML fragment of table rows listing extra
 * downloads from an XML file two folders above the application path. The two parts run in separate
 * try blocks, so a failure while reading sizes still lets the download list be built. Sizes are
 * whole kilobytes in parentheses, and a missing file leaves its field as the empty string.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// 下载页
/// </summary>
public partial class DownLoad : System.Web.UI.Page
{
    /// <summary>
    /// (采用SCS模式添加的下载组件)安装包大小，为了向后兼容，暂时留着。无任何用途。
    /// </summary>
    protected string setupsz = "";
    /// <summary>
    /// (采用CS模式添加的下载组件)安装包大小
    /// </summary>
    protected string minisetupsz = "";
    /// <summary>
    /// .Net2.0 SP2 安装包大小
    /// </summary>
    protected string netsp2sz = "";
    /// <summary>
    /// Windows XP 上安装IE8所需要的安装包大小
    /// </summary>
    protected string xpie8sz = "";
    /// <summary>
    /// (采用CS模式添加的下载组件)客户端的版本
    /// </summary>
    protected string ecosver = "";
    /// <summary>
    /// 更多的下载文件
    /// </summary>
    protected string moredlhtml = "";

    /// <summary>
    /// 程序初始化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // 更改(采用SCS模式添加的下载组件)安装包大小 到 (采用CS模式添加的下载组件)安装包大小

        try
        {
            // When the configuration or the ECOSDownloadVersion key is missing, the version stays
            // empty and the two zip names below are still built with it, ending in an underscore
            // just before .zip.
            norviNia.Web.Common.SysBizInfo.SysBizString cfg = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;
            System.Configuration.Configuration sconf = cfg.norviNiaServicesConfiguration;
            if (sconf != null && sconf.AppSettings.Settings["ECOSDownloadVersion"] != null)
                ecosver = sconf.AppSettings.Settings["ECOSDownloadVersion"].Value.Trim();

            // TrimEnd drops a trailing backslash so only one separator joins the parts, e.g. root
            // C:\site\ and version 3.1 give C:\site\DownLoad\ECOSSetup_3.1.zip.
            string downloadfile = string.Format("{0}\\DownLoad\\ECOSSetup_{1}.zip", cfg.WebRootPhysicalPath.TrimEnd('\\'), ecosver);
            if (System.IO.File.Exists(downloadfile))
            {
                // Integer division truncates to whole kilobytes: 1,536,000 bytes gives 1500, shown
                // as (1,500KB); a file under 1024 bytes gives 0, which "#,###" renders as nothing,
                // so the field becomes (KB).
                long lentemp = new System.IO.FileInfo(downloadfile).Length / 1024;
                setupsz = string.Format("({0}KB)", lentemp.ToString("#,###"));
            }

            downloadfile = string.Format("{0}\\DownLoad\\ECOSMiniSetup_{1}.zip", cfg.WebRootPhysicalPath.TrimEnd('\\'), ecosver);
            if (System.IO.File.Exists(downloadfile))
            {
                long lentemp = new System.IO.FileInfo(downloadfile).Length / 1024;
                minisetupsz = string.Format("({0}KB)", lentemp.ToString("#,###"));
            }

            // The runtime and browser installers have fixed names that do not depend on the
            // configured version.
            downloadfile = string.Format("{0}\\DownLoad\\NetFx20SP2_x86.exe", cfg.WebRootPhysicalPath.TrimEnd('\\'));
            if (System.IO.File.Exists(downloadfile))
            {
                long lentemp = new System.IO.FileInfo(downloadfile).Length / 1024;
                netsp2sz = string.Format("({0}KB)", lentemp.ToString("#,###"));
            }

            downloadfile = string.Format("{0}\\DownLoad\\IE8-WindowsXP-x86-CHS.exe", cfg.WebRootPhysicalPath.TrimEnd('\\'));
            if (System.IO.File.Exists(downloadfile))
            {
                long lentemp = new System.IO.FileInfo(downloadfile).Length / 1024;
                xpie8sz = string.Format("({0}KB)", lentemp.ToString("#,###"));
            }
        }
        catch
        {
            // 不处理
        }

        // 追加更多的下载链接

        try
        {
            // 如果使用offline包按默认方式安装，则boot包下面的downloads.xml文件也会被复制到"ecosboot\bin\eCOSF\files\configs\downloads.xml"
            // 而这里的路径需要指向"ecofs\configs\downloads.xml"文件，方便在线修改随时生效
            string downloadsConfigUri = Request.PhysicalApplicationPath.TrimEnd('\\') + @"\..\..\files\configs\downloads.xml";

            // If the file is absent, no rows are added and moredlhtml stays empty.
            if (System.IO.File.Exists(downloadsConfigUri))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(downloadsConfigUri);

                // Only the first table inferred from the XML is used, and only when it has all of
                // the name, url and desc columns; otherwise nothing is listed.
                if (ds.Tables.Count > 0 && ds.Tables[0].Columns.Contains("name") && ds.Tables[0].Columns.Contains("url") && ds.Tables[0].Columns.Contains("desc"))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Backslashes become slashes and leading slashes are removed, so
                        // \tools\a.zip becomes tools/a.zip; entries whose URL ends up empty are
                        // skipped.
                        string relativeUrl = dr["url"].ToString().Trim().Replace("\\", "/").TrimStart('/').Trim();
                        if (relativeUrl == "")
                            continue;

                        string name = dr["name"].ToString().Trim();
                        string desc = dr["desc"].ToString().Trim();
                        // An entry is listed only if it has a name or a description.
                        if (name == "" && desc == "")
                            continue;

                        string html = "";
                        // A colon anywhere marks the URL as absolute; only http, https and ftp,
                        // checked case-insensitively, become links, and any other scheme shows a
                        // red error notice.
                        if (relativeUrl.IndexOf(":") >= 0)
                        {
                            if (relativeUrl.ToLower().StartsWith("http://") || relativeUrl.ToLower().StartsWith("https://") || relativeUrl.ToLower().StartsWith("ftp://"))
                            {
                                // Double quotes are percent-encoded before going into the href,
                                // and the name goes through the library's inner-text replacement.
                                html = string.Format("<a target=\"_blank\" href=\"{0}\">{1}</a>",
                                    relativeUrl.Replace("\"", "%22"),
                                    norviNia.Utility.BaseHelper.WebReplaceForInnerText(name));
                            }
                            else
                            {
                                html = "<span style=\"color: red; font-size: 10pt;\">(自定义下载地址错误，请联系管理员检查)</span>";
                            }
                        }
                        else
                        {
                            // Relative entries link under the downloads folder of the file-server
                            // root URL, e.g. tools/a.zip gives {root}/downloads/tools/a.zip.
                            html = string.Format("<a target=\"_blank\" href=\"{0}/downloads/{1}\">{2}</a>",
                                NewAssistant.ecoFSRootFullUrl,
                                relativeUrl.Replace("\"", "%22"),
                                norviNia.Utility.BaseHelper.WebReplaceForInnerText(name));

                            // The same relative path, with slashes turned back into backslashes,
                            // is looked up under files\ecofs\downloads for its size; absolute URLs
                            // never show a size.
                            string downloadFile = Request.PhysicalApplicationPath.TrimEnd('\\') + @"\..\..\files\ecofs\downloads\";
                            downloadFile += relativeUrl.Replace("/", "\\");
                            if (System.IO.File.Exists(downloadFile))
                            {
                                long lentemp = new System.IO.FileInfo(downloadFile).Length / 1024;
                                html += string.Format("({0}KB)", lentemp.ToString("#,###"));
                            }
                        }

                        // The description is appended as given, after the link and any size.
                        if (desc != "")
                        {
                            html += desc;
                        }

                        // Each kept entry adds one table row, in the order the XML rows were read.
                        moredlhtml += "<tr><td style=\"font-size: 10pt;\">";
                        moredlhtml += html;
                        moredlhtml += "</td></tr>";
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Unlike the size lookups, errors here go to the shared exception handler, and rows
            // built before the failure remain in moredlhtml.
            norviNia.Core.PublicAssistant.NewException(ex);
        }
    }
}
