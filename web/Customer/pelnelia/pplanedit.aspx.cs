/*
 * Adds or edits one row of the xbiz_wpcgjhb table for a workflow assignment, through a page that
 * sets window.returnValue and closes itself once a save succeeds. Page_Load reads the assign and
 * row query values into fields, needs a logged-in user and a positive assign, and in edit mode
 * fills the text boxes from the stored row on first load. btnSave_Click validates the boxes and
 * checks that the work item for the assignment is still editable. It then writes the row through a
 * data adapter inside one transaction, which it rolls back on any error.
 */
using System;
using System.Web.UI;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;

using norviNia.Customer.pelnelia;

public partial class Customer_pelnelia_pplanedit : System.Web.UI.Page
{
    /// <summary>
    /// One helper serves both the read in Page_Load and the connection, adapter and command builder
    /// used by the save.
    /// </summary>
    private norviNia.Core.Database.DatabaseHelper dbHelper = new norviNia.Core.Database.DatabaseHelper();

    private long assignOID = 0;
    /// <summary>
    /// A positive rowOID means edit that row, while 0 means add a new one; both fields are parsed
    /// again on every request, postbacks included.
    /// </summary>
    private long rowOID = 0;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Expiring now and disabling caching makes a reopened dialog fetch fresh data instead of a
        // cached form.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        if (MyHelper.CurrentUserOID <= 0)
        {
            MyHelper.ClearResponseAndShowError("请登录。");
            return;
        }

        //
        // 取得参数
        //
        Int64.TryParse(Request.QueryString["assign"], out assignOID);
        // A missing or non-numeric value leaves 0, so "row=abc" falls through to add mode.
        Int64.TryParse(Request.QueryString["row"], out rowOID);

        if (assignOID <= 0)
        {
            // 计划单的“新增行”单据的assign应该>0
            MyHelper.ClearResponseAndShowError(null);
            return;
        }

        //
        // 非回发
        //
        if (!IsPostBack)
        {
            if (rowOID > 0)
            {
                // 修改

                try
                {
                    // This lookup matches only the oid; the save also requires the row's procoid
                    // to equal the work item's process.
                    DataSet ds = dbHelper.ExecuteDataSet(string.Format(@"select * from xbiz_wpcgjhb where oid = {0}", rowOID));
                    if ( ds.Tables[0].Rows.Count == 0 ) throw new Exception("找不到要修改的数据。");
                    DataRow dr = ds.Tables[0].Rows[0];

                    txtWPMC.Text = dr["WPMC"].ToString();
                    txtGGXH.Text = dr["GGXH"].ToString();
                    txtJSDW.Text = dr["JSDW"].ToString();
                    txtCGSL.Text = dr["CGSL"].ToString();
                    txtCKDJ.Text = dr["CKDJ"].ToString();
                    txtWPBZ.Text = dr["WPBZ"].ToString();

                    // Only the button label marks edit mode; in add mode it keeps the markup's
                    // text.
                    btnSave.Text = "保 存";
                }
                catch (Exception ExpInfo)
                {
                    MyHelper.ClearResponseAndShowError(ExpInfo.Message);
                    return;
                }
            }
        }
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Trimmed values are written back, so whitespace-only input counts as empty and the boxes
        // show what will be stored.
        txtWPMC.Text = txtWPMC.Text.Trim();
        txtGGXH.Text = txtGGXH.Text.Trim();
        txtJSDW.Text = txtJSDW.Text.Trim();
        txtCGSL.Text = txtCGSL.Text.Trim();
        txtCKDJ.Text = txtCKDJ.Text.Trim();
        txtWPBZ.Text = txtWPBZ.Text.Trim();

        if (txtWPMC.Text == "")
        {
            MyHelper.Alert(this, "请输入物品名称。");
            return;
        }
        Int32 iCGSL;
        // A failed parse yields 0, so "2.5" or "abc" is rejected as an invalid quantity.
        Int32.TryParse(txtCGSL.Text, out iCGSL);
        if (iCGSL <= 0)
        {
            MyHelper.Alert(this, "请输入有效数量。");
            return;
        }
        // The reference price is optional; when given it must parse to a positive float, and "0"
        // or "x" is rejected.
        if (txtCKDJ.Text != "")
        {
            float fCKDJ = 0;
            float.TryParse(txtCKDJ.Text, out fCKDJ);
            if (fCKDJ <= 0)
            {
                MyHelper.Alert(this, "输入的参考单价无效。");
                return;
            }
        }


        DbConnection conn = null;
        DbTransaction tran = null;
        try
        {
            #region 判断当前工作及其相关的信息是否符合保存要求
            // The work item is fetched again on each save, so state changes made after the page
            // loaded still block the write.
            WorkListHandler h = new WorkListHandler(null);
            WorkItem wi = h.GetWorkItem(assignOID, false, false, false);
            if (wi == null)
            {
                throw new Exception(h.LastError);
            }
            if (
                // 流程必须是“执行中”
                wi.ProcState != ProcessState.ProcessExecuting ||
                // 分派必须是新建或已在待办列表中
                (wi.State != AssignmentState.AssignmentNew
                    && wi.State != AssignmentState.AssignmentInTodoList)
                // 活动必须是执行中
                || wi.ActState != ActivityState.ActivityExecuting)
            {
                throw new Exception("当前工作项已不可编辑。");
            }
            #endregion

            
            conn = dbHelper.CreateConnection();
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            tran = conn.BeginTransaction();
            cmd.Transaction = tran;


            #region 取到待update的表
            // Adding the process condition means a row belonging to another process returns
            // nothing and ends in the "deleted" error below.
            if (rowOID > 0)
            {
                // 编辑
                cmd.CommandText = string.Format(@"select * from xbiz_wpcgjhb where oid = {0} and procoid = {1}", rowOID, wi.ProcessOID);
            }
            else
            {
                // 新增
                cmd.CommandText = @"select * from xbiz_wpcgjhb where 1 = 2";
            }

            // 取得必要的结构
            DbDataAdapter da = dbHelper.GetDataAdapter(cmd);
            // The builder is attached to the adapter so Update can generate insert and update
            // commands; its return value is not needed.
            dbHelper.GetCommandBuilder(da);

            DataSet ds = new DataSet();
            da.Fill(ds, "TbToUpdate");
            #endregion

            #region 向待update的表填行
            DataRow dr = null;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // 修改现有记录
                dr = ds.Tables[0].Rows[0];
            }
            else
            {
                // In edit mode an empty result means the row is gone or not in this process, so
                // nothing is inserted in its place.
                if (rowOID > 0)
                {
                    throw new Exception("无法保存编辑，该记录可能已被其他用户删除。");
                }

                dr = ds.Tables[0].NewRow();
                
                // 系统管理字段
                if (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    // OID is set here only for Oracle; on other databases the column is left for
                    // the database to fill.
                    dr["OID"] = PublicAssistant.NewOracleXBIZOID();
                }
                dr["CREATORASSIGNOID"] = assignOID;
                dr["CREATOROID"] = wi.PerformerOID;
                dr["CREATETIME"] = DateTime.Now ;
                dr["CONSIGNEROID"] = MyHelper.toDBValOID(wi.ConsignerOID);
                dr["POSTDEPTOID"] = MyHelper.GetPostDeptOID(wi.PerformerPostOID);
                dr["PROCOID"] = wi.ProcessOID;
                // New rows start with STATE 2.
                dr["STATE"] = 2;
                // 业务字段
                // 没有。
            }
            #endregion

            #region 写dr
            dr["WPMC"] = MyHelper.toDBValString(txtWPMC.Text);
            dr["GGXH"] = MyHelper.toDBValString(txtGGXH.Text);
            dr["JSDW"] = MyHelper.toDBValString(txtJSDW.Text);
            dr["CGSL"] = iCGSL;
            dr["CKDJ"] = MyHelper.toDBValFloat(txtCKDJ.Text);
            dr["WPBZ"] = MyHelper.toDBValString(txtWPBZ.Text);
            dr["LASTUPDUSEROID"] = wi.PerformerOID;
            dr["LASTUPDASSIGNOID"] = assignOID;
            dr["LASTUPDTIME"] = DateTime.Now;
            #endregion
            #region 把dr加入到行集合

            // An edited row is already in the table and its changes are tracked, so only a new row
            // is added.
            if (rowOID <= 0)
            {
                ds.Tables[0].Rows.Add(dr);
            }
            #endregion


            // 更新
            da.Update(ds, "TbToUpdate");
            tran.Commit();
            // Clearing tran stops the catch block from rolling back a committed transaction if the
            // script registration throws.
            tran = null;

            // 返回成功信息
            ClientScript.RegisterClientScriptBlock(this.GetType(), "savedokJS", "<script type=\"text/javascript\">window.returnValue=1;window.close();</script>");
        }
        catch (Exception ExpInfo)
        {
            if (tran != null) tran.Rollback();
            MyHelper.Alert(this, ExpInfo.Message);
        }
        finally
        {
            // The connection is closed whether the save succeeded or failed, as long as it was
            // opened.
            if (conn != null && conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }
    }
}
