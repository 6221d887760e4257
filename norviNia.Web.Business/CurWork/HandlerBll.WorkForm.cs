using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using HtmlAgilityPack;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Common;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>工作项所在环节的表单，withContent 时带上内容；失败返回 null</summary>
        public WorkFormList GetWorkForms(long assignOID, bool withContent)
        {
            return GetWorkForms(assignOID, !withContent, false);
        }

        /// <summary>工作项所在环节的一份表单（带内容）；不是该环节的表单或失败时返回 null</summary>
        public WorkForm GetWorkForm(long assignOID, long formOID)
        {
            WorkFormList forms = GetWorkForms(assignOID, false, false);
            if (forms == null)
            {
                return null;
            }
            // Only forms of the item's own activity are searched, so a form of another activity
            // yields null.
            WorkForm wf = forms.Find(f => f.OID == formOID);
            if (wf == null)
            {
                _error = "找不到指定表单。";
            }
            return wf;
        }

        /// <summary>业务中某名称的表单：最近一个环节中的那一份（只读）；没有或失败时返回 null</summary>
        public WorkForm GetProcWorkForm(long procOID, string formTitle)
        {
            try
            {
                // The title match ignores case and removed forms are skipped. The highest activity
                // OID, then the highest form OID, is taken as the latest.
                DataTable dt = DbAccess.Query("select oid, formdefoid, formtitle, content from eng_activityform where processoid = :p0 and lower(formtitle) = lower(:p1) " +
                    "and removeassignoid is null order by activityoid desc, oid desc limit 1", procOID, formTitle);
                if (dt.Rows.Count == 0)
                {
                    _error = "找不到指定表单。";
                    return null;
                }
                WorkForm wf = new WorkForm();
                wf.OID = Convert.ToInt64(dt.Rows[0]["oid"]);
                wf.FormDefOID = dt.Rows[0]["formdefoid"] == DBNull.Value ? 0 : Convert.ToInt64(dt.Rows[0]["formdefoid"]);
                wf.Title = dt.Rows[0]["formtitle"].ToString();
                wf.Content = dt.Rows[0]["content"].ToString();
                // Always read-only, whoever asks.
                wf.ContentReadOnly = true;
                return wf;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 工作项中一份表单的内容，供打印或下载：readOnlyFields 时其输入项为只读；markPrinted 时记为已打印（ENG_ACTIVITYFORM.PRINTEDFLAG）。
        /// 失败返回 null
        /// </summary>
        public string GetAssignFormContent(long assignOID, long formOID, bool readOnlyFields, bool markPrinted)
        {
            WorkForm wf = GetWorkForm(assignOID, formOID);
            if (wf == null)
            {
                return null;
            }
            return FormContent(wf, readOnlyFields, markPrinted);
        }

        /// <summary>业务中某名称的表单的内容（见 GetAssignFormContent）；失败返回 null</summary>
        public string GetProcFormContent(long procOID, string formTitle, bool readOnlyFields, bool markPrinted)
        {
            WorkForm wf = GetProcWorkForm(procOID, formTitle);
            if (wf == null)
            {
                return null;
            }
            return FormContent(wf, readOnlyFields, markPrinted);
        }

        private string FormContent(WorkForm wf, bool readOnlyFields, bool markPrinted)
        {
            try
            {
                // The form is marked printed before its content is produced, so a later failure
                // still leaves the flag set.
                if (markPrinted)
                {
                    DbAccess.Execute("update eng_activityform set printedflag = 1 where oid = :p0", wf.OID);
                }
                if (!readOnlyFields)
                {
                    return wf.Content;
                }
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(wf.Content);
                // SelectNodes returns null, not an empty collection, when nothing matches.
                HtmlNodeCollection fields = doc.DocumentNode.SelectNodes("//input|//textarea|//select");
                if (fields != null)
                {
                    foreach (HtmlNode f in fields)
                    {
                        // readonly has no effect on select boxes or check boxes in browsers, so
                        // these two get disabled instead.
                        f.SetAttributeValue(f.Name == "select" || f.GetAttributeValue("type", "").ToLower() == "checkbox" ? "disabled" : "readonly", "readonly");
                    }
                }
                return doc.DocumentNode.OuterHtml;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 用户在工作项中开始修改一份表单：表单未被别的工作项锁定时由它锁定。成功返回 null，否则返回原因
        /// </summary>
        public string tryEditForm(long assignOID, long userOID, long formOID)
        {
            try
            {
                // One conditional update takes the lock without a separate check. It succeeds when
                // no item holds the lock, or when this same user in this same item already holds
                // it.
                if (DbAccess.Execute("update eng_activityform set edituseroid = :p0, editassignoid = :p1 where oid = :p2 " +
                    "and (editassignoid is null or (editassignoid = :p1 and edituseroid = :p0))", userOID, assignOID, formOID) > 0)
                {
                    return null;
                }
                // The left join keeps the form row when the lock holder's user row is missing, so
                // "no rows" means only that the form is missing.
                DataTable dt = DbAccess.Query("select u.name from eng_activityform f left join eng_user u on f.edituseroid = u.oid where f.oid = :p0", formOID);
                if (dt.Rows.Count == 0)
                {
                    return "找不到指定表单。";
                }
                return string.Format("【{0}】正在修改此表单", dt.Rows[0]["name"]);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 保存工作项中的一份表单：表单中绑定了数据表字段的输入项（tbcolname="表.字段"，表为表单定义的 INPUTTABLES 之一）按字段的
        /// 类型、长度及是否允许为空检查，不合格时不保存；合格时写入业务数据表中本业务本表单的一行（内置主键 ID, PROCESSOID, FORMTITLE），
        /// 表单的内容存入 ENG_ACTIVITYFORM.CONTENT
        /// </summary>
        public bool SaveWorkForm(long assignOID, WorkForm workForm)
        {
            try
            {
                WorkItem wi = GetWorkItem(assignOID, false, false, false);
                if (wi == null)
                {
                    return false;
                }
                // Items not yet accepted can't save. Only accepted or drafted items in a running
                // activity of a running process can.
                if (wi.ProcState != ProcessState.运行中 || wi.ActState != ActivityState.Running
                    || (wi.State != AssignmentState.签收未办 && wi.State != AssignmentState.拟办))
                {
                    _error = "此工作项已不可编辑。";
                    return false;
                }
                // The form must belong to the item's activity and must not be removed.
                DataTable form = DbAccess.Query("select f.formtitle, f.editassignoid, d.inputtables from eng_activityform f " +
                    "left join eng_formdefinition d on f.formdefoid = d.oid where f.oid = :p0 and f.activityoid = :p1 and f.removeassignoid is null",
                    workForm.OID, wi.ActivityOID);
                if (form.Rows.Count == 0)
                {
                    _error = "找不到要保存的表单。";
                    return false;
                }
                DataRow fr = form.Rows[0];
                // An unlocked form can be saved without tryEditForm. Only a lock held by another
                // item blocks the save.
                if (fr["editassignoid"] != DBNull.Value && Convert.ToInt64(fr["editassignoid"]) != assignOID)
                {
                    _error = "此表单正由别的工作项修改，不能保存。";
                    return false;
                }
                string title = fr["formtitle"].ToString();
                // All fields are checked before any write. One bad field stops the whole save.
                Dictionary<string, Dictionary<string, object>> rows = FormTableValues(workForm.Content, fr["inputtables"].ToString());
                if (rows == null)
                {
                    return false;
                }
                using (DbConnection conn = new DatabaseHelper().CreateConnection())
                {
                    conn.Open();
                    using (DbTransaction tran = conn.BeginTransaction())
                    {
                        foreach (KeyValuePair<string, Dictionary<string, object>> row in rows)
                        {
                            List<string> cols = new List<string>(row.Value.Keys);
                            List<object> vals = new List<object>(row.Value.Values);
                            // The key values follow the column values. With 2 columns, for
                            // example, the sets use :p0 and :p1 and the key uses :p2 to :p4. ID is
                            // always "1", so each table holds one row per business and form title.
                            vals.AddRange(new object[] { "1", wi.ProcessOID, title });
                            int n = cols.Count;
                            string sets = string.Join(", ", cols.ConvertAll(c => string.Format("{0} = :p{1}", c, cols.IndexOf(c))));
                            string where = string.Format("id = :p{0} and processoid = :p{1} and formtitle = :p{2}", n, n + 1, n + 2);
                            // With no bound columns, the update is skipped. An update that touches
                            // no row falls through to an insert.
                            if (n == 0 || Run(conn, tran, string.Format("update {0} set {1} where {2}", row.Key, sets, where), vals) == 0)
                            {
                                // The names are listed in the same order as vals, so each :pN in
                                // the insert lines up with its value.
                                cols.AddRange(new[] { "ID", "PROCESSOID", "FORMTITLE" });
                                Run(conn, tran, string.Format("insert into {0} ({1}) values ({2})", row.Key,
                                    string.Join(", ", cols), string.Join(", ", cols.ConvertAll(c => ":p" + cols.IndexOf(c)))), vals);
                            }
                        }
                        // The content is saved in the same transaction. An exception before Commit
                        // leaves every write here uncommitted.
                        Run(conn, tran, "update eng_activityform set content = :p0 where oid = :p1", new List<object> { workForm.Content, workForm.OID });
                        tran.Commit();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return false;
            }
        }

        // The values of a form's bound fields by data table and column, checked against each column as an input of that
        // column is checked; null (with the reasons in Error) when a value does not fit its column.
        private Dictionary<string, Dictionary<string, object>> FormTableValues(string content, string inputTables)
        {
            List<string> tables = new List<string>();
            // INPUTTABLES is a semicolon list, compared in upper case, with blanks dropped: "a;
            // B;" gives A and B.
            foreach (string t in inputTables.ToUpper().Split(';'))
            {
                if (t.Trim() != "") tables.Add(t.Trim());
            }
            Dictionary<string, Dictionary<string, object>> rows = new Dictionary<string, Dictionary<string, object>>();
            Dictionary<string, DataTable> schemas = new Dictionary<string, DataTable>();
            List<string> errors = new List<string>();
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(content ?? "");
            HtmlNodeCollection fields = doc.DocumentNode.SelectNodes("//*[@tbcolname]");
            foreach (HtmlNode f in (IEnumerable<HtmlNode>)fields ?? new HtmlNode[0])
            {
                // tbcolname must be exactly table.column. Other shapes, and tables not listed, are
                // skipped without an error.
                string[] bound = f.GetAttributeValue("tbcolname", "").Trim().ToUpper().Split('.');
                if (bound.Length != 2 || !tables.Contains(bound[0]))
                {
                    continue;
                }
                if (!schemas.ContainsKey(bound[0]))
                {
                    // The schema is read once per table, on the first field bound to it.
                    schemas[bound[0]] = new ADClass2().getFormattedSchemaTable(bound[0]);
                    rows[bound[0]] = new Dictionary<string, object>();
                }
                // A single quote is doubled for the DataTable.Select literal.
                DataRow[] sr = schemas[bound[0]].Select(string.Format("columnname = '{0}'", bound[1].Replace("'", "''")));
                // Unknown columns and the three key columns are ignored. The first field bound to
                // a column wins, and later ones are skipped.
                if (sr.Length == 0 || bound[1] == "ID" || bound[1] == "PROCESSOID" || bound[1] == "FORMTITLE" || rows[bound[0]].ContainsKey(bound[1]))
                {
                    continue;
                }
                XBizColumnSchema cs = new XBizColumnSchema(sr[0]);
                string val = FieldValue(f);
                string msg = cs.checkInputString(val, null);
                if (msg != null)
                {
                    errors.Add(string.Format("【{0}】{1}", cs.DisplayName, msg));
                    // Errors are collected so that every bad field is reported at once.
                    continue;
                }
                rows[bound[0]][cs.Name] = cs.getInputVal(val);
            }
            if (errors.Count > 0)
            {
                _error = "不能保存表单：" + string.Join("", errors);
                return null;
            }
            return rows;
        }

        // The value an input of the saved form holds: a text box's value, a text area's text, the selected option, or a
        // check box's value when it is checked.
        private static string FieldValue(HtmlNode f)
        {
            switch (f.Name)
            {
                case "textarea":
                    return HtmlEntity.DeEntitize(f.InnerText);
                case "select":
                    HtmlNode opt = f.SelectSingleNode(".//option[@selected]");
                    // The option's value is used, or its text when it has no value attribute. No
                    // selected option gives an empty string, not the first option.
                    return opt == null ? "" : HtmlEntity.DeEntitize(opt.GetAttributeValue("value", opt.InnerText));
                case "input":
                    // An input without a type counts as text.
                    string type = f.GetAttributeValue("type", "text").ToLower();
                    // An unchecked check box or radio gives an empty string.
                    if ((type == "checkbox" || type == "radio") && f.Attributes["checked"] == null)
                    {
                        return "";
                    }
                    return HtmlEntity.DeEntitize(f.GetAttributeValue("value", ""));
                default:
                    return HtmlEntity.DeEntitize(f.InnerText);
            }
        }

        private static int Run(DbConnection conn, DbTransaction tran, string sql, List<object> vals)
        {
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.Transaction = tran;
                cmd.CommandText = sql;
                for (int i = 0; i < vals.Count; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "p" + i;
                    // Parameters are named p0, p1 and so on by position to match :pN in the SQL. A
                    // null value is sent as DBNull.
                    p.Value = vals[i] ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
