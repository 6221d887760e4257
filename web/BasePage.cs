/*
 * Defines the page base classes and the per-table metadata that MIS list pages keep in session.
 * BasePageV3.OnLoad ends the request with an error if the session is flagged as force-quit or
 * locked, but lets lock and login pages through while locked. It then registers a shared script
 * include. BasePageMIS runs its own checks first: it disables caching, requires a logged-in user
 * and reads two config flags before handing over to BasePageV3. misCanViewTableInfo holds a
 * table's rights, remembered filters, sort order and columns. resetColSchemas fills those columns
 * with MisColumnSchema objects, which read extra schema fields and convert typed input.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mail;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Security;
using System.ComponentModel;
using System.Web.Caching;

using norviNia.Utility;
using System.Data.SqlClient;
using System.Collections.Generic;   
using System.Net.Mail;


using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using norviNia.Utility;

//页面基类V2
public class BasePageV3 : System.Web.UI.Page
{
    public BasePageV3()
    {

    }
    /// <summary>
    /// When a check fails the method returns before base.OnLoad, so the page's Load event is never
    /// raised and the derived page logic does not run.
    /// </summary>
    protected override void OnLoad(System.EventArgs e)
    {
        // Only the exact string "1" counts as forced out; a missing key or any other value lets
        // the request continue.
        if (Session["HasForceQuit"] != null && Session["HasForceQuit"].ToString() == "1")
        {
            NewAssistant.ClearResponseAndShowError(Response, "您已被强制退出系统(若要重新登录，需要关闭浏览器后再试)。");
            return;
        }

        // Any non-null value locks the UI. The path is lowercased, so lock and login pages are
        // matched without regard to case and stay reachable for unlocking or signing in again.
        if (Session["UILocked"] != null)
        {
            if (((Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/lock.aspx") < 0) &&
                (Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/demologin.aspx") < 0)) &&
                (Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/login.aspx") < 0) &&
                (Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/browserlogin.aspx") < 0))
            {
                NewAssistant.ClearResponseAndShowError(Response, "操作已被锁定。");
                return;
            }
        }

        // The key check stops the same script tag from being added twice if this key is registered
        // elsewhere on the page.
        if (!ClientScript.IsClientScriptIncludeRegistered("BasePageV3_Include_bljs"))
        {
            ClientScript.RegisterClientScriptInclude("BasePageV3_Include_bljs", string.Format("{0}/js/bljs.js", NewAssistant.WebRootFullUrl));
        }

        base.OnLoad(e);
    }
}


//MIS页面基类
public partial class BasePageMIS : BasePageV3
{
    public BasePageMIS()
    {
        fkTip = "记录";
    }

    protected bool sendIMWhenMod;
    protected bool sendSMSWhenMod;

    /// <summary>
    /// Returns the list stored in session. When none is stored, each call builds a new empty list,
    /// so items added to that list are not kept.
    /// </summary>
    protected List<misCanViewTableInfo> misCanViewTables
    {
        get
        {
            if (Session["misCanViewTables"] == null)
            {
                return new List<misCanViewTableInfo>();
            }
            return (List<misCanViewTableInfo>)Session["misCanViewTables"];
        }
    }

    protected norviNia.Core.Database.DatabaseHelper dbHelper = new norviNia.Core.Database.DatabaseHelper();                  //数据库访问类
    protected norviNia.Web.Common.ADClass2 adClass2 = new norviNia.Web.Common.ADClass2();    //类库
    protected norviNia.Web.Business.CurWork.HandlerBll hdbll = new norviNia.Web.Business.CurWork.HandlerBll();

    protected string fkTip = "";        //外键字段显示名称，在对可能使用外键的表查询时，使用这个变量替换【tbName】
    /// <summary>
    /// The order matters: the login check runs before base.OnLoad, so BasePageV3's force-quit and
    /// lock checks only run for logged-in users.
    /// </summary>
    protected override void OnLoad(System.EventArgs e)
    {
        fkTip = "记录";

        // Expiry set to now plus NoCache makes the browser ask for the page again instead of
        // showing cached data.
        Response.Cache.SetExpires(DateTime.Now); Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        // A user OID of zero or less means no login. The request stops before the flags are read
        // or the base checks run.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Both flags default to false when the config key is missing, and they hold a meaningful
        // value only after OnLoad.
        sendIMWhenMod = NewAssistant.ParseConfigBoolean("missendimwhenmod", false);
        sendSMSWhenMod = NewAssistant.ParseConfigBoolean("missendsmswhenmod", false);

        base.OnLoad(e);
    }
}


/// <summary>
/// Marked serializable because lists of these objects are kept in Session.
/// </summary>
[Serializable]
//可查询的表信息
public class misCanViewTableInfo
{
    public long catOID;
    public string catName;
    public string catNamePath;
    public string catOIDPath;
    public string tbName;
    public string tbCNName;
    public bool canMod;
    public bool canDel;
    public bool canExp;

    public List<MisColumnSchema> colSchemas = new List<MisColumnSchema>();     //如果没有初始化，需先调用resetColSchemas

    public string defOrderBy = "";
    public string lastFilters = "";
    private string _lastFiltersNoAlias = "";
    /// <summary>
    /// Returns empty whenever lastFilters is empty, so an old no-alias filter is ignored once the
    /// aliased filter has been cleared.
    /// </summary>
    public string lastFiltersNoAlias   //给原生语句使用的条件
    {
        get { if (lastFilters == "") return ""; else return _lastFiltersNoAlias; }
        set { _lastFiltersNoAlias = value; }
    }
    public string lastSort = "";

    /// <summary>
    /// 取得上次的有效排序字段列表(不包含asc或desc)
    /// </summary>
    public string sortCol
    {
        get
        {
            string ret = "";
            if (lastSort != "")
            {
                // Takes the first space-separated token in upper case and drops any alias prefix,
                // e.g. "a.code desc" gives "A.CODE" and then "CODE".
                ret = lastSort.Split(' ')[0].Trim().ToUpper();
                if (ret.IndexOf(".") > 0)
                {
                    ret = ret.Split('.')[1].Trim();
                }
            }
            return ret;
        }
    }

    public bool sortAsc
    {
        get
        {
            // An empty lastSort counts as ascending. Only a trailing " DESC", in any case, makes
            // this false.
            return !lastSort.Trim().ToUpper().EndsWith(" DESC");
        }
    }
    /// <summary>
    /// 返回查询时需要用的排序字符串
    /// </summary>
    public string orderBy
    {
        get
        {
            // The default is newest OID first, and defOrderBy replaces it with an "a." prefix. The
            // last user sort goes in front, e.g. defOrderBy "name" and lastSort "a.code desc" give
            // "a.code desc,a.name".
            string ret = "a.OID desc";
            if (defOrderBy.Trim() != "") ret = "a." + defOrderBy.Trim();
            if (lastSort.Trim() != "") ret = lastSort.Trim() + "," + ret;
            return ret;
        }
    }

    //给原生SQL语句使用的orderby
    public string orderByNoAlias
    {
        get
        {
            string defOrderBy2 = "OID desc";
            if (defOrderBy.Trim() != "") defOrderBy2 = defOrderBy.Trim();

            if (lastSort.Trim() != "")
            {
                // The user sort is rebuilt from sortCol and sortAsc to drop the alias, e.g.
                // lastSort "a.code desc" with no default gives "CODE DESC,OID desc".
                defOrderBy2 = string.Format("{0}{1}", sortCol, sortAsc ? "" : " DESC") + "," + defOrderBy2;
            }

            return defOrderBy2;
        }
    }

    public misCanViewTableInfo()
    {
    }

    /// <summary>
    /// Rebuilds colSchemas from scratch. If dtSchema is null, the schema is loaded by tbName; if
    /// that also returns null, the list stays empty. A linked column gets the first canViewTables
    /// entry whose tbName equals its uppercased LinkedTBName exactly, or keeps a null link when
    /// none matches.
    /// </summary>
    public void resetColSchemas(System.Data.DataTable dtSchema, List<misCanViewTableInfo> canViewTables)
    {
        colSchemas.Clear();
        if (dtSchema == null) dtSchema = NewAssistant.getMisFormattedSchemaTable(tbName);
        if (dtSchema != null)
        {
            foreach (DataRow r in dtSchema.Rows)
            {
                MisColumnSchema c = new MisColumnSchema(r);
                colSchemas.Add(c);  //地址保存了
                if (c.LinkedTBName != "")
                {
                    foreach (misCanViewTableInfo i in canViewTables)
                    {
                        if (c.LinkedTBName == i.tbName)
                        {
                            c._linkedTBInfo = i;
                            break;
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// 得到某个字段的信息，不存在返回null
    /// </summary>
    /// <param name="colName"></param>
    /// <returns></returns>
    public MisColumnSchema getColSchema(string colName)
    {
        // Linear scan against the uppercased name, so it finds the column only when Name is stored
        // in upper case.
        foreach (MisColumnSchema s in colSchemas)
        {
            if (s.Name == colName.ToUpper())
            {
                return s;
            }
        }
        return null;
    }
}


[Serializable]
public class MisColumnSchema : norviNia.Core.Database.DatabaseHelper.ColumnSchema
{
    /// <summary>
    /// Set only by resetColSchemas; stays null for unlinked columns or when the linked table is not
    /// in the viewable list.
    /// </summary>
    internal misCanViewTableInfo _linkedTBInfo;

    public MisColumnSchema(DataRow schemaRow)
        : base(schemaRow)
    {
    }

    public MisColumnSchema(DataTable schemaTable, int rowIndex)
        : base(schemaTable, rowIndex)
    {
    }

    public string CNName
    {
        get
        {
            return _schemaRow["CNNAME"].ToString().Trim();
        }
    }

    public int TextBoxType
    {
        get
        {
            int ret = 0;
            // An empty or non-numeric value leaves 0.
            int.TryParse(_schemaRow["TEXTBOXTYPE"].ToString(), out ret);
            return ret;
        }
    }

    public bool IsKeyCol
    {
        get
        {
            // True only when the field text is exactly "1".
            return _schemaRow["ISKEYCOL"].ToString() == "1";
        }
    }

    public bool HideCol
    {
        get
        {
            return _schemaRow["HIDECOL"].ToString() == "1";
        }
    }

    public string DataOPTs
    {
        get
        {
            return _schemaRow["DATAOPTS"].ToString().Trim();
        }
    }

    public List<string> DataOPTList
    {
        get
        {
            List<string> ret = new List<string>();
            List<string> existsList = new List<string>();
            // Splits on semicolons, trims each part, and drops blank parts and case-insensitive
            // repeats while keeping the first spelling: "a; A ;b;" gives ["a","b"].
            foreach (string s1 in DataOPTs.Split(';'))
            {
                if (s1.Trim() != "" && !existsList.Contains(s1.Trim().ToUpper()))
                {
                    ret.Add(s1.Trim());
                    existsList.Add(s1.Trim().ToUpper());
                }
            }

            return ret;
        }
    }

    public string DataFormat
    {
        get
        {
            return _schemaRow["DATAFORMAT"].ToString().Trim();
        }
    }

    public string LinkedTBName
    {
        get
        {
            return _schemaRow["LINKEDTBNAME"].ToString().Trim().ToUpper();
        }
    }

    public misCanViewTableInfo LinkedTBInfo
    {
        get
        {
            return _linkedTBInfo;
        }
    }

    public string DisplayName
    {
        get
        {
            // Falls back to the schema Name when no display name is set.
            if (CNName != "") return CNName;
            return Name;
        }
    }

    public bool IsBuidIn
    {
        get
        {
            // DBNull gives false. Any other value goes through Convert.ToInt32, which throws on
            // non-numeric text.
            if (_schemaRow["isbuidin"] == DBNull.Value) return false;
            else return Convert.ToInt32(_schemaRow["isbuidin"].ToString()) == 1;
        }
    }

    public bool IsInDic
    {
        get
        {
            if (_schemaRow["isindic"] == DBNull.Value) return false;
            else return Convert.ToInt32(_schemaRow["isindic"].ToString()) == 1;
        }
    }

    public string ColExp
    {
        get
        {
            return _schemaRow["colexp"].ToString().Trim();
        }
    }
    /// <summary>
    /// 根据输入的值和列的定义，给出存储类型的数据值
    /// </summary>
    /// <param name="txt"></param>
    /// <returns></returns>
    public object getValFromInputString(string txt)
    {
        // Appending "" turns null into an empty string, so the Trim call cannot fail.
        txt = txt + "";
        txt = txt.Trim();
        if (txt == "")
        {
            // Blank input gives DBNull for nullable columns and an error naming the column
            // otherwise.
            if (AllowDBNull == false) throw new Exception(string.Format("必须给【{0}】输入值。", CNName));
            return DBNull.Value;
        }
        string s = "";
        double db = 0;
        switch (this.PresumedECODataType)
        {
            case norviNia.Core.Database.norviNiaDataType.String:        //如果列是字符型，且超出最大长度，提示数据过长
                // The limit is in bytes under Encoding.Default, so a character that takes several
                // bytes in that encoding uses up more than one unit of Size.
                if (System.Text.Encoding.Default.GetByteCount(txt) > this.Size) throw new Exception(string.Format("输入的【{0}】的内容过长(最多{1}字节)。", this.CNName, this.Size));
                return txt;
            case norviNia.Core.Database.norviNiaDataType.Numeric:        //如果列是数值型
                if (!double.TryParse(txt, out db)) throw new Exception(string.Format("请给【{0}】输入有效的数值数据。", CNName));
                // Decimal places are counted from the formatted double, so trailing zeros drop
                // out: "12.50" becomes 12.5, giving integerPart 12 and decimalPart 1.
                s = db.ToString();

                long integerPart;
                long decimalPart = 0;
                if (s.IndexOf(".") > 0)
                {
                    string[] tempS = s.Split('.');
                    integerPart = long.Parse(tempS[0]);
                    decimalPart = tempS[1].Length;
                }
                else
                {
                    integerPart = long.Parse(s);
                }

                // The integer digit limit is Size minus Scale, and it is checked only below 19
                // because long cannot hold 19 nines. With Size 5 and Scale 2, maxValue is 999 and
                // 1234.5 is rejected.
                if (this.Size - this.Scale < 19)     //如果数据库列的长度不够，合法性检查
                {
                    long maxValue = long.Parse("9".PadLeft(this.Size - this.Scale, '9'));

                    if (integerPart > maxValue || integerPart < -maxValue) throw new Exception(string.Format("输入的【{0}】的值超出范围(最多{1}位整数)。", CNName, this.Size - this.Scale));
                }

                if (this.Scale > 0)     //如果数据库允许有小数位，检查
                {
                    if (decimalPart > this.Scale) throw new Exception(string.Format("【{0}】最多能输入{1}位小数。", CNName, Scale));
                }
                else if (decimalPart > 0)
                {
                    throw new Exception(string.Format("请给【{0}】输入整数。", CNName));
                }
                // Whole numbers come back as long and fractional ones as the parsed double.
                if (decimalPart == 0) return integerPart;
                else return db;
            case norviNia.Core.Database.norviNiaDataType.DateTime:
                DateTime dt;
                s = txt;
                // Input without a colon gets midnight appended, so a bare date is parsed as its
                // start.
                if (txt.IndexOf(":") < 0) s += " 00:00:00";
                if (!DateTime.TryParse(s, out dt)) throw new Exception(string.Format("请给【{0}】输入有效的日期/时间数据。", CNName));
                return dt;
            default:
                // Types other than String, Numeric and DateTime always give DBNull, whatever the
                // input.
                return DBNull.Value;
        }
    }
}
