/*
 * Lists a folder under the web root's download area as XML for a client that posts caller, ver and
 * path. Page_Load checks the fields and the path, reads the folder's top-level subfolders and
 * every file at any depth, and adds one row per entry to a table. The table's columns come from a
 * template loaded by GetFSResourcesDataSet, and the filled DataSet is written to the response. Any
 * failure is sent instead as one errormsg row from GetErrorDataSet, under the same dataset and
 * table names.
 */
using System;
using System.IO;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common; //20090327 Added
using SysBizInfo = norviNia.Web.Common.SysBizInfo;

public partial class eco_getmoduleinfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string caller = Request.Form["caller"] + "";
        string ver = Request.Form["ver"] + "";
        string hash = Request.Form["hash"] + "";
        string path = Request.Form["path"] + "";
        caller = caller.Trim();
        ver = ver.Trim();
        hash = hash.Trim();
        // Strips slashes of either kind from both ends, so "/download/app/" becomes
        // "download/app".
        path = path.TrimStart('\\').TrimEnd('\\').TrimStart('/').TrimEnd('/').Trim();

        try
        {
            Response.Clear();
            // Only caller, ver and path are required; when any is empty the reply is empty.
            if (caller == "" || ver == "" || path == "")
            {
                Response.End();
                return;
            }

            // The path must start with "download", in any letter case, and must not contain "..",
            // so the folder stays under that area.
            if (!path.ToLower().StartsWith("download")) throw (new Exception("无效目录。"));
            if (path.Contains("..")) throw (new Exception("无效目录。"));
            // Backslashes are used so the path joins the physical root as a local folder path.
            path = path.Replace("/", "\\");
            string remotedirectory = string.Format("{0}\\{1}", SysBizInfo.SysBizString.Instance.WebRootPhysicalPath, path);
            if (!Directory.Exists(remotedirectory)) throw (new Exception("请求的资源目录不存在。"));
            DirectoryInfo remote = new DirectoryInfo(remotedirectory);
            // Only direct subfolders become folder rows, while files are gathered from all depths;
            // either limit being exceeded (50 folders, 100 files) rejects the request.
            DirectoryInfo[] dirs = remote.GetDirectories("*.*", SearchOption.TopDirectoryOnly);
            FileInfo[] fl = remote.GetFiles("*.*", SearchOption.AllDirectories);
            if (dirs.Length == 0 && fl.Length == 0) throw (new Exception("请求的资源目录是空的。"));
            if (dirs.Length > 50 || fl.Length > 100) throw (new Exception("请求的资源目录过大。"));

            DataSet ds = GetFSResourcesDataSet();
            DataTable dt = ds.Tables[0];

            foreach (DirectoryInfo dir in dirs)
            {
                // Gives the name relative to the requested folder, e.g. "...\download\app\lib"
                // under "...\download\app" yields "lib".
                string dirname = dir.FullName.Substring(remotedirectory.Length).Trim('\\', '/');
                DataRow dr = dt.NewRow();
                dr["filename"] = dirname;
                // Folder URLs end with a slash, while file URLs end with the .axd suffix.
                dr["remoteurl"] = string.Format("{0}/{1}/{2}/", SysBizInfo.SysBizString.Instance.WebRootFullUrl, path.Replace("\\","/"), dirname);
                dr["directoryname"] = "\\" + dirname;
                dr["isfolder"] = "1";
                dr["lastmodified"] = dir.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
                dr["filemd5"] = "";
                dr["fileversion"] = "";
                dt.Rows.Add(dr);
            }

            foreach (FileInfo f in fl)
            {
                string filename = f.Name;

                // A file "a.dll" gets the URL suffix "fileecos.a.dll.axd".
                string remoteurlsuffix = "fileecos." + f.Name + ".axd";
                string dirname;

                // Compared without letter case, so files directly in the requested folder get an
                // empty folder name.
                if (f.DirectoryName.ToLower() == remotedirectory.ToLower())
                {
                    dirname = "";
                }
                else
                {
                    dirname = f.DirectoryName.Substring(remotedirectory.Length).Trim('\\', '/');
                }

                DataRow dr = dt.NewRow();
                dr["filename"] = filename;
                if (dirname == "")
                {
                    dr["remoteurl"] = string.Format("{0}/{1}/{2}", SysBizInfo.SysBizString.Instance.WebRootFullUrl, path.Replace("\\", "/"), remoteurlsuffix);
                    dr["directoryname"] = "";
                }
                else
                {
                    dr["remoteurl"] = string.Format("{0}/{1}/{2}/{3}", SysBizInfo.SysBizString.Instance.WebRootFullUrl, path.Replace("\\", "/"), dirname, remoteurlsuffix);
                    dr["directoryname"] = "\\" + dirname;
                }
                dr["isfolder"] = "0";
                dr["lastmodified"] = f.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
                dr["filemd5"] = "";
                dr["fileversion"] = "";
                dt.Rows.Add(dr);
            }

            // Response.End raises ThreadAbortException, which the first catch absorbs so it isn't
            // sent as an error.
            ds.WriteXml(Response.OutputStream);
            Response.ContentType = "text/xml";
            Response.End();
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception err)
        {
            try
            {
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
                // An XML declaration is written before the error dataset.
                GetErrorDataSet(err.Message).WriteXml(Response.OutputStream);
                Response.End();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Loads the fsresources.xml template from the eco folder under the web root and requires at
    /// least one table with two or more columns. It renames that table to fsresource and clears its
    /// rows, so only the column layout remains for Page_Load to fill by column name.
    /// </summary>
    private DataSet GetFSResourcesDataSet()
    {
        string s = string.Format("{0}\\eco\\{1}", SysBizInfo.SysBizString.Instance.WebRootPhysicalPath, "fsresources.xml");
        if (!File.Exists(s)) throw (new Exception("服务器上找不到资源模版XML文件。"));
        DataSet ds = new DataSet("fsresources");
        ds.ReadXml(s);
        if (ds.Tables.Count == 0 || ds.Tables[0].Columns.Count < 2) throw (new Exception("资源模版XML文件无效。"));
        ds.Tables[0].TableName = "fsresource";
        ds.Tables[0].Clear();
        return ds;
    }

    /// <summary>
    /// Builds a one-row table holding the message, with null turned into an empty string.
    /// </summary>
    private DataSet GetErrorDataSet(string err)
    {
        DataTable dt = new DataTable("fsresource");
        dt.Columns.Add("errormsg", typeof(string));
        DataRow dr = dt.NewRow();
        dr[0] = err ?? "";
        dt.Rows.Add(dr);
        DataSet ds = new DataSet("fsresources");
        ds.Tables.Add(dt);
        return ds;
    }
}
