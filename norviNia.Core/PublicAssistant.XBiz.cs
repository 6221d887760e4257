namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>
        /// 数据管理表（XBIZ_）新行的 OID：Oracle 库中这些表的 OID 不自增，由编号生成器（PKG_PUBLIC.GETOBJECTID，对象类型 XBIZ）给出
        /// </summary>
        public static long NewOracleXBIZOID()
        {
            return NewObjectID("XBIZ");
        }
    }
}
