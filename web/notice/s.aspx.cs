/*
 * Publishes a notice from a modal dialog to chosen departments and users. Page_Load requires a
 * login, the publish right and a positive notice id. The add and remove buttons keep receivers in
 * listReceivers as items valued d.<id> or u.<id>. btnSend expands departments into users and
 * removes repeats. In one transaction it stamps the release data, adds a FRM_NOTICEUSER row per
 * user and queues e-mails. After commit it sends an instant message whose failure is only logged.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.InstanceMessage.Common;
using norviNia.Web.Business.IMMessage;


public partial class notice_s : BasePageV3
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Parsed from query field o on each access. Bad or missing input yields 0.
    /// </summary>
    private long ntcOID {
        get {
            long v = 0;
            long.TryParse(Request.QueryString["o"], out v);
            return v;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0) {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        if (!NewAssistant.IsCurrentUserHasRight("通知公告发布权")) {
            BaseHelper.WebClearResponseAndShowError("拒绝访问。");
            return;
        }

        if (ntcOID <= 0) {
            BaseHelper.WebClearResponseAndShowError("无效请求。");
            return;
        }

        // 该页面只接受在modeldlg里面打开
        BaseHelper.WebRegJSMustInDialog();
    }

    protected void btnAddDept_Click(object sender, EventArgs e)
    {
        try {
            // fieldArg is expected as id,name. For example, "12, Sales" gives text Sales and value
            // d.12. A null field or a missing comma throws, and WebAlert reports it.
            string deptString = Request.Form["fieldArg"];

            string[] deptStrings = deptString.Split(',');
            string deptName = deptStrings[1].Trim();
            string deptKey = "d." + deptStrings[0].Trim();

            // A department already listed is ignored.
            if (listReceivers.Items.FindByValue(deptKey) != null) {
                return;
            }

            ListItem item = new ListItem(deptName, deptKey);

            // 日常使用过程中，发现总是需要通知用户，却很少需要向部门发通知，所以保持部门靠上的习惯

            // 下面这段代码就是想将此部门插到第一个人员所在的index位置，以保持人员总在下面，部门总在上面的习惯
            int firstussi = -1;
            // Inserts the department before the first user item. For example, [d.3, u.7, u.9] plus
            // d.5 becomes [d.3, d.5, u.7, u.9]. With no users it is appended.
            for (int i = 0; i < listReceivers.Items.Count; i++) {
                if (listReceivers.Items[i].Value.StartsWith("u.")) {
                    firstussi = i;
                    break;
                }
            }
            if (firstussi < 0) {
                // 没找到人员，添加到最后
                listReceivers.Items.Add(item);
            }
            else {
                // 找到，插入相应位置
                listReceivers.Items.Insert(firstussi, item);
            }
        }
        catch (Exception ex) {
            BaseHelper.WebAlert(ex);
        }
    }

    protected void btnAddUser_Click(object sender, EventArgs e)
    {
        try {
            string ussString = Request.Form["fieldArg"];


            // Each selection becomes a 【name】 item valued u.<oid>. Users already listed are
            // skipped, so repeated picks add nothing.
            List<selectedUserPost> selections = selectedUserPost.createListBySelString(ussString);

            foreach (selectedUserPost one in selections) {
                string userName = string.Format("【{0}】", one.userName);
                string userKey = "u." + one.userOID.ToString();
                ListItem item = new ListItem(userName, userKey);


                if (listReceivers.Items.FindByValue(userKey) == null) {
                    listReceivers.Items.Add(item);
                }
            }
        }
        catch (Exception ex) {
            BaseHelper.WebAlert(ex);
        }
    }

    protected void btnRemove_Click(object sender, EventArgs e)
    {
        // Selected items are collected first and removed afterwards, so removal never shifts the
        // indexes being scanned.
        List<ListItem> removeItems = new List<ListItem>();
        for (int i = 0; i < listReceivers.Items.Count; i++) {
            if (listReceivers.Items[i].Selected) {
                removeItems.Add(listReceivers.Items[i]);
            }
        }

        foreach (ListItem item in removeItems) {
            listReceivers.Items.Remove(item);
        }
    }

    // 向命令添加一个参数
    private void addParam(DbCommand cmd, string name, object value) {
        // A null value is stored as an empty string.
        DbParameter p = cmd.CreateParameter();
        p.ParameterName = name;
        p.Value = value ?? "";
        cmd.Parameters.Add(p);
    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        DbConnection cnn = null;
        DbTransaction tx = null;
        DbDataReader rd = null;
        try {
            // 从接收人列表取回被选中的接收人
            cnn = _dbHelper.CreateConnection();
            cnn.Open();

            DbCommand cmd = cnn.CreateCommand();

            List<long> receives = new List<long>();
            foreach (ListItem item in listReceivers.Items) {
                // 部门以d.打头，人员以u.打头
                long oid = long.Parse(item.Value.Split('.')[1]);

                if (item.Value.StartsWith("d.")) {
                    // 接到部门内时需要在过程中将所有部门内人员展开
                    DataSet deptDataSet = PublicAssistant.GetDeptUsers(cmd, oid, true, false, false, false);
                    foreach (DataRow dr in deptDataSet.Tables[0].Rows) {
                        long useroid = Convert.ToInt64(dr["useroid"]);
                        if (!receives.Contains(useroid)) {
                            receives.Add(useroid);
                        }
                    }
                    continue;
                }

                if (!receives.Contains(oid)) {
                    receives.Add(oid);
                }
            }
            // An empty receiver set throws before anything is written, and the catch shows the
            // message.
            if (receives.Count == 0) {
                throw new Exception("未选取或未找到用户。");
            }

            DateTime now = DateTime.Now;

            tx = cnn.BeginTransaction();
            cmd.Transaction = tx;
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();

            // 更新发布信息
            cmd.CommandText = string.Format(@"
                update FRM_NOTICE 
                set SENDSMS={1}, SENDEMAIL={2}, SENDBODY={3}, RELEASEROID={4}, RELEASETIME={5} 
                where oid={0}
                ", ntcOID, chkSendSMS.Checked ? 1 : 0, chkSendEmail.Checked ? 1 : 0, chkSendBody.Checked ? 1 : 0,
                NewAssistant.CurrentUserOID, PublicAssistant.GetStringToDateTimeExp(now));
            cmd.ExecuteNonQuery();

            foreach (long one in receives) {
                cmd.CommandText = string.Format(@"
                    insert into FRM_NOTICEUSER(NOTICEOID, USEROID) 
                    values({0}, {1})
                    ", ntcOID, one);
                cmd.ExecuteNonQuery();

                // 发送邮件
                if (chkSendEmail.Checked) {
                    cmd.CommandText = string.Format(@"
                    select id, name, email from eng_user 
                    where oid={0} and email is not null and (emailconfirmcode is null or emailconfirmcode = '')
                    ", one);
                    // Only users with an e-mail and a null or empty confirm code qualify. The
                    // reader is closed on both paths before cmd is reused.
                    rd = cmd.ExecuteReader();
                    if (!rd.Read()) {
                        // 查不到，或者邮箱地址还未确认，都不能发
                        rd.Close();
                        continue;
                    }

                    string userid = rd[0].ToString();
                    string username = rd[1].ToString();
                    string email = rd[2].ToString();
                    rd.Close();

                    // Both branches insert the same literal values. Oracle takes its OID from a
                    // sequence, with sysdate and :name parameters. Otherwise the OID is left out,
                    // with getdate() and @name parameters.
                    if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle) {
                        cmd.CommandText = string.Format(@"insert into ims_email(OID, RECEIVEROID, RECEIVERID, RECEIVERNAME, RECEIVEREMAIL, EMAILTYPE, REGTIME, STATE, SOURCEOID, FROMNAME) values( {0}, {1}, :rid, :rname, :remail, {2}, {3}, {4}, {5}, :fname)", "seq_frm_memo.nextval", one, 70, "sysdate", 0, ntcOID);
                        addParam(cmd, "rid", userid);
                        addParam(cmd, "rname", username);
                        addParam(cmd, "remail", email);
                        addParam(cmd, "fname", NewAssistant.CurrentUserCNName);
                    }
                    else {
                        cmd.CommandText = string.Format(@"insert into ims_email(RECEIVEROID, RECEIVERID, RECEIVERNAME, RECEIVEREMAIL, EMAILTYPE, REGTIME, STATE, SOURCEOID, FROMNAME) values( {0}, @rid, @rname, @remail, {1}, {2}, {3}, {4}, @fname)", one, 70, "getdate()", 0, ntcOID);
                        addParam(cmd, "@rid", userid);
                        addParam(cmd, "@rname", username);
                        addParam(cmd, "@remail", email);
                        addParam(cmd, "@fname", NewAssistant.CurrentUserCNName);
                    }

                    cmd.ExecuteNonQuery();
                    // Clearing the parameters keeps the next receiver's insert from carrying this
                    // one's parameters.
                    cmd.Parameters.Clear();
                }
            }
            // The message text is the notice body when chkSendBody is checked, otherwise the
            // title.
            if (chkSendBody.Checked) {
                cmd.CommandText = string.Format("select NOTICEBODY from FRM_NOTICE where oid={0}", ntcOID);
            }
            else {
                cmd.CommandText = string.Format("select TITLE from FRM_NOTICE where oid={0}", ntcOID);
            }
            string messageContent = cmd.ExecuteScalar().ToString();

            // tx is nulled after commit so a later failure does not roll back a finished
            // transaction.
            tx.Commit();
            tx = null;

            // 发送消息
            try {
                IMCommonMethod im = new IMCommonMethod();
                im.SendMessage(NewAssistant.CurrentUserOID, 0, receives.ToArray(), MessageType.NoticeElecBulletin, messageContent, chkSendSMS.Checked, 0, 0, 0, 70, ntcOID);
            }
            catch (Exception exim) {
                PublicAssistant.NewException(exim);
            }

            BaseHelper.WebCloseWindow(string.Format("成功发布给 {0} 个用户。", receives.Count), receives.Count.ToString());
        }
        catch (Exception ex) {
            // Failures before commit close any open reader and roll back. tx is null if the
            // failure came before BeginTransaction.
            if (rd != null && !rd.IsClosed) {
                rd.Close();
            }
            if (tx != null) {
                tx.Rollback();
            }
            BaseHelper.WebAlert(ex);
        }
        finally {
            if (rd != null && !rd.IsClosed) {
                rd.Close();
            }
            // The connection is closed on every path, success or failure.
            if (cnn != null && cnn.State == ConnectionState.Open) {
                cnn.Close();
            }
        }
    }
}
