/*
 * Shows the reminder memos for the user named by the userOid parameter. Each memo becomes one
 * table row with a single left-aligned cell, and countMemo counts the rows added.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using norviNia.Web.Business.PersonalAssistant;

public partial class TipInfo : BasePage
{
    protected long userOid;
    protected int countMemo;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Parsing fails if the parameter is not a number.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        BindGrid();
    }

    protected void BindGrid()
    {
        PersonalMemoBll memoBLL = new PersonalMemoBll();
        DataTable list = memoBLL.GetRemindMemoListOnLogin(userOid);
        if (list != null)
        {
            for (int i = 0; i < list.Rows.Count; i++)
            {
                HtmlTableRow trPerson = new HtmlTableRow();

                HtmlTableCell tdPerson = new HtmlTableCell();
                tdPerson.Align = "left";
                // Only the title is HTML-encoded. The eventdate value is reparsed so that only its
                // date part shows, while the start and end times appear as stored.
                tdPerson.InnerHtml = "<font color=\"#0F518D\">您要在</font>  <font color=\"#EA518D\"> " + DateTime.Parse(list.Rows[i]["eventdate"].ToString()).ToString("yyyy-MM-dd") + " " + list.Rows[i]["starttime"].ToString() + " 至 " + list.Rows[i]["endtime"].ToString() + "</font> <font color=\"#0492D8\">" + HttpUtility.HtmlEncode(list.Rows[i]["TITLE"].ToString()) + "</font>";

                trPerson.Cells.Add(tdPerson);
                Table5.Rows.Add(trPerson);
                countMemo++;

            }
        }
    }
}
