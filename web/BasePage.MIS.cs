using norviNia.Core.Database;

public partial class BasePageMIS
{
    /// <summary>the admin pages' name of dbHelper</summary>
    protected DatabaseHelper _dbHelper
    {
        get { return dbHelper; }
    }

    /// <summary>DDL of the built-in columns (NewAssistant.xbizDataBuiltInCols) that every new data table gets first</summary>
    protected string builtInFieldsDDL
    {
        get
        {
            bool ora = dbHelper.DatabaseType == norviNiaDatabaseType.Oracle;
            return string.Format("OID {0}(18, 0) not null, CREATOR {1}(100) null, CREATETIME {2} null, LASTUPDUSER {1}(100) null, LASTUPDTIME {2} null",
                ora ? "number" : "numeric", ora ? "varchar2" : "varchar", ora ? "date" : "datetime");
        }
    }
}
