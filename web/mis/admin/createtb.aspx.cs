/*
 * Lets an admin define the columns of a new table under a catalog node and create it, or view an
 * existing table's columns, add or re-describe them, and drop them. The column definitions are a
 * list of coldefobj kept in ViewState across postbacks. The first load fills the list, from the
 * schema and MIS_TBCOL when a table is given. Later postbacks are routed by the hidden "fieldCmd"
 * form value to handlers that change the list and then call bindcols, which renders the list into
 * the HTML string the markup shows. Saving builds a CREATE TABLE statement for Oracle or SQL
 * Server from the list, runs it, then records the table in MIS_TB and its columns' Chinese names
 * in MIS_TBCOL.
 */
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;
using System;
using System.Data;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

/// <summary>
/// 创建新表、对表结构进行基本修改。
/// 
/// 注意：修改表名、主键此页面均不式。
/// </summary>
public partial class mis_admin_createtb : BasePageMIS
{
	#region Properties Accessors
	/// <summary>
	/// 系统表名前缀。
	/// </summary>
	protected string tbNamePre = System.Configuration.ConfigurationManager.AppSettings["appPrefix"].ToUpper() + "_TB";

	/// <summary>
	/// 页面标题。
	/// </summary>
	protected string pageTitle;

	/// <summary>
	/// 纵向的字段设置列表。
	/// </summary>
	protected string dsHtmlString;

	/// <summary>
	/// 修改的表的名称？
	/// </summary>
	protected string tbName;

	/// <summary>
	/// 字段列表的字段数。
	/// </summary>
	protected int colListCount;

	/// <summary>
	/// 新建表的父节点Oid。
	/// </summary>
	private long catalogOID;

	/// <summary>
	/// ASP.NET Profile
	/// </summary>
	protected new System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
	}

	/// <summary>
	/// Asp.net Application
	/// </summary>
	protected new ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax)this.Context.ApplicationInstance; }
	}
	#endregion

	#region Page Events
	/// <summary>
	/// On Page_Load
	/// </summary>
	/// <param name="sender">Sender</param>
	/// <param name="e">Event Args</param>
	protected void Page_Load(object sender, EventArgs e)
	{
		// TryParse leaves catalogOID at 0 when "cat" is missing or not a number, so the check
		// below rejects it. Every request, postbacks included, needs a positive catalog id.
		Int64.TryParse(Request.QueryString["cat"], out catalogOID);
		if (catalogOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "当前目录未知。");
			return;
        }

        // Appending "" turns a missing "tb" value into an empty string. An empty tbName means
        // create mode, and the rest of the page tests tbName == "" to choose between create and
        // modify behaviour.
        tbName = Request.QueryString["tb"] + "";
		tbName = tbName.Trim().ToUpper();
        if (tbName == "")
        {
			pageTitle = "创建新表";
        }
        else
        {
			pageTitle = "修改表结构";
        }

		// On first load the list is created fresh and stored in ViewState through the colDefList
		// setter. Postbacks read that same list back.
		if (!IsPostBack)
		{
			#region 初始化IsPostBack为false的逻辑
			// 创建一个字段列表。
			colDefList = new List<coldefobj>();

			// 查询并填充字段列表。
			if (tbName != "")
			{
				// Expects "tb" to begin with tbNamePre. For example, prefix "ABC_TB" and tb
				// "ABC_TBORDER" show "ORDER" in the name box.
				txtBizName.Text = tbName.Substring(tbNamePre.Length);
				txtBizCNName.Text = (Request.QueryString["cn"] + "");

				// In modify mode the name fields are locked and Save is hidden, so this page never
				// re-creates or renames an existing table.
				txtBizName.ReadOnly = true;
				txtBizName.BackColor = Color.LightGray;
				txtBizCNName.ReadOnly = true;
				txtBizCNName.BackColor = Color.LightGray;
				lnkbtnSave.Visible = false;
				lnkbtnClose.Text = "关闭";

				try
				{
					List<string> ukcols = getAllUKColumns();
					// Columns listed in xbizDataBuiltInCols are skipped below, so they never enter
					// the list and cannot be shown, modified or dropped here.
					List<string> xbizdatacols = NewAssistant.xbizDataBuiltInCols;
					// Chinese column names are read once and matched to each schema column further
					// down.
					string sql = string.Format("select * from MIS_TBCOL where upper(tablename) = '{0}' order by orderid", sqlText(tbName));
					DataTable colcndt = _dbHelper.ExecuteDataTable(sql);

					// Schema rows whose ECODataType is DBNull are left out of the list entirely.
					DataTable coldefdt = _dbHelper.GetSchemaTableWithECODataType2(tbName);
					foreach (DataRow row in coldefdt.Rows)
					{
						if (row["ECODataType"] != DBNull.Value)
						{
							string colname = row["ColumnName"].ToString().ToUpper();
							bool ispk = row["IsKey"].ToString().ToLower() == "true";

							if (!xbizdatacols.Contains(colname))
							{
								coldefobj cdobj = new coldefobj();
								cdobj.name = colname;
								cdobj.type = (norviNiaDataType)row["ECODataType"];
								// Numeric columns take precision and scale, String columns take
								// ColumnSize, and DateTime has no size. Any other mapped type
								// throws, which aborts the whole load and shows only the error.
								if (cdobj.type == norviNiaDataType.Numeric)
								{
									cdobj.size = Int32.Parse(row["NumericPrecision"].ToString());
									cdobj.scale = Int32.Parse(row["NumericScale"].ToString());
								}
								else if (cdobj.type == norviNiaDataType.DateTime)
								{}
								else if (cdobj.type == norviNiaDataType.String)
								{
									cdobj.size = Int32.Parse(row["ColumnSize"].ToString());
								}
								else
								{
									throw new Exception(string.Format("字段【{0}】的类型({1})不被支持。", colname, cdobj.type));
								}
								cdobj.ispk = ispk;
								cdobj.nullable = (bool)row["AllowDBNull"];
								// DataTable.Select compares strings case-insensitively by default,
								// so a column name stored in a different case in MIS_TBCOL still
								// matches.
								DataRow[] colcnrws = colcndt.Select(string.Format("columnname = '{0}'", colname));
								if (colcnrws.Length > 0)
									cdobj.cnname = colcnrws[0]["cnname"].ToString().Trim();
								cdobj.isuk = ukcols.Contains(colname);
									
								colDefList.Add(cdobj);
							}
						}
					}
				}
				catch (Exception ex)
				{
                    NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                    return;
				}
			}

			this.bindcols();
			#endregion
		}
		else
		{
			// When fieldCmd matches none of these commands, nothing happens here, so control
			// events such as lnkbtnSave_Click handle the postback. Each branch ends with bindcols
			// because dsHtmlString is a plain field that starts empty on every request.
			string opType = Request.Form["fieldCmd"] + "";
			if (opType == "addcol")
			{
                this.onaddcol();
				return;
			}
			else if (opType == "modifycol")
            {
                this.onmodifycol();
                return;
            }
            else if (opType == "modnullable")
            {
                try
                {
                    string modcolName = Request.Form["modcolname"] + "";
                    coldefobj coldef = this.getcolDefObj(modcolName);
                    if (coldef == null)
                        throw new Exception(string.Format("没找到【{0}】。", modcolName));

                    // "1" means the box was checked. A primary-key column is refused as nullable
                    // and keeps its old setting.
                    bool isnullable = (Request.Form["fieldArg"] == "1");
                    if (isnullable && coldef.ispk)
                        throw new Exception("主键字段不能允许空。");
                    coldef.nullable = isnullable;
                }
                catch (Exception ex)
                {
					NewAssistant.Alert(this, ex.Message);
                }
                this.bindcols();
                return;
            }
            else if (opType == "modispk")
            {
                try
                {
                    string modcolName = Request.Form["modcolname"] + "";
                    coldefobj coldef = this.getcolDefObj(modcolName);
                    if (coldef == null)
                        throw new Exception(string.Format("没找到【{0}】。", modcolName));
                    
                    // Marking a column as key forces it to be non-null. Clearing the key flag
                    // leaves nullable as it was.
                    coldef.ispk = (Request.Form["fieldArg"] == "1");
                    if (coldef.ispk)
                        coldef.nullable = false;
                }
                catch (Exception ex)
                {
					NewAssistant.Alert(this, ex.Message);
                }
                this.bindcols();
                return;
            }
            else if (opType == "modisuk")
            {
                try
                {
                    string modcolName = Request.Form["modcolname"] + "";
                    coldefobj coldef = this.getcolDefObj(modcolName);
                    if (coldef == null)
                        throw new Exception(string.Format("没找到【{0}】。", modcolName));

                    coldef.isuk = (Request.Form["fieldArg"] == "1");
                }
                catch (Exception ex)
                {
					NewAssistant.Alert(this, ex.Message);
                }
                this.bindcols();
                return;
            }
            else if (opType == "delcol")
            {
                this.ondelcol();
                return;
            }
		}
	}
	#endregion

	#region Button Events
	/// <summary>
	/// On lnkbtnSave_Click
	/// </summary>
	/// <param name="sender">Sender</param>
	/// <param name="e">Event Args</param>
	protected void lnkbtnSave_Click(object sender, EventArgs e)
	{
		// The normalized values are written back into the text boxes, so a failed save redisplays
		// them trimmed and upper-cased.
		txtBizName.Text = txtBizName.Text.Trim().ToUpper();
		txtBizCNName.Text = txtBizCNName.Text.Trim();

		if (txtBizName.Text == "" || txtBizCNName.Text == "" || colDefList.Count == 0)
		{
			NewAssistant.Alert(this, "未输入表名称或其中文名称，或尚未添加字段。");
            this.bindcols();
            return;
		}

		// The full table name, prefix included, may be at most 26 characters. With a 6-character
		// prefix such as "ABC_TB", the business name may be 2 to 20 characters.
		string tn = tbNamePre + txtBizName.Text;
		if (txtBizName.Text.Length < 2 || tn.Length > 26)
		{
			NewAssistant.Alert(this, "表名称过短或过长。");
            this.bindcols();
            return;
		}

		if (txtBizName.Text.StartsWith("XBIZ") || txtBizName.Text.StartsWith("BIZ") || txtBizName.Text.StartsWith("MIS"))
		{
			NewAssistant.Alert(this, "表名称中不要使用 XBIZ、BIZ 或 MIS。");
            this.bindcols();
            return;
		}
		if (!BaseHelper.IsValidDatabaseIdentifier(tn))
		{
			NewAssistant.Alert(this, "表名称无效。");
            this.bindcols();
            return;
		}
		if (txtBizCNName.Text.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0)
		{
			NewAssistant.Alert(this, "输入的中文名称含有非法字符。");
            this.bindcols();
            return;
		}

		// Both dictionaries act as sets for duplicate detection. The loop breaks at the first
		// duplicate, so the counts never exceed 2.
		Dictionary<string, int> colnamedict = new Dictionary<string, int>();
		Dictionary<string, int> colcnnamedict = new Dictionary<string, int>();
		string errmsg = "";
		string ddlgen = "";
		string ddlset = "";
		string pkstr = "";
		string ukstr = "";
		List<string> addedcolsql = new List<string>();

		// A single pass validates each column, appends its DDL, collects unique-key names and
		// prepares its MIS_TBCOL insert. Any error stops the pass, and nothing is executed.
		for (int i = 0; i < colDefList.Count; i++)
		{
			coldefobj colobj = colDefList[i];

			if (!BaseHelper.IsValidDatabaseIdentifier(colobj.name))
			{
				errmsg = string.Format("字段名称【{0}】无效。", colobj.name);
				break;
			}

			if (ddlset == "")
				ddlset = colobj.getColDefStatement(_dbHelper.DatabaseType);
			else
				ddlset += ", " + colobj.getColDefStatement(_dbHelper.DatabaseType);
			if (colnamedict.ContainsKey(colobj.name))
			{
				colnamedict[colobj.name]++;
				errmsg = string.Format("字段名称【{0}】重复，请检查。", colobj.name);
				break;
			}
			colnamedict[colobj.name] = 1;
			// Chinese names are compared upper-cased, so "Ab" and "AB" count as duplicates. Empty
			// Chinese names are not checked.
			if (colobj.cnname != "")
			{
				if (colcnnamedict.ContainsKey(colobj.cnname.ToUpper()))
				{
					colcnnamedict[colobj.cnname.ToUpper()]++;
					errmsg = string.Format("字段中文名称【{0}】重复，请检查。", colobj.cnname);
					break;
				}
				colcnnamedict[colobj.cnname.ToUpper()] = 1;
			}
			if (colobj.isuk)
			{
				if (ukstr == "")
					ukstr = colobj.name;
				else
					ukstr += ", " + colobj.name;
			}

			// The orderid is the list index i, so with OID at index 0 the stored columns start at
			// 1. When a column has no Chinese name, its column name is stored in that field.
			if (colobj.name != "OID")		// 系统默认ID字段不存到MIS_TBCOL表里
			{
				string sql = string.Format("insert into {0}(tablename, columnname, cnname, orderid) values('{1}', '{2}', '{3}', {4})", "MIS_TBCOL", tn, colobj.name, sqlText(colobj.cnname == "" ? colobj.name : colobj.cnname), i);
				addedcolsql.Add(sql);
			}
		}

		if (errmsg != "")
		{
			NewAssistant.Alert(this, errmsg);
            this.bindcols();
            return;
		}

		// The primary-key constraint is always on OID. The ispk flags in the list do not reach the
		// DDL.
		pkstr = "OID";
		ddlset = base.builtInFieldsDDL + ", " + ddlset;

		ddlgen = string.Format("create table {0} ({1}, constraint PK_{0} primary key ({2}) ", tn, ddlset, pkstr);
		// On Oracle, both indexes and the table itself are placed in named tablespaces.
		if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
			ddlgen += " using index tablespace ETS_BIZ_INDEX ";

		if (ukstr != "")
		{
			ddlgen += string.Format(", constraint UK_{0} unique ({1}) ", tn, ukstr);
			if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
				ddlgen += " using index tablespace ETS_BIZ_INDEX ";
		}
		ddlgen += ") ";
		if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
			ddlgen += " tablespace ETS_BIZ_TABLE ";

		try
		{
			// The catalog path is fetched before the DDL runs, so a failure there leaves no table
			// behind.
			string tncatpath = PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", this.catalogOID);
			_dbHelper.ExecuteNonQuery(ddlgen);
			PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", tn, "创建表", catalogOID.ToString(), tncatpath + ", " + txtBizCNName.Text);

			string retstr = string.Format("成功创建表 {0}【{1}】", tn, txtBizCNName.Text);

			// Adding the tablename to the dictionary table.
			try
			{
				// The new table is ordered after the existing tables in the catalog. For example,
				// 3 existing rows give orderid 4.
				int maxorderrow = _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from MIS_TB where catalogoid={0}", this.catalogOID));
				// The MIS_TB row is put first in the batch, ahead of the column rows. If this step
				// fails, the table already exists and the message reports only partial success.
				addedcolsql.Insert(0, string.Format("insert into MIS_TB(tablename, cnname, catalogoid, orderid) values('{0}', '{1}', {2}, {3})", tn, txtBizCNName.Text, this.catalogOID, (maxorderrow + 1)));
				_dbHelper.ExecuteNonQueries(addedcolsql.ToArray(), true);
				retstr += "。";
			}
			catch (Exception ex)
			{
				retstr += string.Format("，但添加到字典表时出错：\r\n{0}", ex.Message);
			}

			// A ThreadAbortException, which ASP.NET raises when a response is ended, is ignored
			// rather than shown as an error.
			NewAssistant.CloseWindow(this, retstr, tn);
		}
		catch (System.Threading.ThreadAbortException)
		{ }
		catch (Exception ex)
		{
			NewAssistant.Alert(this, ex.Message);
            this.bindcols();
            return;
		}
	}
	#endregion

	#region method for build the column list
	/// <summary>
	/// Bind the row information.
	/// </summary>
	private void bindcols()
	{
		// colListCount is refreshed alongside the HTML so the markup sees the current number of
		// columns.
		try
        {
            this.dsHtmlString = this.GetRenderHtml();
			colListCount = colDefList.Count;
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
	}

	/// <summary>
	/// 生成字段列表的HTML。
	/// </summary>
	private string GetRenderHtml()
	{
		// Builds one row per column, with 8 cells under the header row below.
		string html = "";

        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        html += string.Format("<tr class=\"dsRowHead\">");

        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "字段名称");
        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "中文名称");
        html += string.Format("<td class=\"dsCellHead\" style=\"width: {0};\" nowrap>{1}</td>", "60px", "数据类型");
        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "字段长度");
        html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "小数位数");
        html += string.Format("<td class=\"dsCellHead\" style=\"width: {0};\" nowrap>{1}</td>", "50px", "允许空");
        html += string.Format("<td class=\"dsCellHead\" style=\"width: {0};\" nowrap>{1}</td>", "50px", "唯一键");
        html += string.Format("<td class=\"dsCellHead\" style=\"width: {0};\" nowrap>{1}</td>", "20px", "&nbsp;");

        html += string.Format("</tr>");

        // The "chkon"/"chkoff" templates post a command and column name through oncheckcol. The
        // "less" variants render disabled boxes for display only.
        string templatedata = "<td class=\"dsCell{0}\">{1}</td>";
		string templateleft = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string templatechkon = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"oncheckcol('{1}', '{2}')\" checked/></td>";
        string templatechkoff = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"oncheckcol('{1}', '{2}')\"/></td>";
        string templatechkonless = "<td class=\"dsCell{0}\"><input type=\"checkbox\" checked disabled/></td>";
        string templatechkoffless = "<td class=\"dsCell{0}\"><input type=\"checkbox\" disabled/></td>";
        string templatemod = "<a href=\"javascript:onmodifycol('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}');\">{7}</a>";
        string templatedel = "<img src=\"../../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"ondelcol('{0}', '{1}')\" />";

        for (int i = 0; i < colDefList.Count; i++)
        {
            string altstr = "";
            // Odd-indexed rows get the "Alt" class suffix, giving alternating row styles.
            if (i % 2 != 0) altstr = "Alt";
            html += string.Format("<tr class=\"dsRow{0}\">", altstr);

			coldefobj colobj = colDefList[i];

            // OID is shown as plain text. Other column names link to onmodifycol with name,
            // Chinese name, type number, size, scale and 0/1 flags for nullable and key.
            if (colobj.name == "OID")
				html += string.Format(templatedata, altstr, System.Web.HttpUtility.HtmlEncode(colobj.name));
            else
				html += string.Format(templatedata, altstr, 
					string.Format(templatemod, jsArg(colobj.name), jsArg(colobj.cnname), (int)colobj.type, colobj.size, colobj.scale, (colobj.nullable ? 1 : 0), (colobj.ispk ? 1 : 0), System.Web.HttpUtility.HtmlEncode(colobj.name)));

            html += string.Format(templatedata, altstr, (colobj.name == "OID" ? "&nbsp;" : (colobj.cnname == "" ? "&nbsp;" : System.Web.HttpUtility.HtmlEncode(colobj.cnname))));
            if (colobj.type == norviNiaDataType.Numeric)
			{
				html += string.Format(templateleft, altstr, "数值");
				html += string.Format(templatedata, altstr, colobj.size);
                html += string.Format(templatedata, altstr, colobj.scale);
			}
            else if (colobj.type == norviNiaDataType.String)
			{
				html += string.Format(templateleft, altstr, "字符");
				html += string.Format(templatedata, altstr, colobj.size);
                html += string.Format(templatedata, altstr, "&nbsp;");
			}
            else if (colobj.type == norviNiaDataType.DateTime)
			{
				html += string.Format(templateleft, altstr, "日期/时间");
                html += string.Format(templatedata, altstr, "&nbsp;");
                html += string.Format(templatedata, altstr, "&nbsp;");
			}
            else
            {
				html += string.Format(templateleft, altstr, "&nbsp;");
                html += string.Format(templatedata, altstr, "&nbsp;");
                html += string.Format(templatedata, altstr, "&nbsp;");
            }
            // The nullable box is editable only in create mode. OID always gets a disabled,
            // unchecked box.
            string sttmp;
            if (tbName == "")
                sttmp = (colobj.nullable ? templatechkon : templatechkoff);
            else
                sttmp = (colobj.nullable ? templatechkonless : templatechkoffless);
			html += string.Format((colobj.name == "OID" ? templatechkoffless : sttmp), altstr, "modnullable", jsArg(colobj.name));
            // In modify mode the unique-key cell is only a disabled checked box or a blank.
            if (tbName == "")
                html += string.Format((colobj.isuk ? templatechkon : templatechkoff), altstr, "modisuk", jsArg(colobj.name));
            else if (colobj.isuk)
                html += string.Format(templatechkonless, altstr);
            else
                html += string.Format(templatedata, altstr, "&nbsp;");

            // In modify mode, key and unique-key columns get a blank cell instead of the delete
            // icon, so they cannot be dropped from here.
            if (tbName != "")
            {
                if (colobj.ispk || colobj.isuk)
                {
                    html += string.Format(templatedata, altstr, "&nbsp;");
                    html += "</tr>";
                    continue;
                }
            }

            html += string.Format(templatedata, altstr, string.Format(templatedel, jsArg(colobj.name), jsArg(colobj.cnname)));

            html += "</tr>";
        }

        html += "</table>";

		return html;
	}
	#endregion

	#region private methods
	/// <summary>
	/// on add column.
	/// </summary>
	private void onaddcol()
	{
		try
		{
			// colName|CNName|dataType|colSize|colScale|allowNULL
			string newcol = Request.Form["fieldArg"] + "";
			string[] newcolarr = newcol.Split('|');
			if (newcolarr.Length != 6)
				throw new Exception("页面返回参数错误。");

			coldefobj newcobj = new coldefobj();

			newcobj.name = newcolarr[0];
			newcobj.cnname = newcolarr[1];
			newcobj.type = (norviNiaDataType)int.Parse(newcolarr[2]);
			Int32.TryParse(newcolarr[3], out newcobj.size);
			Int32.TryParse(newcolarr[4], out newcobj.scale);
			newcobj.nullable = (newcolarr[5] == "1");
			// A column named OID is always made a non-null key, whatever the form sent.
			if (newcobj.name == "OID")
			{
				newcobj.nullable = false;
				newcobj.ispk = true;
			}

			// The column joins the list before the MIS_TBCOL sync, so it stays there even if the
			// sync below fails.
			colDefList.Add(newcobj);

			string cnmergeerrmsg = "";
			// For an existing table, the Chinese name (or the column name when that is empty) must
			// be unused by other columns. It is then inserted with orderid max+1, for example 7
			// becomes 8, or 1 when there are no rows, or it updates the existing row.
			if (tbName != "" && newcobj.name != "OID")
			{
				string cncolname = newcobj.cnname;
				if (cncolname == "")
					cncolname = newcobj.name;

				try
				{
					string sql = string.Format("select columnname from {0} where upper(tablename) = '{1}' and upper(columnname) <> '{2}' and upper(cnname) = '{3}'", "MIS_TBCOL", sqlText(tbName), sqlText(newcobj.name), sqlText(cncolname.ToUpper()));
					if (_dbHelper.ExecuteScalar(sql) != null)
						throw new Exception(string.Format("中文名称【{0}】已被使用。", cncolname));

					sql = string.Format("select columnname from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'", "MIS_TBCOL", sqlText(tbName), sqlText(newcobj.name));
					if (_dbHelper.ExecuteScalar(sql) == null)
					{
						int neworder = 1;
						sql = string.Format("select max(orderid) from {0} where upper(tablename) = '{1}'", "MIS_TBCOL", sqlText(tbName));
						object objorder = _dbHelper.ExecuteScalar(sql);
						if (objorder != null && objorder != DBNull.Value)
							neworder = Convert.ToInt32(objorder) + 1;

						sql = string.Format("insert into {0}(tablename, columnname, cnname, orderid) values('{1}', '{2}', '{3}', {4})", "MIS_TBCOL", sqlText(tbName), sqlText(newcobj.name), sqlText(cncolname), neworder);
						_dbHelper.ExecuteNonQuery(sql);
					}
					else
					{
						sql = string.Format("update {0} set cnname = '{1}' where upper(tablename) = '{2}' and upper(columnname) = '{3}'", "MIS_TBCOL", sqlText(cncolname), sqlText(tbName), sqlText(newcobj.name));
						_dbHelper.ExecuteNonQuery(sql);
					}
				}
				catch (Exception ex)
				{
					cnmergeerrmsg = string.Format("字段已添加，但其中文名称添加失败：\r\n{0}", ex.Message);
				}
			}

			// readdcol is registered only in create mode and only when there was no error.
			if (cnmergeerrmsg == "")
			{
				// We only reAdd the newcol script when adding column when first created the table.
				if (tbName == "")
					this.ClientScript.RegisterStartupScript(this.GetType(), "jsReAddCol", 
						string.Format(NewAssistant.JSFormatString, "readdcol();"));
			}
			else
				NewAssistant.Alert(this, cnmergeerrmsg);
		}
		catch (Exception ex)
        {
			NewAssistant.Alert(this, ex.Message);
        }

		bindcols();
	}

    /// <summary>
    /// 修改列。
    /// </summary>
    private void onmodifycol()
    {
        try
        {
            // The column is found by its old name in "modcolname", and the new values come from
            // fieldArg in the same six-part layout used for adding.
            string modColName = Request.Form["modcolname"] + "";
			coldefobj coldef = this.getcolDefObj(modColName);
			if (coldef == null)
				throw new Exception(string.Format("没找到【{0}】。", modColName));
			// colName|CNName|dataType|colSize|colScale|allowNULL
			string modcol = Request.Form["fieldArg"] + "";
			string[] modcolarr = modcol.Split('|');
			if (modcolarr.Length != 6)
				throw new Exception("页面返回参数错误。");

            // Update the cn name.
            string tmpcncolname = "";
            string cnmergeerrmsg = "";
			string cncolname = modcolarr[1];
			// MIS_TBCOL is updated only for an existing table, and only when the Chinese name
			// changed and is not empty. The row is matched by the submitted name modcolarr[0].
			if (tbName != "" && coldef.cnname != cncolname && cncolname != "")  
			{
				try
				{
					string sql = string.Format("select columnname from {0} where upper(tablename) = '{1}' and upper(columnname) <> '{2}' and upper(cnname) = '{3}'", "MIS_TBCOL", sqlText(tbName), sqlText(modcolarr[0]), sqlText(cncolname.ToUpper()));
					if (_dbHelper.ExecuteScalar(sql) != null)
						throw new Exception(string.Format("中文名称【{0}】已被使用。", cncolname));

					sql = string.Format("update {0} set cnname = '{1}' where upper(tablename) = '{2}' and upper(columnname) = '{3}'", "MIS_TBCOL", sqlText(cncolname), sqlText(tbName), sqlText(modcolarr[0]));
					_dbHelper.ExecuteNonQuery(sql);
				}
				catch (Exception ex)
				{
					cnmergeerrmsg = string.Format("字段已更改，但其中文名称更新失败：\r\n{0}", ex.Message);
				}
			}

			// The in-memory definition is updated whether or not the MIS_TBCOL update succeeded.
			coldef.name = modcolarr[0];
			coldef.cnname = cncolname;
			coldef.type = (norviNiaDataType)int.Parse(modcolarr[2]);
			Int32.TryParse(modcolarr[3], out coldef.size);
			Int32.TryParse(modcolarr[4], out coldef.scale);
			coldef.nullable = (modcolarr[5] == "1");

            if (cnmergeerrmsg != "")
                NewAssistant.Alert(this, cnmergeerrmsg);
        }
        catch (Exception ex)
        {
			NewAssistant.Alert(this, ex.Message);
        }

        this.bindcols();
    }

	/// <summary>
	/// on delete column.
	/// </summary>
	private void ondelcol()
	{
		// These are declared outside the try so the catch block can log them.
		string modcolName = "";
		string opmemo = "";
		bool hasDefVal = false;
		string defvalName = "";
		string defvalDef = "";

		try
		{
			modcolName = Request.Form["modcolname"] + "";
			opmemo = Request.Form["fieldArg"] + "";
			coldefobj coldef = this.getcolDefObj(modcolName);
			if (coldef == null)
				throw new Exception(string.Format("没找到【{0}】。", modcolName));

			// In create mode, deleting only removes the column from the list.
			if (tbName != "")
			{
				if (!BaseHelper.IsValidDatabaseIdentifier(tbName) || !BaseHelper.IsValidDatabaseIdentifier(modcolName))
					throw new Exception("表名称或字段名称无效。");

				string sql;
				// SQL Server will not drop a column bound to a default constraint, so the default
				// is dropped first. Its name and definition are kept for the log.
				if (_dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer)
				{
					sql = string.Format("select name from sys.default_constraints where parent_object_id = object_id('{0}') and parent_column_id = columnproperty(object_id('{0}'), '{1}', 'ColumnId')", tbName, modcolName);
					object oval = _dbHelper.ExecuteScalar(sql);
					if (oval != null)
					{
						defvalName = oval.ToString();
						sql = string.Format("select definition from sys.default_constraints where parent_object_id = object_id('{0}') and parent_column_id = columnproperty(object_id('{0}'), '{1}', 'ColumnId')", tbName, modcolName);
						oval = _dbHelper.ExecuteScalar(sql);
						if (oval != null)
							defvalDef = oval.ToString();
						sql = string.Format("alter table {0} drop constraint {1}", tbName, defvalName);
						_dbHelper.ExecuteNonQuery(sql);
						hasDefVal = true;		// 删除字段没权限，至少把默认值删除了，减少数据库空间占用。
					}
				}

				sql = string.Format("alter table {0} drop column {1}", tbName, modcolName);
				// On Oracle the drop runs on its own connection, then that connection's pool is
				// cleared through ClearPool. The finally block closes and disposes the connection.
				if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
				{
					System.Data.Common.DbConnection conn = null;
	                try
                    {
                        conn = _dbHelper.CreateConnection(); conn.Open();
                        System.Data.Common.DbCommand dbCmd = conn.CreateCommand();
                        dbCmd.CommandText = sql;
                        dbCmd.ExecuteNonQuery();

                        _dbHelper.ClearPool(conn);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (conn != null && conn.State == System.Data.ConnectionState.Open)
                            conn.Close();
                        if (conn != null)
                        {
                            conn.Dispose(); conn = null;
                        }
                    }
				}
				else
					_dbHelper.ExecuteNonQuery(sql);

				// Failures while removing the MIS_TBCOL row are ignored, because the column has
				// already been dropped.
				try
				{
					sql = string.Format("delete from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'", 
						"MIS_TBCOL", tbName, modcolName);
					_dbHelper.ExecuteNonQuery(sql);
				}
				catch
				{}

				PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", tbName, "删除表字段", modcolName, opmemo);
			}

			// The column leaves the list only after every database step succeeds. Otherwise it
			// stays and the error is shown.
			colDefList.Remove(coldef);
        }
        catch (Exception ex)
        {
			// If the default was dropped but the column was not, the default's name and definition
			// are logged so it can be restored.
			string exstr = ex.Message;
            if (hasDefVal)
            {
				PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", tbName, "删除字段默认值", modcolName, string.Format("{0},{1},{2}", opmemo, defvalName, defvalDef));
                exstr = "无法删除字段：\r\n" + exstr + "\r\n但该字段默认值设置已被删除，详情请查看系统操作日志。";
            }
			NewAssistant.Alert(this, exstr);
        }

        bindcols();
	}

	/// <summary>
	/// Get colDefObj by name.
	/// </summary>
	private coldefobj getcolDefObj(string colName)
	{
		// Matches names case-insensitively and returns the first match, or null when no column
		// matches.
		foreach (coldefobj colobj in colDefList)
			if (colobj.name.ToUpper() == colName.ToUpper())
			{
				return colobj;
			}
		return null;
	}

	/// <summary>
	/// 将值编码为HTML属性中的JavaScript字符串参数。
	/// </summary>
	private static string jsArg(string value)
	{
		return System.Web.HttpUtility.HtmlAttributeEncode(System.Web.HttpUtility.JavaScriptStringEncode(value + "").Replace("%", "\\u0025"));
	}

	/// <summary>
	/// 转义SQL字符串常量中的单引号。
	/// </summary>
	private static string sqlText(string value)
	{
		// Doubles single quotes, so O'Neil becomes O''Neil, and null becomes an empty string.
		return (value + "").Replace("'", "''");
	}

	/// <summary>
	/// Must stay serializable because the list of these objects is stored in ViewState.
	/// </summary>
	[Serializable()]
	private class coldefobj
	{
		internal string name = "";
		internal string cnname = "";
		internal norviNiaDataType type = norviNiaDataType.Unknown;
		internal int size;
		internal int scale;
		internal bool nullable = true;
		internal bool ispk = false;
		internal bool isuk = false;

		/// <summary>
		/// Get the ddl script for one column
		/// </summary>
		internal string getColDefStatement(norviNiaDatabaseType dbType)
		{
			// OID maps to number(19) on Oracle and bigint identity(1, 1) on SQL Server. For
			// example, Numeric PRICE with size 10, scale 2 and nullable becomes "PRICE number(10,
			// 2) null" on Oracle. Any type other than Numeric or String, Unknown included, falls
			// to date/datetime.
			if (name.ToUpper() == "OID")
			{
				if (dbType == norviNiaDatabaseType.Oracle)
					return "OID number(19) not null";
				else
					return "OID bigint identity(1, 1) not null";
			}
			else if (type == norviNiaDataType.Numeric)
				return string.Format("{0} {1}({2}, {3}) {4}", name.ToUpper(), (dbType == norviNiaDatabaseType.Oracle ? "number" : "numeric"), size, scale, (nullable ? "null" : "not null"));
			else if (type == norviNiaDataType.String)
				return string.Format("{0} {1}({2}) {3}", name.ToUpper(), (dbType == norviNiaDatabaseType.Oracle ? "varchar2" : "varchar"), size, (nullable ? "null" : "not null"));
            else
                return string.Format("{0} {1} {2}", name.ToUpper(), (dbType == norviNiaDatabaseType.Oracle ? "date" : "datetime"), (nullable ? "null" : "not null"));
		}
	}

	/// <summary>
	/// 字段列表对象。
	/// </summary>
	private List<coldefobj> colDefList
	{
		// Returns null until the first load stores a list, and every handler depends on ViewState
		// carrying it between postbacks.
		get { if (this.ViewState["colDefList"] == null) return null; return (List<coldefobj>)this.ViewState["colDefList"]; }
		set { this.ViewState["colDefList"] = value; }
	}

	/// <summary>
	/// Get all the unique key columns.
	/// </summary>
	private List<string> getAllUKColumns()
	{
		// Returns an empty list in create mode. Otherwise it collects columns of indexes whose
		// names match LIKE 'UK_%', where '_' matches any single character, without duplicates and
		// in index order.
		List<string> ukcols = new List<string>();
		if (tbName == "")
			return ukcols;

		string sql;
		if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
			sql = string.Format("select index_name as indexName, column_name as columnName from sys.user_ind_columns where table_name = '{0}' and upper(index_name) like 'UK_%' order by index_name, column_position", 
				sqlText(tbName));
		else
			sql = string.Format(@"select a.name as indexName, d.name as columnName from sys.indexes a, sys.index_columns b, sys.tables c, sys.columns d 
where a.object_id = b.object_id and a.index_id = b.index_id and b.object_id = c.object_id and c.object_id = d.object_id and b.column_id = d.column_id and c.name = '{0}' and upper(a.name) like 'UK_%' 
order by b.index_id, b.index_column_id", sqlText(tbName));

		DataTable uktable = _dbHelper.ExecuteDataTable(sql);
		foreach (DataRow row in uktable.Rows)
		{
			string colname = row["columnName"].ToString().ToUpper();
			if (!ukcols.Contains(colname))
				ukcols.Add(colname);
		}
		return ukcols;
	}
	#endregion
}
