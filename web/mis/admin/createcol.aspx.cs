/*
 * Adds or changes one column of a database table, or, when no table is named, only checks a column
 * definition and hands it back to the opener window. Page_Load reads the column's original
 * definition from the query string into private fields, sets the title and confirm text, and on
 * first load fills the controls from them. lnkbtnOK_Click trims and validates the inputs and
 * normalizes the default value. It then compares a pipe-joined form of the new definition with the
 * original one and either closes the window, returns the definition, or builds and runs an ALTER
 * TABLE for Oracle or SQL Server, logs it and returns the definition. Type code 20 is a numeric
 * with length and scale, 31 is a date with no length, and any other code becomes a varchar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading;
using norviNia.Utility;

using norviNia.Core;

public class mis_admin_createcol : BasePageMIS, System.Web.SessionState.IRequiresSessionState
{
    protected TextBox txtColName;
    protected TextBox txtColCNName;
    protected DropDownList ddlColType;
    protected TextBox txtColSize;
    protected TextBox txtColScale;
    protected CheckBox chkNullable;
    protected TextBox txtColDefVal;
    protected LinkButton lnkbtnOK;
    protected LinkButton lnkbtnCancel;
    protected HtmlForm form1;

    #region 页面通用属性
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    #endregion

    /// <summary>
    /// 页面标题
    /// </summary>
    protected string pageTitle;

    /// <summary>
    /// 表名
    /// </summary>
    protected string tbName;
    /// <summary>
    /// 保存提示
    /// </summary>
    protected string cfmmsg;

    #region 原始数据
    /// <summary>
    /// 原始字段名
    /// </summary>
    private string colname;

    /// <summary>
    /// Original display name from the "cn" parameter; trimmed but not upper-cased, so the edit
    /// check compares it exactly with the text box.
    /// </summary>
    private string colcnname;

    /// <summary>
    /// 字段类型
    /// </summary>
    private int coltype;

    /// <summary>
    /// 字段长度
    /// </summary>
    private int colsize;

    /// <summary>
    /// 字段小数位数
    /// </summary>
    private int colscale;

    /// <summary>
    /// 是否可为空
    /// </summary>
    private int colnullable;

    /// <summary>
    /// 是否为主键
    /// </summary>
    private int ispk;
    #endregion

    /// <summary>
    /// 保存默认值文字
    /// </summary>
    protected string defvaltitle = "&nbsp;";

    private string tbNamePre = "MISBZ_";

    #region Page_Load
    /// <summary>
    /// Runs before the click handler on every request, postbacks included, so the original-value
    /// fields are always re-read from the query string before lnkbtnOK_Click compares against them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        // Appending "" turns a missing parameter (null) into an empty string, so the later == ""
        // checks mean "not given".
        tbName = Request.QueryString["tb"] + "";
        tbName = tbName.Trim().ToUpper();
        colname = Request.QueryString["n"] + "";
        colname = colname.Trim().ToUpper();
        colcnname = Request.QueryString["cn"] + "";
        colcnname = colcnname.Trim();

        // A missing or non-numeric parameter leaves the field at 0, which reads as not nullable
        // and not a primary key.
        int.TryParse(Request.QueryString["t"], out coltype);
        int.TryParse(Request.QueryString["cz"], out colsize);
        int.TryParse(Request.QueryString["cs"], out colscale);
        int.TryParse(Request.QueryString["null"], out colnullable);
        int.TryParse(Request.QueryString["ispk"], out ispk);

        if (colname == "") {
            pageTitle = "添加字段";
        } else {
            pageTitle = "修改字段";
        }


        // The default-value box shows only when adding a column to a named table; the click
        // handler validates and emits a DEFAULT clause only while it is Visible.
        txtColDefVal.Visible = false;

        if (tbName != "" ) {
            if (colname == "") {
                cfmmsg = "确定要添加字段吗？";
                defvaltitle = "默认值";
                txtColDefVal.Visible = true;
            } else {
                // The doubled backslashes put the two-character sequences \r and \n into the text
                // rather than a real line break.
                cfmmsg = "确定要修改字段吗？\\r\\n(请谨慎修改)";
            }
        } 
        
        // Controls are filled only on the first load, so a postback keeps what the user typed.
        if (!IsPostBack && colname != "") {
            txtColName.Text = colname;
            txtColCNName.Text = colcnname;
            ddlColType.SelectedValue = coltype.ToString();
            // Length is shown only for types 1 and 20, and scale only for type 20.
            if (coltype == 1 || coltype == 20) {
                txtColSize.Text = colsize.ToString();
            }
            if (coltype == 20) {
                txtColScale.Text = colscale.ToString();
            }

            chkNullable.Checked = (colnullable == 1);
            // When editing a column of a named table, its name and type are locked, and
            // nullability is locked too for a primary-key column.
            if (tbName != "") {
                txtColName.Enabled = false;
                ddlColType.Enabled = false;
                chkNullable.Enabled = !(ispk == 1);
            }
        }

    }
    #endregion Page_Load

    #region lnkbtnOK_Click
    protected void lnkbtnOK_Click(object sender, EventArgs e) {

        txtColName.Text = txtColName.Text.Trim().ToUpper();
        txtColCNName.Text = txtColCNName.Text.Trim();
        txtColSize.Text = txtColSize.Text.Trim();
        txtColScale.Text = txtColScale.Text.Trim();
        // A date default is lower-cased so that typed forms like "GETDATE" or "SYSDATE" match
        // the literals checked below.
        txtColDefVal.Text = txtColDefVal.Text.Trim();
        if (ddlColType.SelectedValue == "31") {
            txtColDefVal.Text = txtColDefVal.Text.ToLower();
        }

        if (txtColName.Text == "") {
            NewAssistant.Alert(this, "请输入字段名称。");
            return;
        }

        // Together with the later check, the column name must be 2 to 30 characters long.
        if (txtColName.Text.Length < 2)
        {
            NewAssistant.Alert(this, "字段名称至少两个字符。");
            return;
        }

        if (!norviNia.Utility.BaseHelper.IsValidDatabaseIdentifier(txtColName.Text))
        {
            NewAssistant.Alert(this, "字段名称无效(必须以字母打头，且不能为数据库关键字或汉字)。");
            return;
        }

        List<string> xbizDataBuiltInCols = NewAssistant.xbizDataBuiltInCols;
        if (xbizDataBuiltInCols.Contains(txtColName.Text))
        {
            NewAssistant.Alert(this, string.Format("【{0}】是系统内置的名称，请改用其它字段名称。", txtColName.Text));
            return;
        }

        if (txtColName.Text.Length > 30) {
            NewAssistant.Alert(this, "字段名称过长。");
            return;
        }

        // The display name is optional, but if given it may not contain spaces, quotes or these
        // punctuation marks.
        if (txtColCNName.Text != "" && txtColCNName.Text.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0) {
            NewAssistant.Alert(this, "输入的中文名称含有非法字符。");
            return;
        }

        // The drop-down values must be integer strings; int.Parse throws on anything else.
        int columnType = int.Parse(ddlColType.SelectedValue);
        int columnLength;
        int.TryParse(txtColSize.Text, out columnLength);
        int columnScale;
        int.TryParse(txtColScale.Text, out columnScale);

        // An empty or non-numeric length parses to 0 and is rejected for every type except date
        // (31).
        if (columnType != 31 && columnLength <= 0) {
            NewAssistant.Alert(this, "字段长度未知或无效。");
            return;
        }

        if (columnType == 20) {
            // Scale must lie in 0..length-1: with length 10, scale 9 passes and scale 10 is
            // rejected.
            if (columnScale < 0 || columnScale >= columnLength) {
                NewAssistant.Alert(this, "小数位数未知或无效。");
                return;
            }
        }

        if (columnType != 31)
        {
            // Writes back the parsed number, so "08" is shown as "8".
            txtColSize.Text = columnLength.ToString();
        }

        if (columnType == 20) {
            txtColScale.Text = columnScale.ToString();
        }

        DateTime tempDt;
        decimal tempFt;
        if (txtColDefVal.Visible && txtColDefVal.Text != "") {

            // Turns the bare "getdate" into the function call that the date check below accepts.
            if (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.SqlServer && txtColDefVal.Text == "getdate") {
                txtColDefVal.Text = "getdate()";
            }
            
            // 检查默认值是否有效
            if (columnType == 31) {
                // A date default is accepted if it parses to a real date, or if it is getdate() on
                // SQL Server or sysdate on Oracle.
                if ((DateTime.TryParse(txtColDefVal.Text, out tempDt) && tempDt != DateTime.MinValue)
                    || (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.SqlServer && txtColDefVal.Text == "getdate()")
                    || (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle && txtColDefVal.Text == "sysdate")) {

                    // For the two keywords TryParse fails and tempDt stays DateTime.MinValue, so
                    // only parsed dates are rewritten as yyyy-MM-dd HH:mm:ss, the form the Oracle
                    // to_date mask below expects.
                    if (txtColDefVal.Text != "getdate()" && txtColDefVal.Text != "sysdate" && tempDt != DateTime.MinValue) {
                        txtColDefVal.Text = tempDt.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                } else {
                    NewAssistant.Alert(this, "输入的默认值无效。");
                    return;
                }
            } else if (columnType == 20) {
                // A numeric default is round-tripped through decimal, so "1e2" is stored as "100".
                if (decimal.TryParse(txtColDefVal.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out tempFt)) {
                    txtColDefVal.Text = tempFt.ToString();
                } else {
                    NewAssistant.Alert(this, "输入的默认值无效。");
                    return;
                }
            } else {
                // Text defaults are later wrapped in single quotes, so any quote in the value is
                // refused.
                if (txtColDefVal.Text.IndexOf("\"") >= 0 || txtColDefVal.Text.IndexOf("'") >= 0) {
                    NewAssistant.Alert(this, "输入的默认值无效。");
                    return;
                }
            }


        }

        // 当前值
        string curval = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", txtColName.Text, txtColCNName.Text,
            ddlColType.SelectedValue, columnLength, columnScale, chkNullable.Checked ? 1 : 0);

        string oriVal, oriValS, curValS;
        // In edit mode, an unchanged definition just closes the window. If only the display name
        // changed, the window closes and the new definition is passed back, with no ALTER run.
        if (colname != "") {
            // 原值
            oriVal = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", colname, colcnname,
               coltype, colsize, colscale, colnullable);

            if (curval == oriVal) {
                // 修改前后的值相等，直接退出窗口
                NewAssistant.CloseWindow(this, null, null);
                return;
            } else if (txtColCNName.Text != colcnname) {
                // 比较除中文名以外的值是否一样，一样则关闭窗口，并向父窗口传回数据，使其修改值
                curValS = string.Format("{0}|{1}|{2}|{3}|{4}", txtColName.Text,
                    ddlColType.SelectedValue, columnLength, columnScale, chkNullable.Checked ? 1 : 0);
                oriValS = string.Format("{0}|{1}|{2}|{3}|{4}", colname,
                    coltype, colsize, colscale, colnullable);
                if (curValS == oriValS) {
                    NewAssistant.CloseWindow(this, null, curval);
                    return;
                }
            }

        }

        // With no table named, the checked definition goes back to the opener and the database is
        // not touched.
        if (tbName == "") {
            NewAssistant.CloseWindow(this, null, curval);
            return;
        }

        // The table name must start with a letter or underscore and then use only A-Z, 0-9 and
        // underscores.
        if (!Regex.IsMatch(tbName, "^[A-Z_][A-Z0-9_]*$")) {
            NewAssistant.Alert(this, "表名无效。");
            return;
        }

        try {
            string colType = string.Empty;
            // Example: type 20, length 10, scale 2 gives NUMBER(10, 2) on Oracle and NUMERIC(10,
            // 2) otherwise.
            switch (columnType) {
                case 20:
                    colType = (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle) ? string.Format("NUMBER({0}, {1})", columnLength, columnScale) : string.Format("NUMERIC({0}, {1})", columnLength, columnScale);
                    break;
                case 31:
                    colType = (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle) ? "DATE" : "DATETIME";
                    break;
                default:
                    colType = (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle) ? string.Format("VARCHAR2({0})", columnLength) : string.Format("VARCHAR({0})", columnLength);
                    break;
            }

            string defStr = "";  //默认SQL

            if (txtColDefVal.Visible && txtColDefVal.Text != "") {
                switch (columnType) {
                    case 20:
                        defStr = string.Format("DEFAULT {0}", txtColDefVal.Text);
                        break;
                    case 31:
                        if (txtColDefVal.Text == "getdate()" || txtColDefVal.Text == "sysdate") {
                            defStr = string.Format("DEFAULT {0}", txtColDefVal.Text);
                        }
                        else {
                            defStr = (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle) ? string.Format("DEFAULT to_date('{0}','yyyy-mm-dd hh24:mi:ss')", txtColDefVal.Text)
                                                                : string.Format("DEFAULT '{0}'", txtColDefVal.Text);
                        }
                        break;
                    default:
                        defStr = string.Format("DEFAULT '{0}'", txtColDefVal.Text);
                        break;
                }
            }

            //sql
            string sql = txtColName.Text + " " + colType + " ";
            // On Oracle, DEFAULT comes before the null clause, and on modify the clause is added
            // only when nullability changed, since Oracle rejects setting a column to the
            // nullability it already has. SQL Server always states null or not null, then the
            // default.
            if (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle) {
                sql += defStr;
                if (colname == "") {
                    sql += chkNullable.Checked ? " null " : " not null ";
                } else if (colnullable != (chkNullable.Checked ? 1 : 0)) {
                    sql += chkNullable.Checked ? " null " : " not null ";
                }
            } else {
                sql = sql + (chkNullable.Checked ? " null " : " not null ") + defStr + " ";
            }

            // A new column (no original name) uses ADD. An existing one uses MODIFY on Oracle and
            // ALTER COLUMN on SQL Server.
            if (colname == "") {
                sql = string.Format("alter table {0} add {1}", tbName, sql);
            } else {
                if (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle) {
                    sql = string.Format("alter table {0} modify {1}", tbName, sql);
                } else {
                    sql = string.Format("alter table {0} alter column {1}", tbName, sql);
                }
            }

            _dbHelper.ExecuteNonQuery(sql);

            // The log entry is written only after the ALTER succeeds; an empty original name marks
            // it as an add rather than a change.
            norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", tbName, colname == "" ? "添加表字段" : "修改表字段", txtColName.Text, txtColCNName.Text);

            NewAssistant.CloseWindow(this, null, curval);
        } catch (ThreadAbortException) {
        } catch (Exception ex) {
            // Any other failure, including a database error from the ALTER, is shown to the user
            // as an alert with the exception message.
            NewAssistant.Alert(this, ex.Message);
        }
    }
    #endregion lnkbtnOK_Click

}
