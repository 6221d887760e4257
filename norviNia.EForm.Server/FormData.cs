using System;
using System.Data;
using System.Data.Common;
using norviNia.Core.Database;
using norviNia.EForm.ServerMeta;
using norviNia.Services.Common;

namespace norviNia.EForm.Server
{
	/// <summary>
	/// 表单设计器的服务端：表单定义（ENG_FORMDEFINITION）、业务分类（ENG_BUSINESSCATALOG）、
	/// 业务数据表（ENG_BIZTABLE、ENG_BIZCOLUMN）与日志，由服务宿主以 .NET Remoting 发布
	/// </summary>
	public class FormData : MarshalByRefObject, IFormData
	{
		private readonly DatabaseHelper _db;
		/// <summary>
		/// Only SaveForm3 writes this. It is cleared at the start of each save.
		/// </summary>
		private string _lastError = string.Empty;

		/// <summary>
		/// 数据库取服务宿主的 ECOServices.config，没有时取本程序配置文件的 MDConnection
		/// </summary>
		public FormData() : this(SrvHelper.LoadDatabaseHelperForECOServices() ?? new DatabaseHelper()) { }

		public FormData(DatabaseHelper db)
		{
			_db = db;
		}

		/// <summary>远程对象不因空闲而失效</summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		#region 数据库
		private int Execute(string sql, params object[] args)
		{
			using (DbConnection conn = _db.CreateConnection())
			{
				conn.Open();
				using (DbCommand cmd = conn.CreateCommand())
				{
					cmd.CommandText = sql;
					for (int i = 0; i < args.Length; i++)
					{
						DbParameter p = cmd.CreateParameter();
						p.ParameterName = "p" + i;
						p.Value = args[i] ?? DBNull.Value;
						cmd.Parameters.Add(p);
					}
					return cmd.ExecuteNonQuery();
				}
			}
		}

		private DataTable Query(string sql, params object[] args)
		{
			DataTable dt = _db.ExecuteDataTable(sql, args);
			// A DataTable with an empty name cannot be serialized, so every result is named
			// "Table" before it is returned over Remoting.
			dt.TableName = "Table";
			return dt;
		}

		private static DataSet AsDataSet(DataTable dt)
		{
			// A table that already belongs to a DataSet cannot be added to another one, so its own
			// DataSet is returned.
			if (dt.DataSet != null) return dt.DataSet;
			DataSet ds = new DataSet();
			ds.Tables.Add(dt);
			return ds;
		}

		private long NewOid()
		{
			return Convert.ToInt64(_db.ExecuteScalar("select nextval('seq_objectid')"));
		}

		/// <summary>复制一个表单为新表单，状态与版本号为给出的值，返回新表单的 OID</summary>
		private long CopyForm(long formOid, int state, string version)
		{
			// The OID is taken before the insert, so a copy that inserts nothing still uses up a
			// sequence value.
			long oid = NewOid();
			// formOid binds to @p0 (the source row), the new oid to @p1, state to @p2 and version
			// to @p3. createtime is reset, and releaser columns are not copied.
			int n = Execute("insert into eng_formdefinition (oid, catalogoid, name, code, author, memo, creatoroid, createtime, state, version, definition, dataobject, initializeddata, inputtables, papertype, printderection, topmargin, bottommargin, leftmargin, rightmargin, paperwidth, paperheight) " +
				"select @p1, catalogoid, name, code, author, memo, creatoroid, localtimestamp, @p2, @p3, definition, dataobject, initializeddata, inputtables, papertype, printderection, topmargin, bottommargin, leftmargin, rightmargin, paperwidth, paperheight from eng_formdefinition where oid = @p0",
				formOid, oid, state, version);
			// n is 0 when no row has formOid.
			return n == 0 ? long.MinValue : oid;
		}
		#endregion

		public string LastError { get { return _lastError; } }
		public int GetECODbType() { return (int)_db.DatabaseType; }
		public DateTime GetDate() { return DateTime.Now; }

		#region 业务分类与数据表
		public DataSet GetBusinessTop()
		{
			// Catalogs whose parent is null, 0 or a missing oid are all listed as top level.
			return AsDataSet(Query("select oid, code, name from eng_businesscatalog where parentoid is null or parentoid = 0 or parentoid not in (select oid from eng_businesscatalog) order by orderid, oid"));
		}

		public DataSet GetBussinessChild(long catalogOid)
		{
			return AsDataSet(Query("select oid, code, name from eng_businesscatalog where parentoid = @p0 order by orderid, oid", catalogOid));
		}

		public DataSet GetBussinessForm(long catalogOid)
		{
			return AsDataSet(Query("select oid, name, code, version, state from eng_formdefinition where catalogoid = @p0 order by name, oid", catalogOid));
		}

		public DataTable GetTableData(long catalogOid)
		{
			return Query("select tablename, cnname from eng_biztable where catalogoid = @p0 order by tablename", catalogOid);
		}

		public DataSet GetBizColumn(string catalogOid)
		{
			// A catalogOid that is not numeric throws FormatException, as do the other long.Parse
			// calls in this class.
			return AsDataSet(GetTableData(long.Parse(catalogOid)));
		}

		public void InsertBiztable(string tableName, string cnName, string catalogOid)
		{
			// tableName fills both tablename and name. New tables start with ispublic 0 and
			// defaultvisible 1.
			Execute("insert into eng_biztable (tablename, name, cnname, catalogoid, oid, ispublic, defaultvisible) values (@p0, @p0, @p1, @p2, @p3, 0, 1)", tableName, cnName, long.Parse(catalogOid), NewOid());
		}

		public void DELETEBiztable(string tableName)
		{
			// Columns are deleted before their table, in separate statements. If the second
			// statement fails, the columns are already gone.
			Execute("delete from eng_bizcolumn where tablename = @p0", tableName);
			Execute("delete from eng_biztable where tablename = @p0", tableName);
		}

		/// <summary>列的当前最大值加 1（数字列），没有数据时为 1</summary>
		public string GetIncreaseSelfNumber(string column, string tableName)
		{
			// Only the text after the first dot is kept: "t.code" becomes "code".
			string col = column.Contains(".") ? column.Substring(column.IndexOf('.') + 1) : column;
			object max = _db.ExecuteScalar(string.Format("select max(cast({0} as numeric)) from {1}", col, tableName));
			// An empty table or all-null column gives "1". A maximum of 41 gives "42".
			return (max == null || max == DBNull.Value ? 1 : Convert.ToDecimal(max) + 1).ToString();
		}
		#endregion

		#region 表单定义
		public DataTable GetFormFields(string formOid)
		{
			return Query("select oid, name, definition, dataobject, initializeddata from eng_formdefinition where oid = @p0", long.Parse(formOid));
		}

		public DataTable GetFormDefData(string where)
		{
			return Query("select * from eng_formdefinition where " + where);
		}

		public string PRC_ENG_FORMDEFINITION_INSERT(string[] values)
		{
			long oid = NewOid();
			// values holds [0] name, [1] code, [2] author, [3] creator oid, [4] create time, [5]
			// catalog oid and [6] memo. New forms start in state 0.
			Execute("insert into eng_formdefinition (oid, name, code, author, creatoroid, createtime, catalogoid, memo, state) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 0)",
				oid, values[0], values[1], values[2], long.Parse(values[3]), DateTime.Parse(values[4]), long.Parse(values[5]), values[6]);
			return oid.ToString();
		}

		public void PRC_ENG_FORMDEFINITION_UPDATE(string[] values)
		{
			Execute("update eng_formdefinition set name = @p1, code = @p2, author = @p3, creatoroid = @p4, createtime = @p5, memo = @p6 where oid = @p0",
				long.Parse(values[0]), values[1], values[2], values[3], long.Parse(values[4]), DateTime.Parse(values[5]), values[7]);
		}

		public bool SaveForm3(string formOid, string definition, string[] tableNames, byte[] dataObject)
		{
			try
			{
				_lastError = string.Empty;
				int n = Execute("update eng_formdefinition set definition = @p1, inputtables = @p2, dataobject = @p3 where oid = @p0",
					long.Parse(formOid), definition, string.Join(";", tableNames ?? new string[0]), dataObject);
				if (n == 0) _lastError = "表单 " + formOid + " 不存在。";
				return n > 0;
			}
			catch (Exception ex)
			{
				// Every failure, including a non-numeric formOid, is reported through false and
				// LastError instead of being thrown.
				_lastError = ex.Message;
				return false;
			}
		}

		public void IniFormByOid(string formOid, string initializedData)
		{
			Execute("update eng_formdefinition set initializeddata = @p1 where oid = @p0", long.Parse(formOid), initializedData);
		}

		public void saveCLOB(long formOid, string text, bool isInitializedData)
		{
			// The column name comes from two fixed literals, so only those two columns can be
			// written.
			Execute(string.Format("update eng_formdefinition set {0} = @p1 where oid = @p0", isInitializedData ? "initializeddata" : "definition"), formOid, text);
		}

		public void DelFromFormDef(string formOid)
		{
			Execute("delete from eng_formdefinition where oid = @p0", long.Parse(formOid));
		}

		public long ReleaseForm(long formOid, string name, string version)
		{
			// The copy gets state 1 and the given version.
			return CopyForm(formOid, 1, version);
		}

		public long RevisionForm(string formOid)
		{
			// The copy gets state 2 and no version.
			return CopyForm(long.Parse(formOid), 2, null);
		}

		public void UPDATEFormDef(string userOid, string formOid)
		{
			Execute("update eng_formdefinition set state = 2, releaseroid = @p1 where oid = @p0", long.Parse(formOid), long.Parse(userOid));
		}

		public void UPDATEFormDef1(string name, string version)
		{
			// Updates every row with this name in state 2.
			Execute("update eng_formdefinition set version = @p1 where name = @p0 and state = 2", name, version);
		}

		public void UpdateFormDef(string[] values)
		{
			// The placeholders follow the order of values: [0] version, [1] releaser oid, [2] form
			// oid.
			Execute("update eng_formdefinition set version = @p0, releaseroid = @p1, releasetime = localtimestamp, state = 1 where oid = @p2", values[0], long.Parse(values[1]), long.Parse(values[2]));
		}
		#endregion

		#region 通用
		public DataTable ExecuteDataTable(string sql)
		{
			return Query(sql);
		}

		public int ExecuteNonQuery(string sql)
		{
			return _db.ExecuteNonQuery(sql);
		}

		public void WriteOperatorLog(string module, string tableName, string operation, string content, string memo, long userOid, string ip)
		{
			// module fills both opmodel and oplocation. logtype is always '操作日志'.
			Execute("insert into con_oplogo (useroid, optime, opmodel, oplocation, ip, opcontent, opobject, optype, opdes, logtype) values (@p0, localtimestamp, @p1, @p2, @p3, @p4, @p5, @p6, @p7, '操作日志')",
				userOid, module, module, ip, content, tableName, operation, memo);
		}

		public void WriteException(string module, string exceptionType, string message, long userOid, string ip)
		{
			// The OID comes from seq_con_exception, not seq_objectid. module is stored as pageurl.
			Execute("insert into con_exception (oid, useroid, userip, pageurl, message, extype, extime) values (nextval('seq_con_exception'), @p0, @p1, @p2, @p3, @p4, localtimestamp)",
				userOid, ip, module, message, exceptionType);
		}
		#endregion
	}
}
