/*
 * Lets a user define or edit one table column and either hands the definition back to the calling
 * window or applies it with `ALTER TABLE`. `Page_Load` reads the table name, prefix and the
 * column's current name, caption, type, size, scale, nullability and primary-key flag from the
 * query string on every request. It then picks add mode (empty column name) or edit mode and
 * primes the form controls. `lnkbtnOK_Click` validates the form and builds a pipe-delimited
 * record. If no table is given, or nothing structural changed, it just closes with the record.
 * Otherwise it writes Oracle or non-Oracle DDL, runs it, logs the operation and closes. Type code
 * 20 maps to a numeric, 31 to a date, and any other code to a varchar.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using norviNia.Core.Model;
using norviNia.Core.Utility;
using norviNia.Core;
using norviNia.Core.Database;

public class DepAdmin_BusinessPlan_Catalog_createcol : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.TextBox txtColName;
    protected System.Web.UI.WebControls.TextBox txtColCNName;
    protected System.Web.UI.WebControls.DropDownList ddlColType;
    protected System.Web.UI.WebControls.TextBox txtColSize;
    protected System.Web.UI.WebControls.TextBox txtColScale;
    protected System.Web.UI.WebControls.CheckBox chkNullable;
    protected System.Web.UI.WebControls.TextBox txtColDefVal;
    protected System.Web.UI.WebControls.LinkButton lnkbtnOK;
    protected System.Web.UI.WebControls.LinkButton lnkbtnCancel;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected string pageTitle;
    protected string xbizName;
    protected string cfmmsg;
    /// <summary>
    /// Stays `&amp;nbsp;` unless a column is being added to an existing table, where the
    /// default-value box is shown.
    /// </summary>
    protected string defvaltitle = "&nbsp;";
    /// <summary>
    /// Falls back to `XBIZ_` when blank; it is used only in the `OID` check in `lnkbtnOK_Click`.
    /// </summary>
    private string xbizPre;
    /// <summary>
    /// The fields from `colname` through `ispk` hold the column's original values. They are re-read
    /// from the query string on each request, postbacks included, so `lnkbtnOK_Click` can compare
    /// the form against them.
    /// </summary>
    private string colname;
    private string colcnname;
    private int coltype;
    private int colsize;
    private int colscale;
    private int colnullable;
    private int ispk;
    /// <summary>
    /// Its `DatabaseType` selects between Oracle and non-Oracle SQL throughout the click handler.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expires the response immediately and disables caching.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A user OID of zero or less clears the response, shows an error and ends processing.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response);
            return;
        }

        // Appending "" turns a missing parameter (null) into an empty string, so `Trim` and
        // `ToUpper` do not throw.
        xbizName = Request.QueryString["xbiz"] + "";
        xbizName = xbizName.Trim().ToUpper();

        xbizPre = Request.QueryString["xbizpre"] + "";
        xbizPre = xbizPre.Trim().ToUpper();

        if (xbizPre == "")
        {
            xbizPre = "XBIZ_";
        }

        colname = Request.QueryString["n"] + "";
        colname = colname.Trim().ToUpper();

        colcnname = Request.QueryString["cn"] + "";
        colcnname = colcnname.Trim();

        // A missing or non-numeric value leaves the field at 0.
        int.TryParse(Request.QueryString["t"], out coltype);
        int.TryParse(Request.QueryString["cz"], out colsize);
        int.TryParse(Request.QueryString["cs"], out colscale);
        int.TryParse(Request.QueryString["null"], out colnullable);

        int.TryParse(Request.QueryString["ispk"], out ispk);

        if (colname == "")
        {
            pageTitle = "添加字段";
        }
        else
        {
            pageTitle = "修改字段";
        }

        // Hidden by default; it is shown only when adding a column to an existing table, the only
        // case where the default value is used.
        txtColDefVal.Visible = false;

        if (xbizName != "")
        {
            if (colname == "")
            {
                cfmmsg = "确定要添加字段吗？";
                defvaltitle = "默认值";

                txtColDefVal.Visible = true;
            }
            else
            {
                // The doubled backslashes keep the text as the two-character sequences `\r\n`
                // rather than real line-break characters.
                cfmmsg = "确定要修改字段吗？\\r\\n(请谨慎修改)";
            }
        }

        // Controls are filled only on the first request, so user edits survive postbacks.
        if (!IsPostBack)
        {
            if (colname != "")
            {
                txtColName.Text = colname;
                txtColCNName.Text = colcnname;
                ddlColType.SelectedValue = coltype.ToString();

                // Size is shown only for types 1 and 20, and scale only for type 20.
                if (coltype == 1 || coltype == 20)
                {
                    txtColSize.Text = colsize.ToString();
                }

                if (coltype == 20)
                {
                    txtColScale.Text = colscale.ToString();
                }

                chkNullable.Checked = colnullable == 1;

                // When editing a column of an existing table, name and type are locked;
                // nullability stays editable unless `ispk` is 1.
                if (xbizName != "")
                {
                    txtColName.Enabled = false;

                    ddlColType.Enabled = false;

                    chkNullable.Enabled = (ispk != 1);
                }
            }
        }
    }

    protected void lnkbtnOK_Click(object sender, EventArgs e)
    {
        // Normalises the inputs. For type 31 the default is lowercased, so input such as `GETDATE`
        // or `SYSDATE` matches the keyword checks below.
        txtColName.Text = txtColName.Text.Trim().ToUpper();
        txtColCNName.Text = txtColCNName.Text.Trim();
        txtColSize.Text = txtColSize.Text.Trim();
        txtColScale.Text = txtColScale.Text.Trim();
        txtColDefVal.Text = txtColDefVal.Text.Trim();
        if (ddlColType.SelectedValue == "31")
            txtColDefVal.Text = txtColDefVal.Text.ToLower();

        if (txtColName.Text == "")
        {
            NewAssistant.Alert(this, "请输入字段名称。");
            return;
        }

        if (txtColName.Text.Length < 2)
        {
            NewAssistant.Alert(this, "字段名称至少两个字符。");
            return;
        }

        // Under the `XBIZ_` prefix with no table, `OID` skips every later check and returns the
        // fixed record `OID||20|19|0|0` (empty caption, type 20, size 19, scale 0, not nullable).
        // Editing an existing `OID` is refused. Adding `OID` to a table goes on to the
        // built-in-name check.
        if (txtColName.Text == "OID" && xbizPre == "XBIZ_")
        {
            if (xbizName == "")
            {
                NewAssistant.CloseWindow(this, null, "OID||20|19|0|0");
                return;
            }

            if (colname != "")
            {
                NewAssistant.Alert(this, "此字段禁止修改。");
                return;
            }
        }

        if (!norviNia.Utility.BaseHelper.IsValidDatabaseIdentifier(txtColName.Text))
        {
            NewAssistant.Alert(this, "字段名称无效(必须以字母打头，且不能为数据库关键字或汉字)。");
            return;
        }

        List<string> bcols = NewAssistant.xbizDataBuildInCols;

        if (bcols.Contains(txtColName.Text))
        {
            NewAssistant.Alert(this, string.Format("【{0}】是系统内置的名称，请改用其它字段名称。", txtColName.Text));
            return;
        }

        // The 30-character limit is checked only after the identifier and built-in-name checks.
        if (txtColName.Text.Length > 30)
        {
            NewAssistant.Alert(this, "字段名称过长。");
            return;
        }

        if (txtColCNName.Text != "")
        {
            // An empty caption is allowed; a non-empty one may not contain any of these ASCII
            // punctuation characters or a space.
            char[] piechars = " ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray();

            if (txtColCNName.Text.IndexOfAny(piechars) >= 0)
            {
                NewAssistant.Alert(this, "输入的中文名称含有非法字符。");
                return;
            }
        }

        // `int.Parse` throws if the selected value is not an integer.
        int ctype = int.Parse(ddlColType.SelectedValue);
        int csize;
        int cscale;

        // An unparsable size or scale becomes 0, and a size of 0 is rejected below for every type
        // except 31.
        int.TryParse(txtColSize.Text, out csize);
        int.TryParse(txtColScale.Text, out cscale);

        if (ctype != 31)
        {
            if (csize <= 0)
            {
                NewAssistant.Alert(this, "字段长度未知或无效。");
                return;
            }
        }

        // Scale must lie from 0 to size − 1: size 10 with scale 2 passes, while size 10 with scale
        // 10 is rejected.
        if (ctype == 20)
        {
            if (cscale < 0 || cscale >= csize)
            {
                NewAssistant.Alert(this, "小数位数未知或无效。");
                return;
            }
        }

        // Writes the parsed numbers back, so input such as "007" is shown as "7".
        if (ctype != 31)
        {
            txtColSize.Text = csize.ToString();
        }

        if (ctype == 20)
        {
            txtColScale.Text = cscale.ToString();
        }

        // The default is checked only when its box is visible and non-empty.
        if (txtColDefVal.Visible && txtColDefVal.Text != "")
        {
            // On SQL Server a bare `getdate` gets parentheses added before the checks below.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer && txtColDefVal.Text == "getdate")
            {
                txtColDefVal.Text = "getdate()";
            }

            if (ctype == 31)
            {
                DateTime dateval;

                // Accepted defaults are a parsable date other than `DateTime.MinValue`,
                // `getdate()` on SQL Server, or `sysdate` on Oracle. A failed parse leaves
                // `dateval` at `MinValue`, so the keyword cases skip the reformatting below.
                if (DateTime.TryParse(txtColDefVal.Text, out dateval) && dateval != DateTime.MinValue || _dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer && txtColDefVal.Text == "getdate()" || _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle && txtColDefVal.Text == "sysdate")
                {
                    if (txtColDefVal.Text != "getdate()" && txtColDefVal.Text != "sysdate" && dateval != DateTime.MinValue)
                    {
                        // Parsed dates are rewritten in a fixed year-month-day hour:minute:second
                        // form.
                        txtColDefVal.Text = dateval.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
                else
                {
                    NewAssistant.Alert(this, "输入的默认值无效。");
                    return;
                }
            }
            else if (ctype == 20)
            {
                decimal floatval;

                // Parses with the current culture and allows thousands separators; under an
                // English culture "1,234.50" becomes "1234.50", since `decimal` keeps its scale.
                if (decimal.TryParse(txtColDefVal.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.CurrentCulture, out floatval))
                {
                    txtColDefVal.Text = floatval.ToString();
                }
                else
                {
                    NewAssistant.Alert(this, "输入的默认值无效。");
                    return;
                }
            }
            else
            {
                // Defaults for other types are later wrapped in single quotes, so input containing
                // either quote character is rejected.
                if (txtColDefVal.Text.IndexOf("\"") >= 0 || txtColDefVal.Text.IndexOf("'") >= 0)
                {
                    NewAssistant.Alert(this, "输入的默认值无效。");
                    return;
                }
            }
        }

        // Record layout is name|caption|type|size|scale|nullable, for example
        // `NAME|Caption|1|50|0|1`.
        string newval = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", txtColName.Text, txtColCNName.Text, ddlColType.SelectedValue, csize, cscale, chkNullable.Checked ? 1 : 0);

        string oldval;
        string oldval1;
        string oldval2;

        // In edit mode, an unchanged record closes without returning anything.
        if (colname != "")
        {
            oldval = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", colname, colcnname, coltype, colsize, colscale, colnullable);

            if (newval == oldval)
            {
                NewAssistant.CloseWindow(this, null, null);
                return;
            }

            // When only the caption differs, the record is returned without touching the database;
            // `oldval1` and `oldval2` compare every field except the caption.
            if (txtColCNName.Text != colcnname) //修改中文名称
            {
                oldval1 = string.Format("{0}|{1}|{2}|{3}|{4}", txtColName.Text, ddlColType.SelectedValue, csize, cscale, chkNullable.Checked ? 1 : 0);

                oldval2 = string.Format("{0}|{1}|{2}|{3}|{4}", colname, coltype, colsize, colscale, colnullable);

                if (oldval1 == oldval2)
                {
                    NewAssistant.CloseWindow(this, null, newval);
                    return;
                }
            }
        }
        ///
        /// 数据表操作
        /// 
        if (xbizName == "")
        {
            // Without a table name the record goes back to the calling window and no SQL is run.
            NewAssistant.CloseWindow(this, null, newval);
            return;
        }

        // The table name must be uppercase letters, digits, `_`, `$` or `#` and must not start
        // with a digit; it is checked before being placed into the statement.
        if (!System.Text.RegularExpressions.Regex.IsMatch(xbizName, "^[A-Z_][A-Z0-9_$#]*$"))
        {
            NewAssistant.Alert(this, "数据表名称无效。");
            return;
        }

        try
        {
            string coltypestr;

            // Picks a format template: type 20 becomes `NUMBER(p, s)` or `NUMERIC(p, s)`, 31
            // becomes `DATE` or `DATETIME`, and any other type becomes `VARCHAR2(n)` or
            // `VARCHAR(n)`.
            switch (ctype)
            {
                case 20:

                    if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                    {
                        coltypestr = "NUMBER({0}, {1})";
                    }
                    else
                    {
                        coltypestr = "NUMERIC({0}, {1})";
                    }

                    break;
                case 31:

                    coltypestr = _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "DATE" : "DATETIME";
                    break;
                default:

                    if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                    {
                        coltypestr = "VARCHAR2({0})";
                    }
                    else
                    {
                        coltypestr = "VARCHAR({0})";
                    }

                    break;
            }

            string defvaldesc = "";

            if (txtColDefVal.Visible && txtColDefVal.Text != "")
            {
                switch (ctype)
                {
                    case 20:
                        defvaldesc = string.Format("DEFAULT {0}", txtColDefVal.Text);
                        break;
                    case 31:

                        // Date keywords go in unquoted. Literal dates are wrapped in `to_date` on
                        // Oracle and quoted elsewhere.
                        if (txtColDefVal.Text == "getdate()" || txtColDefVal.Text == "sysdate")
                        {
                            defvaldesc = string.Format("DEFAULT {0}", txtColDefVal.Text);
                        }
                        else
                        {
                            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                            {
                                defvaldesc = string.Format("DEFAULT to_date('{0}','yyyy-mm-dd hh24:mi:ss')", txtColDefVal.Text);
                            }
                            else
                            {
                                defvaldesc = string.Format("DEFAULT '{0}'", txtColDefVal.Text);
                            }
                        }

                        break;
                    default:
                        defvaldesc = string.Format("DEFAULT '{0}'", txtColDefVal.Text);
                        break;
                }
            }

            // Fills size and scale; the date templates have no placeholders and come out
            // unchanged, and varchar templates ignore the scale.
            coltypestr = string.Format(coltypestr, csize, cscale);

            string coldesc = txtColName.Text + " " + coltypestr + " ";

            // For Oracle, the default comes before nullability. In edit mode, nullability is added
            // only when it changed, because Oracle rejects a `MODIFY` that sets a column to the
            // nullability it already has.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                coldesc += defvaldesc;

                if (colname == "")     //添加字段
                {
                    coldesc += chkNullable.Checked ? " null " : " not null ";
                }
                else     //修改字段
                {
                    if (colnullable != (chkNullable.Checked ? 1 : 0))
                    {
                        coldesc += chkNullable.Checked ? " null " : " not null ";
                    }
                }
            }
            else
            {
                // For other databases nullability is always written, followed by the default, for
                // example `NAME VARCHAR(50)  not null DEFAULT 'x' `.
                coldesc = coldesc + (chkNullable.Checked ? " null " : " not null ") + defvaldesc + " ";
            }

            string sql;

            // Add mode uses `add`. Edit mode uses `modify` on Oracle and `alter column` on other
            // databases.
            if (colname == "")     //添加字段
            {
                sql = string.Format("alter table {0} add {1}", xbizName, coldesc);
            }
            else  //修改字段
            {
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    sql = string.Format("alter table {0} modify {1}", xbizName, coldesc); //oracle
                }
                else
                {
                    sql = string.Format("alter table {0} alter column {1}", xbizName, coldesc);
                }
            }

            _dbHelper.ExecuteNonQuery(sql);

            // The log entry is written only after the statement succeeds, recording add or modify
            // with the column's name and caption.
            PublicAssistant.NewOperationLog("数据表结构维护", "控制台", xbizName, colname == "" ? "添加字段" : "修改字段", txtColName.Text, txtColCNName.Text);

            NewAssistant.CloseWindow(this, null, newval);
        }
        catch (Exception ex)
        {
            // Any failure, including from the database, is shown as an alert, and the window stays
            // open.
            NewAssistant.Alert(this, ex.Message);
        }
    }
}
