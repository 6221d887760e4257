/*
 * Serves attachment-type configuration to clients that POST the form fields caller, ver and op,
 * all three of which must be non-empty or the reply is an empty body. Op "getcfg" returns the
 * configuration XML file as XML, or a one-row error document if it cannot be read. Op "reload"
 * reloads the shared AttachTypes.Instance and replies "1:", or "0:" plus the message if the reload
 * fails. Any other op gets an empty body.
 */
using norviNia.Web.Common;
using System;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class docxs_attachtypes : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
        string caller = "" + this.Request.Form["caller"];
        string ver = "" + this.Request.Form["ver"];       // 附件类型配置文件版本号
        string hash = "" + this.Request.Form["hash"];     // 哈希值，用于校验（暂无用）
        string op = "" + this.Request.Form["op"];         // 请求类型

        caller = caller.Trim();
        ver = ver.Trim();
        hash = hash.Trim();
        // Only op is lowercased, so "GetCfg" also matches; caller and ver are only checked for
        // emptiness.
        op = op.ToLower().Trim();

        try {
            Response.Clear();
            if (caller == "" || ver == "" || op == "") {
                Response.End();
                return;
            }
            if (op == "getcfg") {
                DataSet result = null;
                try {
                    result = this.GetCfgDataSet();
                } catch (Exception ex) {
                    result = GetErrorDataSet(ex.Message);
                }
                result.WriteXml(Response.OutputStream);
                Response.ContentType = "text/xml";
                Response.End();
                return;
            } else if (op == "reload") {
                AttachTypes.Instance.Load();
                // A reload that yields no types counts as a failure and reaches the outer catch,
                // which replies "0:" plus the message.
                if (AttachTypes.Instance.Types.Count == 0) {
                    throw new Exception("找不到附件类型配置信息。");
                }
            } else {
                Response.End();
                return;
            }
            Response.Write("1:");
            Response.End();
        } catch (System.Threading.ThreadAbortException) {
            /* don't handle */
        } catch (Exception ex) {
            // Response.End raises ThreadAbortException, which is why the catch above passes it
            // over instead of turning it into an error reply; any failure while writing this reply
            // is ignored.
            try {
                Response.Clear();
                Response.Write("0:" + ex.Message);
                Response.End();
            } catch { }
        }
    }
    private DataSet GetCfgDataSet() {
        // Example: an application path of "D:\site\web\" becomes
        // "D:\site\web\..\..\files\configs\attachtypes.xml", which resolves to
        // "D:\files\configs\attachtypes.xml".
        string configPath = string.Format(@"{0}\..\..\files\configs\attachtypes.xml", this.Request.PhysicalApplicationPath.TrimEnd('\\'));
        if (!System.IO.File.Exists(configPath)) {
            throw new Exception("找不到附件类型配置文件。");
        }
        DataSet ds = new DataSet();
        ds.ReadXml(configPath);
        return ds;
    }

    /// <summary>
    /// The error reply comes out as attachtypes/attachtype/errormsg, and a null message becomes an
    /// empty string.
    /// </summary>
    private DataSet GetErrorDataSet(string err) {
        DataTable dt = new DataTable("attachtype");
        dt.Columns.Add("errormsg", typeof(string));

        DataRow dr = dt.NewRow();
        dr[0] = err ?? "";

        dt.Rows.Add(dr);

        DataSet ds = new DataSet("attachtypes");
        ds.Tables.Add(dt);
        return ds;
    }
}
