namespace norviNia.Web.IDAL
{
    /// <summary>
    /// 抽象类
    /// </summary>
    public abstract class IDALInfo
    {
        /// <summary>
        /// 获得命名空间
        /// </summary>
        /// <returns>返回命名空间</returns>
        public abstract string GetObjNameSpace();

        /// <summary>
        /// 获得类名
        /// </summary>
        /// <returns></returns>
        public abstract string GetClassName();
    }
}
