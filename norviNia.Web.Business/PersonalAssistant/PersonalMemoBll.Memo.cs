using System.Data;
using norviNia.Web.DALFactory.PersonalAssistant;
using norviNia.Web.DataEntity.PersonalAssistant;

namespace norviNia.Web.Business.PersonalAssistant
{
    public partial class PersonalMemoBll
    {
        /// <summary>新增备忘，失败返回 -1</summary>
        public int AddNewMemo(PersonalMemoData data)
        {
            return PersonalMemoFactory.CreateInstance().AddNewMemo(data);
        }

        /// <summary>用户的全部备忘（页面用 DataView 按日期筛选，表须有名称）</summary>
        public DataTable GetUserMemoList(long userOid)
        {
            DataTable dt = PersonalMemoFactory.CreateInstance().GetUserMemoList(userOid);
            dt.TableName = "FRM_MEMO";
            return dt;
        }

        /// <summary>分页取用户的备忘（filter 为附加的 and 条件）</summary>
        public DataTable GetUserMemoListForPage(long userOid, int pIndex, string filter, int pSize, out int pCount, out int totalCount)
        {
            pCount = 0;
            totalCount = 0;
            return PersonalMemoFactory.CreateInstance().GetUserMemoListForPage(userOid, pIndex, filter, pSize, ref pCount, ref totalCount);
        }

        public DataTable GetMemoByOId(long memoOid)
        {
            return PersonalMemoFactory.CreateInstance().GetMemoByOId(memoOid);
        }

        public int DeleteMemoByOid(long memoOid)
        {
            return PersonalMemoFactory.CreateInstance().DeleteMemoByOid(memoOid);
        }

        /// <summary>修改备忘，失败返回 -1</summary>
        public int UpdateMemoByOId(PersonalMemoData data)
        {
            return PersonalMemoFactory.CreateInstance().UpdateMemoByOId(data);
        }
    }
}
