/*
 * Fills protected string fields with the sizes of four downloadable files in the web root's
 * DownLoad folder, for the page markup to show. Two of the file names include a version read from
 * the ECOSDownloadVersion app setting. If that setting is absent, those names end in an underscore
 * with nothing after it. A missing file leaves its field empty, and any exception silently stops
 * the work, keeping the fields already set.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business;
using norviNia.Web.DataEntity;
using System.IO;
using norviNia.Web.Common.SysBizInfo;

public class DownLoad : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm form1;

    /// <summary>
    /// Each size field stays empty unless its file is found, in which case it holds text such as
    /// (2,441KB).
    /// </summary>
    protected string setupsz = "";
    protected string minisetupsz = "";
    protected string netsp2sz = "";
    protected string xpie8sz = "";
    protected string ecosver = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            SysBizString sys1 = SysBizString.Instance;
            System.Configuration.Configuration conf = sys1.norviNiaServicesConfiguration;

            if (conf != null && conf.AppSettings.Settings["ECOSDownloadVersion"] != null)
            {
                this.ecosver = conf.AppSettings.Settings["ECOSDownloadVersion"].Value.Trim();
            }

            string fpath;
            long sz;
            // TrimEnd stops a doubled backslash when the root path already ends with one.
            fpath = string.Format(@"{0}\DownLoad\ECOSSetup_{1}.zip", sys1.WebRootPhysicalPath.TrimEnd('\\'), this.ecosver);
            if (File.Exists(fpath))
            {
                // Integer division truncates, so a 2,500,000-byte file gives 2441 and shows as
                // (2,441KB) with the current culture's group separator. A file under 1 KB gives 0,
                // which the #,### format renders as nothing, so the field becomes (KB).
                sz = new FileInfo(fpath).Length / 1024;
                this.setupsz = string.Format("({0}KB)", sz.ToString("#,###"));
            }

            fpath = string.Format(@"{0}\DownLoad\ECOSMiniSetup_{1}.zip", sys1.WebRootPhysicalPath.TrimEnd('\\'), this.ecosver);
            if (File.Exists(fpath))
            {
                sz = new FileInfo(fpath).Length / 1024;
                this.minisetupsz = string.Format("({0}KB)", sz.ToString("#,###"));
            }

            fpath = string.Format(@"{0}\DownLoad\NetFx20SP2_x86.exe", sys1.WebRootPhysicalPath.TrimEnd('\\'));
            if (File.Exists(fpath))
            {
                sz = new FileInfo(fpath).Length / 1024;
                this.netsp2sz = string.Format("({0}KB)", sz.ToString("#,###"));
            }

            fpath = string.Format(@"{0}\DownLoad\IE8-WindowsXP-x86-CHS.exe", sys1.WebRootPhysicalPath.TrimEnd('\\'));
            if (File.Exists(fpath))
            {
                sz = new FileInfo(fpath).Length / 1024;
                this.xpie8sz = string.Format("({0}KB)", sz.ToString("#,###"));
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// These hide the base members and cast the context's profile and application instance to
    /// concrete types.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
}
