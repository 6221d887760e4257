using System;
using System.Data;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 工作项所在环节的表单（ENG_ACTIVITYFORM，未被移除的）；失败返回 null
        /// </summary>
        public WorkFormList GetWorkForms(long assignOID, bool withoutContent, bool forEdit)
        {
            try
            {
                WorkFormList list = new WorkFormList();
                // Joining through the assignment gives the forms of its whole activity; rows with
                // REMOVEASSIGNOID set are left out.
                foreach (DataRow r in DbAccess.Query("select f.oid, f.formdefoid, f.formtitle, f.content, f.edituseroid, f.editassignoid from eng_activityform f " +
                    "inner join eng_assignment a on f.activityoid = a.activityoid where a.oid = :p0 and f.removeassignoid is null order by f.oid", assignOID).Rows)
                {
                    WorkForm wf = new WorkForm();
                    wf.OID = Convert.ToInt64(r["oid"]);
                    wf.FormDefOID = r["formdefoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["formdefoid"]);
                    wf.Title = r["formtitle"].ToString();
                    // With withoutContent, Content is null rather than empty.
                    wf.Content = withoutContent ? null : r["content"].ToString();
                    // A form is read-only only while another work item holds it for editing. An
                    // unlocked form, or one this item holds, stays editable.
                    wf.ContentReadOnly = r["editassignoid"] != DBNull.Value && Convert.ToInt64(r["editassignoid"]) != assignOID;
                    list.Add(wf);
                }
                return list;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 业务的表单（ENG_PROCESSFORM）；失败返回 null
        /// </summary>
        public WorkFormList GetProcWorkForms(long procOID, bool withContent)
        {
            try
            {
                WorkFormList list = new WorkFormList();
                // Process forms carry no OID and are always read-only here; without an order by,
                // their order is whatever the database returns.
                foreach (DataRow r in DbAccess.Query("select formdefoid, formtitle from eng_processform where processoid = :p0", procOID).Rows)
                {
                    WorkForm wf = new WorkForm();
                    wf.FormDefOID = r["formdefoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["formdefoid"]);
                    wf.Title = r["formtitle"].ToString();
                    wf.ContentReadOnly = true;
                    list.Add(wf);
                }
                return list;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }
    }
}
