/*
 * Picks which posts are mutually exclusive with the post given by OID. Two list boxes hold the
 * candidates (left) and the chosen posts (right). The left list starts with every post except the
 * current one and those already paired with it in either direction. The move buttons shift
 * selected items between the lists. Save adds one pairing per item in the right list and logs each
 * success. Items that save are removed from the list, failed ones stay, and the page returns to
 * the main list only when nothing failed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public partial class BasicPost_ExcPostAdd : BasePage
{
    protected long OID;
    protected string basicPostName;
    protected string retUrl;
    protected void Page_Load(object sender, EventArgs e)
    {
        OID = Convert.ToInt64(GetParaValue("OID"));
        basicPostName = GetParaValue("BasicPostName");
        retUrl = GetParaValue("retUrl");
        if (!IsPostBack)
        {
            BindList();
        }
    }
    /// <summary>
    /// Moves every selected left item to the top of the right list. The right list ends up in
    /// reverse of the original order.
    /// </summary>
    protected void btnSendToRight_Click(object sender, EventArgs e)
    {
        int ItmLen = lstLeftExcPost.Items.Count;
        int flg = 0;
        // The loop runs once per original item, but the index flg only advances past unselected
        // items, because removing an item shifts the next one into the same slot. Example: [A,B,C]
        // with B selected: flg goes 0 (A kept) to 1, B is removed and flg stays 1, so the next
        // pass reads C at index 1.
        for (int i = 0; i < ItmLen; i++)
        {
            ListItem li = lstLeftExcPost.Items[flg];
            if (li.Selected)
            {
                lstLeftExcPost.Items.Remove(li);
                lstRightExcPost.Items.Insert(0, li);
                flg--;

            }
            flg++;

        }
        // Clearing both selections means an item just moved is not moved again by accident.
        lstRightExcPost.SelectedIndex = -1;
        lstLeftExcPost.SelectedIndex = -1;
    }
    /// <summary>
    /// Mirror of the left-to-right move, using the same index-holding loop.
    /// </summary>
    protected void BtnSendToLeft_Click(object sender, EventArgs e)
    {
        int ItmLen = lstRightExcPost.Items.Count;
        int flg = 0;
        for (int i = 0; i < ItmLen; i++)
        {
            ListItem li = lstRightExcPost.Items[flg];
            if (li.Selected)
            {
                lstRightExcPost.Items.Remove(li);
                lstLeftExcPost.Items.Insert(0, li);
                flg--;

            }
            flg++;

        }
        lstRightExcPost.SelectedIndex = -1;
        lstLeftExcPost.SelectedIndex = -1;
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {

        MutexpostData Utd = new MutexpostData();
        MutexpostBll UndTbl = new MutexpostBll();
        // TipInfo gathers the error text of every failed add, and an empty TipInfo afterwards is
        // the test for redirecting.
        TipInfo.Text = "";
        for (int i = 0; i < lstRightExcPost.Items.Count; i++)
        {
            // One data object is reused for every add; only its two post ids change on each pass.
            Utd.Postoid1 = OID;
            Utd.Postoid2 = Convert.ToInt64(lstRightExcPost.Items[i].Value);
            int flag = UndTbl.Add(Utd);
            if (flag == -1)
            {
                TipInfo.Text += norviNia.EConsole.Common.DataBaseHelper.GetError();
            }
            else
            {
                WriteLog("添加", Utd.Postoid1, Utd.Postoid2);
                // A saved item is removed and i is moved back one step, so the item that shifts
                // into slot i is not skipped. Failed items remain for another try.
                lstRightExcPost.Items.RemoveAt(i);
                i--;
            }
        }
        // The redirect keeps the OID and the URL-encoded post name, so the main page shows this
        // post's pairings.
        if (TipInfo.Text == "")
        {
            for (int i = 0; i < lstRightExcPost.Items.Count; i++)
            {
                Utd.Postoid1 = OID;
                Utd.Postoid2 = Convert.ToInt64(lstRightExcPost.Items[i].Value);
                WriteLog("添加", Utd.Postoid1, Utd.Postoid2);
            }
            Response.Redirect("ExcPostMain.aspx?OID=" + OID + "&basicPostName=" + HttpUtility.UrlEncode(basicPostName));
        }
    }
    private void BindList()
    {
        DataSet Utb;
        UnderlyingpostBll Utl = new UnderlyingpostBll();
        // An empty filter loads every post as a candidate.
        Utb = Utl.GetList("");
        foreach (DataRow dr in Utb.Tables[0].Rows)
        {
            lstLeftExcPost.Items.Add(new ListItem(dr["Name"].ToString(), dr["OID"].ToString()));
        }
        {
            DataSet tmpds;
            MutexpostBll mut = new MutexpostBll();
            // A pairing may store the current post in either column, so both are queried.
            tmpds = mut.GetList("a.PostOID1 = " + OID + " or A.PostOID2 = " + OID);
            if (tmpds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < tmpds.Tables[0].Rows.Count; i++)
                {
                    // The partner's id is whichever of Post1/Post2 is not the current OID, and
                    // that partner is taken out of the candidates.
                    if (Convert.ToInt64(tmpds.Tables[0].Rows[i]["Post1"]) == OID)
                        lstLeftExcPost.Items.Remove(lstLeftExcPost.Items.FindByValue(tmpds.Tables[0].Rows[i]["Post2"].ToString()));
                    else
                        lstLeftExcPost.Items.Remove(lstLeftExcPost.Items.FindByValue(tmpds.Tables[0].Rows[i]["Post1"].ToString()));
                }
            }
            // A post cannot be paired with itself, so it is dropped from the candidates too.
            lstLeftExcPost.Items.Remove(lstLeftExcPost.Items.FindByValue(OID.ToString()));
        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect(retUrl);
    }
    private void WriteLog(string aOptype, long aPost1, long aPost2)
    {
        WriteOperateLog("基础岗位管理", "ENG_MUTEXPOST", aOptype, String.Format("POSTOID1={0},POSTOID2={1}", aPost1, aPost2), String.Format(aOptype + "互斥岗位：{0}<->{1}", aPost1, aPost2));
    }
}
