using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using norviNia.Utility;

public partial class NewAssistant
{
    /// <summary>the columns every data table (MIS, XBIZ) gets by itself</summary>
    public static List<string> xbizDataBuiltInCols
    {
        get { return new List<string> { "OID", "CREATOR", "CREATETIME", "LASTUPDUSER", "LASTUPDTIME" }; }
    }

    public static DataTable getFormattedSchemaTable(string tbName)
    {
        return new norviNia.Web.Common.ADClass2().getFormattedSchemaTable(tbName);
    }

    public static void CloseWindow(Page page)
    {
        BaseHelper.WebCloseWindow();
    }

    /// <summary>the rows of the first sheet of an Excel file (.xls or .xlsx); the first row names the columns when hdr</summary>
    public static DataTable getFirstSheetDataInExcelFile(string fileName, bool hdr)
    {
        DataTable dt = new DataTable();
        using (System.IO.FileStream fs = System.IO.File.OpenRead(fileName))
        using (ExcelDataReader.IExcelDataReader reader = ExcelDataReader.ExcelReaderFactory.CreateReader(fs))
        {
            bool first = true;
            while (reader.Read())
            {
                while (dt.Columns.Count < reader.FieldCount)
                {
                    dt.Columns.Add();
                }
                object[] vals = new object[reader.FieldCount];
                for (int i = 0; i < vals.Length; i++)
                {
                    vals[i] = reader.GetValue(i) ?? System.DBNull.Value;
                }
                if (first && hdr)
                {
                    for (int i = 0; i < vals.Length; i++)
                    {
                        dt.Columns[i].ColumnName = vals[i].ToString() == "" ? "F" + (i + 1) : vals[i].ToString();
                    }
                }
                else
                {
                    dt.Rows.Add(vals);
                }
                first = false;
            }
        }
        return dt;
    }
}
