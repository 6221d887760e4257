namespace norviNia.Core.Database
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum norviNiaDatabaseType
    {
        Oracle = 1,
        SqlServer = 2,
        MySql = 3,
        PostgreSQL = 4
    }

    /// <summary>
    /// 参数数据类型，也是列的ECO数据类型（字符、数值、日期……）
    /// The numbers are fixed: pages send them back as text (the column editor createcol.aspx answers 1, 20 or 31
    /// and the table designer reads that as this type).
    /// </summary>
    public enum norviNiaDataType
    {
        Unknown = 0,
        String = 1,
        Numeric = 20,
        DateTime = 31,
        Int32 = 4,
        BigInt = 5,
        Cursor = 6,
        Blob = 7,
        MULTIPLELINESTRING = 8,
        gridsubsql = 9,
        PHO = 10,
        VE = 11,

        // The name DepAdmin/BusinessPlan/Catalog/selcolfortemp and mis/admin/bizsrctb compare a number column's type with.
        INT = Numeric
    }
}
