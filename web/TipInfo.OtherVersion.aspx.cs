/*
 * Shows the current user's memo titles in a scrolling marquee row inserted at the top of Table5.
 * Once more than five memos are listed, it also asks the opener window to run formatso with the
 * page id from the query string.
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
using ECCentral.Service;
using ECCentral.BizEntity;
using System.Data.SqlClient;
using System.Text;
using norviNia.Core;
using norviNia.Core.Mapping;

public partial class TipInfo : System.Web.UI.Page
{
    /// <summary>
    /// Counts listed memos but stops at 5.
    /// </summary>
    public int countMemo = 0;

    #region Page method processing
    /// <summary>
    /// Page_Load is the method to load the page when it was requested
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void Page_Load(object sender, EventArgs e)
    {
        MemoSchInfo memo1 = new MemoSchInfo();
        NotepadAttr nad = new NotepadAttr();
        // Both session entries must be present, since ToString on a missing one throws.
        DataSet dt = memo1.GetOutMemo(Session["user.login.dbInstance"].ToString(), Session["user.login.identityname"].ToString(), "1", "1");
        StringBuilder sb2 = new StringBuilder();
        string pgid = Request.QueryString["pgid"];
        int countmm = 0;

        sb2.Append("   <marquee height=\"55\" width=\"286\">");
        for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
        {
            sb2.Append(HttpUtility.HtmlEncode(dt.Tables[0].Rows[i][nad.Title].ToString()));
            // With 7 memos countMemo reaches 5 at the fifth, the sixth writes the opener script
            // and sets countmm, and the seventh writes nothing more.
            if (countMemo < 5)
                countMemo++;
            else if (countmm == 0)
            {
              Page.Response.Write("<script>window.opener.formatso('" + HttpUtility.JavaScriptStringEncode(pgid) + "');</script>");
              countmm = 1;
            }
            // The separator goes only between titles, never after the last one.
            if (i < dt.Tables[0].Rows.Count - 1)
                sb2.Append("。");
        }
        sb2.Append("   </marquee>");
        HtmlTableRow memoRow = new HtmlTableRow();
        HtmlTableCell memoCell = new HtmlTableCell();
        memoCell.InnerHtml = sb2.ToString();
        memoRow.Cells.Add(memoCell);
        Table5.Rows.Insert(0, memoRow);
    }
    #endregion
}
