/*
 * Shows the current broadcast message to the corporate admin post and lets that user replace it.
 * On the first request, Page_Load reads the newest row of ims_broadcastmessage into the date, time
 * and message boxes. It also keeps that row's oid in ViewState through lastOID. btnSave_Click
 * deletes every row and inserts one new row with oid lastOID + 1, then writes an operation log
 * entry. Both methods set the status label the same way: broadcasting only while the message is
 * non-empty and its expiry time is still ahead.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using norviNia.Utility;
using norviNia.Core.Database;
using norviNia.Core;


public partial class Common_bmsg : BasePageV3
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Caching is turned off so that each visit reads the message that is current at that
        // moment.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // The login check runs on postbacks too, but the admin-post check below runs only on the
        // first load, so btnSave_Click repeats both checks.
        if (NewAssistant.CurrentUserOID <= 0L)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        if (!IsPostBack)
        {
            if (NewAssistant.CurrentAdminPostOID != norviNia.EConsole.Entity.ConstData.GetCorpAdminOid())
            {
                NewAssistant.ClearResponseAndShowError(Response, "拒绝访问。");
                return;
            }

            txtExpireDate.Attributes["onfocus"] = "setday(this);";
            // Enter (13) is rewritten to Tab (9) through the old IE window.event model, so Enter
            // moves focus to the next field instead of submitting the form.
            txtExpireDate.Attributes["onkeydown"] = "if(window.event.keyCode==13)window.event.keyCode=9;";
            txtExpireTime.Attributes["onkeydown"] = "if(window.event.keyCode==13)window.event.keyCode=9;";

            try
            {
                // Rows are sorted by oid descending, so row 0 is the newest; saving leaves only
                // one row anyway.
                DataSet tbToRead = _dbHelper.ExecuteDataSet("select * from ims_broadcastmessage order by oid desc");

                DateTime expiretime = DateTime.Now.AddHours(2);
                // When the table is empty, the default expiry is two hours ahead, truncated to the
                // hour: at 14:35 it becomes 16:35 and then 16:00.
                expiretime = new DateTime(expiretime.Year, expiretime.Month, expiretime.Day, expiretime.Hour, 0, 0);
                string context = "";
                if (tbToRead.Tables[0].Rows.Count > 0)
                {
                    lastOID = Convert.ToInt64(tbToRead.Tables[0].Rows[0]["oid"]);
                    expiretime = (DateTime)tbToRead.Tables[0].Rows[0]["expiretime"];
                    context = tbToRead.Tables[0].Rows[0]["context"].ToString();                    
                }

                txtExpireDate.Text = expiretime.ToString("yyyy-MM-dd");
                txtExpireTime.Text = expiretime.ToString("HH:mm");
                txtMsg.Text = context;
                                
                // A null context comes back as "" through ToString, so it counts as stopped.
                if (context != "" && DateTime.Now < expiretime)
                {
                    lbTip.Text = "(广播中。要停止广播，请把截止时间改为小于当前时间)";
                }
                else
                {
                    lbTip.Text = "(已停止)";
                }
            }
            catch (Exception err)
            {
                NewAssistant.ClearResponseAndShowError(Response, err.Message);
            }
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (NewAssistant.CurrentUserOID <= 0L || NewAssistant.CurrentAdminPostOID != norviNia.EConsole.Entity.ConstData.GetCorpAdminOid())
        {
            NewAssistant.ClearResponseAndShowError(Response, "拒绝访问。");
            return;
        }

        DateTime v;

        // Time "09:30" becomes "09:30:00"; if parsing fails, v stays DateTime.MinValue, which the
        // next check rejects.
        DateTime.TryParse(txtExpireDate.Text + " " + txtExpireTime.Text + ":00", out v);

        if (v == DateTime.MinValue)
        {
            NewAssistant.Alert(this, "无效的日期时间。");
            return;
        }

        char[] charsToTrim = { '\r', '\n' };
        // Whitespace is trimmed, then CR/LF, then whitespace again, so blank lines mixed with
        // spaces at either end are removed.
        txtMsg.Text = txtMsg.Text.Trim().TrimStart(charsToTrim).TrimEnd(charsToTrim).Trim();
        
        // The limit is 1000 bytes in the system default code page, so a multibyte character uses
        // more than one unit of the limit.
        if (txtMsg.Text != "" && Encoding.Default.GetByteCount(txtMsg.Text) > 1000)
        {
            NewAssistant.Alert(this, "消息内容过长。");
            return;
        }

        DbConnection con = null;
        try
        {            
            // The delete runs in its own call before the insert, so if a later step throws, the
            // table is left empty.
            _dbHelper.ExecuteNonQuery("delete from ims_broadcastmessage");

            con = _dbHelper.CreateConnection();
            con.Open();
            DbCommand cmd = con.CreateCommand();
            // "where 1 = 2" returns no rows, only the table schema the adapter needs to build the
            // new row.
            cmd.CommandText = "select * from ims_broadcastmessage where 1 = 2";
            DbDataAdapter da = _dbHelper.GetDataAdapter(cmd);
            // The builder attaches to the adapter and supplies the insert command that da.Update
            // uses.
            _dbHelper.GetCommandBuilder(da);
            DataSet tbToUpdateDataSet = new DataSet();
            da.Fill(tbToUpdateDataSet, "TbToUpdate");

            DataRow tbToUpdateSingleNewRow = tbToUpdateDataSet.Tables[0].NewRow();

            // With no earlier row, lastOID is 0 and the new oid is 1; writing it back to ViewState
            // keeps repeated saves on one page increasing.
            lastOID = lastOID + 1;
            tbToUpdateSingleNewRow["OID"] = lastOID;
            tbToUpdateSingleNewRow["CREATETIME"] = DateTime.Now;
            tbToUpdateSingleNewRow["EXPIRETIME"] = v;
            // An empty message is stored as DBNull, which the next load shows as "(已停止)".
            tbToUpdateSingleNewRow["CONTEXT"] = txtMsg.Text == "" ? (object)DBNull.Value : txtMsg.Text;            
            
            tbToUpdateDataSet.Tables[0].Rows.Add(tbToUpdateSingleNewRow);

            da.Update(tbToUpdateDataSet, "TbToUpdate");

            if (txtMsg.Text != "" && DateTime.Now < v)
            {
                lbTip.Text = "(广播中。要停止广播，请把截止时间改为小于当前时间)";
            }
            else
            {
                lbTip.Text = "(已停止)";
            }

            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID,
                "系统广播",
                "控制台",
                BaseHelper.GetClientIPInHttpRequest(Request),
                "IMS_BROADCASTMESSAGE",
                "更新",
                null,
                null,
                null);
        }
        catch (Exception err)
        {
            NewAssistant.Alert(this, err.Message);
        }
        finally
        {
            // The connection is closed only when Open succeeded.
            if (con != null && con.State == ConnectionState.Open)
            {
                con.Close();
            }
        }
    }
   
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    private long lastOID
    {
        get
        {
            // Before the first load stores an oid, or when the table was empty, this returns 0.
            if (this.ViewState["lastOID"] == null)
            {
                return 0L;
            }
            else
            {
                return (long)this.ViewState["lastOID"];
            }
        }
        set
        {
            this.ViewState["lastOID"] = value;
        }
    }
}
