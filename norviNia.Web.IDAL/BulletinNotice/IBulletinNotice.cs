using System.Data;
using norviNia.Web.DataEntity.BulletinNotice;

namespace norviNia.Web.IDAL.BulletinNotice
{
    /// <summary>
    /// Bulletin notice contract. The last error is exposed as the LastError property rather than as
    /// a method, unlike most other contracts here. The two paged queries return the page count and
    /// the total record count through their ref parameters. Notice that GetNoIssueNotice takes the
    /// state as an int, while GetAllNotice takes it as a string. AddReadNoticeLog's documented
    /// return ranges overlap: values below 10 include both 0, which means failure, and small
    /// positive counts. Do not rely on that doc alone to tell failure from success.
    /// </summary>
    public interface IBulletinNotice
    {
        /// <summary>
        /// 取得最后一次错误消息
        /// </summary>
        /// <returns></returns>
        string LastError { get; }

        /// <summary>
        /// 取得公告实体信息列表
        /// </summary>
        /// <param name="OID"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        DataTable SearchNotice(long OID, BulletinNoticeData model);

        /// <summary>
        /// 保存一个新的草稿公告
        /// </summary>
        /// <param name="ProcessOID">业务流水</param>
        /// <param name="CreatorOID">创建人</param>
        /// <param name="prostartdate">公告发起日期</param>
        /// <returns></returns>
        bool InsertNoticeDraft(long ProcessOID, long CreatorOID, System.DateTime prostartdate);

        /// <summary>
        /// 更新公告
        /// </summary>
        /// <param name="myNotice">公告</param>
        /// <returns></returns>
        bool UpdateNotice(BulletinNoticeData myNotice);

        /// <summary>
        /// 插入附件实体
        /// </summary>
        /// <param name="myAttach"></param>
        /// <returns></returns>
        bool InsertAttachedFile(AttachInfo myAttach);

        /// <summary>
        /// 得到用户草稿中的公告
        /// </summary>
        /// <param name="In_UserOID"></param>
        /// <param name="In_State">公告状态</param>
        /// <param name="In_Title">查询字段</param>
        /// <param name="In_StartDate">开始时间</param>
        /// <param name="In_EndDate">结束时间</param>
        /// <param name="In_CurPage">当前页数</param>
        /// <param name="In_PageSize">每一页记录数</param>
        /// <param name="In_PageCount">返回总页数</param>
        /// <param name="In_PageTotalCount">返回总记录数</param>
        /// <returns></returns>
        DataTable GetNoIssueNotice(long In_UserOID, int In_State, string In_Title, string In_StartDate, string In_EndDate,
                                   int In_CurPage, int In_PageSize, ref int In_PageCount, ref int In_PageTotalCount);

        /// <summary>
        /// 发布公告
        /// </summary>
        /// <param name="model">公告实体</param>
        /// <returns>公告的OID列表</returns>
        bool IssueNotice(BulletinNoticeData model);

        /// <summary>
        /// 据业务实例OID得附件列表
        /// </summary>
        /// <param name="OID"></param>
        /// <returns></returns>
        DataTable GetAttach(long OID);

        /// <summary>
        /// 得到用户所有的可见的收发信箱的公告
        /// </summary>
        /// <param name="In_UserOID">用户OID</param>
        /// <param name="In_State">公告状态</param>
        /// <param name="In_Title">查询字段</param>
        /// <param name="In_StartDate">开始时间</param>
        /// <param name="In_EndDate">结束时间</param>
        /// <param name="In_CurPage">返回页数</param>
        /// <param name="In_PageSize">每页记录数</param>
        /// <param name="In_PageCount">返回总页数</param>
        /// <param name="In_PageTotalCount">返回总记录数</param>
        /// <returns></returns>
        DataTable GetAllNotice(long In_UserOID, string In_State, string In_Title, string In_StartDate, string In_EndDate,
                               int In_CurPage, int In_PageSize, ref int In_PageCount, ref int In_PageTotalCount);

        /// <summary>
        /// 已读公告
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="begTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        DataTable GetAlreadyReadNotice(BulletinNoticeData model, string title, string begTime, string endTime);

        /// <summary>
        /// 未读公告
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="begTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        DataTable GetNoReadNotice(BulletinNoticeData model, string title, string begTime, string endTime);

        /// <summary>
        /// 插入一条公告阅读记录
        /// </summary>
        /// <param name="model">公告阅读记录实体</param>
        /// <returns>如果<10成功，如果=0写入表失败，如果>0是阅读人数。</returns>
        int AddReadNoticeLog(BulletinNoticeData model);

        /// <summary>
        /// 设置公告状态为已阅
        /// </summary>
        /// <param name="oid"></param>
        /// <param name="userOid"></param>
        /// <returns></returns>
        bool SetNoticeToRead(long oid, long userOid);

        /// <summary>
        /// 获取公告已阅读的人员名单
        /// </summary>
        /// <param name="OID">公告Oid</param>
        /// <returns>人员名单</returns>
        DataTable GetReadNoticUser(long OID);

        /// <summary>
        /// 获取公告接受范围的人员名单
        /// </summary>
        /// <param name="OID">公告Oid</param>
        /// <returns>人员名单</returns>
        DataTable GetReceiveNoticUser(long OID);
    }
}
