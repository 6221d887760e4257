namespace norviNia.Web.DataEntity
{
    /// <summary>
	/// 系统消息?
	/// </summary>
	public enum MsgInfoType
	{
        /// <summary>
        /// 公文
        /// </summary>
		Office = 0,
        /// <summary>
        /// 委托
        /// </summary>
        Consign = 1,
        /// <summary>
        /// 督?
        /// </summary>
        Hastn = 2,
        /// <summary>
        /// 更多
        /// </summary>
		Other = 99,
	}

    /// <summary>
    /// FromSuperior,ToInferior,ToSuperior,BetweenDepts,WithinDept
    /// </summary>
    public enum BusinessCharacterInfo
    {
        /// <summary>
        /// 收文上行
        /// </summary>
        FromSuperior = 1,
        /// <summary>
        /// 收文下行
        /// </summary>
        ToInferior = 2,
        /// <summary>
        /// 发文上行
        /// </summary>
        ToSuperior = 7,
        /// <summary>
        /// 发文平行
        /// </summary>
        BetweenDepts = 11,
        /// <summary>
        /// 发文下行
        /// </summary>
        WithinDept = 21
    }
}
