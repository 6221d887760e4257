using System.Data;
using norviNia.Web.DataEntity.Hastn;

namespace norviNia.Web.IDAL.Hastn
{
    /// <summary>
    /// Contract for suspended-work records. Inserting returns a long, which serves as the record
    /// identifier, while updating returns only a bool. Each query takes a HastnInfo carrier and
    /// filters on the fields that carry values.
    /// </summary>
    public abstract class IHastn
    {
        /// <summary>
        /// 新系统记忆挂起（写入）
        /// </summary>
        /// <param name="_HastnInfo"></param>
        /// <returns></returns>
        public abstract long InserNewRecord(HastnInfo _HastnInfo);

        /// <summary>
        /// 新系统记忆挂起   （修改）
        /// </summary>
        /// <param name="_HastnInfo"></param>
        /// <returns></returns>
        public abstract bool UpdateOldRecord(HastnInfo _HastnInfo);

        /// <summary>
        /// 返回指定条件的挂起记录  （挂起传阅分离）
        /// </summary>
        /// <param name="_HastnInfo"></param>
        /// <returns></returns>
        public abstract HastnInfo GetHastnInfoStruct(HastnInfo _HastnInfo);

        /// <summary>
        /// 返回指定条件的挂起记录 （挂起传阅分离）
        /// </summary>
        /// <param name="_allHastnInfo"></param>
        /// <returns></returns>
        public abstract DataTable GetHastnInfoByOther(HastnInfo _allHastnInfo);

        /// <summary>
        /// Same carrier and filter as GetHastnInfoByOther, declared alongside it.
        /// </summary>
        public abstract DataTable GetOldHastnInfoByOther(HastnInfo _allHastnInfo);

        /// <summary>
        /// Filters by the sender fields of the carrier.
        /// </summary>
        public abstract DataTable GetHastnInfoBySender(HastnInfo _allHastnInfo);

        /// <summary>
        /// Filters for records that were sent back.
        /// </summary>
        public abstract DataTable GetHastnInfoBySendBack(HastnInfo _allHastnInfo);


        /// <summary>
        /// 返回指定条件的挂起记录
        /// </summary>
        /// <param name="_allHastnInfo"></param>
        /// <returns></returns>
        public abstract DataTable GetAllHastnInfo(HastnInfo _allHastnInfo);

        /// <summary>
        /// 获得最后一次操作的错误描述
        /// </summary>
        /// <returns></returns>
        public abstract string GetLastErr();
    }
}
