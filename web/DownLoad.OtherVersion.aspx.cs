/*
 * Builds size-and-speed captions for a fixed set of setup files and an HTML row fragment of extra
 * downloads listed in configuration, all during Page_Load, and leaves them in public string
 * fields. Each caption is produced only when its file exists at the application path mapped to
 * disk. Otherwise the field keeps its empty default, or for the framework installer the main setup
 * caption.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core.EntLib;
using norviNia.Core.Utils;
using norviNia.Core;

using norviNia.Utility;
using norviNia.Web.Common.Resources;

public partial class DownLoad : System.Web.UI.Page
{

    /// <summary>
    /// Supplies apppath, the prefix for every file path mapped below.
    /// </summary>
    private Global globalAsax = new Global();

    /// <summary>
    /// Configured version with dots replaced by underscores so that it can form part of the setup
    /// file names.
    /// </summary>
    public string ecosver = "";
    public string setupsz = "";
    public string minisetupsz = "";
    public string netsp2sz = "";
    public string xpie8sz = "";
    public string moredlhtml = "";
    #region 页面事件处理
    protected void Page_Load(object sender, EventArgs e)
    {
        ecosver = ConfigData.GetValue("DownLoadVersion");
        // For example, a configured 3.2.1 becomes 3_2_1, and the main package is looked up as
        // DownLoad/ECOSSetup_3_2_1.zip.
        ecosver = ecosver.Replace(".", "_");
        string dlpath = Server.MapPath(globalAsax.apppath+"DownLoad/ECOSSetup_" + ecosver + ".zip");
        // Caption shape: an opening bracket, the size label, the byte length formatted by
        // Helper.CountFileSZStr, a full-width comma, the speed label, the configured
        // DownLoadSpeed, then a closing bracket.
        if (System.IO.File.Exists(dlpath))
            setupsz = "(" + GlobalResManager.GetGlobalClaString("ClaCodeDLSZ") + Helper.CountFileSZStr((new System.IO.FileInfo(dlpath)).Length) + "，" + GlobalResManager.GetGlobalClaString("ClaCodeDLSD") + ConfigData.GetValue("DownLoadSpeed") + ")";
        dlpath = Server.MapPath(globalAsax.apppath+"DownLoad/ECOSMiniSetup_" + ecosver + ".zip");
        if (System.IO.File.Exists(dlpath))
            minisetupsz = "(" + GlobalResManager.GetGlobalClaString("ClaCodeDLSZ") + Helper.CountFileSZStr((new System.IO.FileInfo(dlpath)).Length) + "，" + GlobalResManager.GetGlobalClaString("ClaCodeDLSD") + ConfigData.GetValue("DownLoadSpeed") + ")";
        // Starts as the main setup caption, so when the framework installer is absent this field
        // still shows the main package's size.
        netsp2sz = setupsz;
        dlpath = Server.MapPath(globalAsax.apppath+"DownLoad/NetFx20SP2_x86.exe");
        if (System.IO.File.Exists(dlpath))
            netsp2sz = "(" + GlobalResManager.GetGlobalClaString("ClaCodeDLSZ") + Helper.CountFileSZStr((new System.IO.FileInfo(dlpath)).Length) + "，" + GlobalResManager.GetGlobalClaString("ClaCodeDLSD") + ConfigData.GetValue("DownLoadSpeed") + ")";
        dlpath = Server.MapPath(globalAsax.apppath+"DownLoad/IE8-WindowsXP-x86-CHS.exe");
        if (System.IO.File.Exists(dlpath))
            xpie8sz = "(" + GlobalResManager.GetGlobalClaString("ClaCodeDLSZ") + Helper.CountFileSZStr((new System.IO.FileInfo(dlpath)).Length) + "，" + GlobalResManager.GetGlobalClaString("ClaCodeDLSD") + ConfigData.GetValue("DownLoadSpeed") + ")";

        // DownLoadFiles holds entries of the form name:relativePath separated by semicolons; an
        // entry without a colon is skipped.
        string dlfileshtml = ConfigData.GetValue("DownLoadFiles");
        string[] dlfiles = dlfileshtml.Split(';');
        string dlname = "";
        string dlpath2 = "";
        foreach (string df in dlfiles)
        {
            // Only the first two colon-separated parts are read, so a path containing another
            // colon is cut at it.
            string[] dfparts = df.Split(':');
            if (dfparts.Length < 2)
                continue;
            dlname = dfparts[0];
            dlpath2 = dfparts[1];
            // The mapped path is used only to test existence and size; the link itself points at
            // the configured relative path as written.
            dlpath = Server.MapPath(globalAsax.apppath+dlpath2);
            if (System.IO.File.Exists(dlpath))
            {
                // Rows are appended in configuration order, one cell each, as a bare row fragment
                // with no surrounding table element.
                moredlhtml += "            <tr>\n";
                moredlhtml += "              <td style=\"font-size: 10pt;\">\n";
                moredlhtml += "                <a target=\"_blank\" href=\""+ dlpath2 + "\">" + dlname + "</a>(" + GlobalResManager.GetGlobalClaString("ClaCodeDLSZ") + Helper.CountFileSZStr((new System.IO.FileInfo(dlpath)).Length) + "，" + GlobalResManager.GetGlobalClaString("ClaCodeDLSD") + ConfigData.GetValue("DownLoadSpeed") + ")\n";
                moredlhtml += "              </td>\n";
                moredlhtml += "            </tr>\n";
            }
        }
    
    }
    #endregion
}
