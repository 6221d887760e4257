/*
 * Lists the .aspx pages under the Customer folder beside the web root as HTML links, each calling
 * selit with the page's lowercase relative path. Pages at the folder's top level come first in
 * sorted order, followed by pages in subfolders, also sorted. The page renders the markup held in
 * dsHtmlString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;

using norviNia.Core.Utilities;



public partial class DepAdmin_BusinessPlan_Catalog_selczpage : System.Web.UI.Page
{
    protected string dsHtmlString = "";
    
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(System.DateTime.Now); //要求判断是否过期时会重新获取数据
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        try
        {
            DirectoryInfo dinfo = new DirectoryInfo(string.Format("{0}\\..\\norviNia\\Customer", NewAssistant.WebRootPhysicalPath));
            // The lowercased root gets exactly one trailing backslash, so Substring leaves the
            // relative path; for example, ...\customer\sub\a.aspx becomes "sub/a.aspx" after the
            // slash replacement.
            string sitepath = dinfo.FullName.ToLower().TrimEnd(new []{'\\'}) + "\\";
            if (dinfo.Exists == false)
            {
                dsHtmlString = "(没有可用页面)";
                return;
            }
            FileInfo[] fiarr = dinfo.GetFiles("*.aspx", SearchOption.TopDirectoryOnly);
            List<string> lst = new List<string>();
            foreach (FileInfo fi in fiarr)
            {
                string itemname = fi.FullName.Substring(sitepath.Length).ToLower().Replace("\\", "/");
                // Names containing an apostrophe are skipped, because each name is placed inside a
                // single-quoted selit argument.
                if (itemname.Contains("'"))
                    continue;
                lst.Add(itemname);
            }
            lst.Sort();
            fiarr = dinfo.GetFiles("*.aspx", SearchOption.AllDirectories);
            List<string> lst2 = new List<string>();
            foreach (FileInfo fi in fiarr)
            {
                string itemname = fi.FullName.Substring(sitepath.Length).ToLower().Replace("\\", "/");
                if (itemname.Contains("'"))
                    continue;
                // AllDirectories returns the top-level files again; skipping those already in lst
                // keeps each page listed once.
                if (lst.Contains(itemname))
                    continue;
                lst2.Add(itemname);
            }
            lst2.Sort();
            foreach (string pname in lst)
                dsHtmlString += string.Format("<a href=\"javascript:selit('{0}')\"><span style=\"font-size: 10pt;\">{1}</span></a><br />", pname, NewAssistant.ReplaceForInnerText(pname));
            foreach (string pname in lst2)
                dsHtmlString += string.Format("<a href=\"javascript:selit('{0}')\"><span style=\"font-size: 10pt;\">{1}</span></a><br />", pname, NewAssistant.ReplaceForInnerText(pname));
            // The string is still empty only when no page qualified, so the placeholder text is
            // shown instead.
            if (dsHtmlString == "")
                dsHtmlString = "(没有可用页面)";
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }
}
