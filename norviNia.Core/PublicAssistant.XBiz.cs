namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>业务数据表（XBIZ_*）新行的 OID（Oracle 上由程序取得；PostgreSQL 上由列的默认值取得）</summary>
        public static long NewOracleXBIZOID()
        {
            return NewObjectID("XBIZ");
        }
    }
}
