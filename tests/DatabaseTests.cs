using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using norviNia.Core.Database;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// DatabaseHelper against the database that db/create.sh builds (127.0.0.1:5432, ecos/ecos).
    /// </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// The database that db/create.sh builds.
        /// </summary>
        private const string ConnStr = "Host=127.0.0.1;Port=5432;Database=ecos;Username=ecos;Password=ecos";
        private readonly DatabaseHelper db = new DatabaseHelper(ConnStr);

        [Fact]
        public void QueryTakesNamedParametersInBothForms()
        {
            // Placeholders in both the :name and the @name form bind to parameters named without a
            // prefix.
            DataTable dt = db.GetDataTable("select oid, name from eng_user where id = :uid and delflag = @del",
                new DBParameter("uid", "admin"), new DBParameter("del", 0));
            Assert.Single(dt.Rows);
            // DataTable falls back to a case-insensitive column lookup, so "OID" finds the oid
            // column.
            Assert.Equal(10000L, Convert.ToInt64(dt.Rows[0]["OID"]));
        }

        [Fact]
        public void PagedRecordSetReturnsThePageTheClampedPageNumberAndTheTotal()
        {
            DbParameter page = null, total = null;
            // Builds new parameters on each call. page is InputOutput because the procedure writes
            // back the page it actually served, and total is read afterwards.
            Func<int, DataSet> run = p =>
            {
                page = db.CreateParameter("v_pageNumber", norviNiaDataType.Int32, p, ParameterDirection.InputOutput);
                total = db.CreateParameter("v_totalRecordCount", norviNiaDataType.Int32, null, ParameterDirection.Output);
                // The inner query uses SQL Server forms (getdate, convert style 20) on purpose.
                return db.ExecuteSPDataSet("PKG_PUBLIC.GetPagedRecordSet", new DbParameter[] {
                    db.CreateParameter("v_sql", norviNiaDataType.String, "select g as id from generate_series(1, 23) g where getdate() > convert(datetime, '2000-01-01', 20)"),
                    db.CreateParameter("v_colNames", norviNiaDataType.String, "*"),
                    db.CreateParameter("v_orderBy", norviNiaDataType.String, "g desc"),
                    page,
                    db.CreateParameter("v_pageSize", norviNiaDataType.Int32, 10),
                    total,
                    db.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output) }, true);
            };

            // 23 rows ordered g desc: page 1 holds 23 to 14, so page 2 starts at 13.
            DataTable rows = run(2).Tables[0];
            Assert.Equal(10, rows.Rows.Count);
            Assert.Equal(13, Convert.ToInt32(rows.Rows[0]["id"]));
            Assert.Equal(23, Convert.ToInt32(db.GetParameterValue(total)));

            // 23 rows make 3 pages of 10, so page 9 is clamped to 3, which holds the last three
            // rows.
            rows = run(9).Tables[0];
            Assert.Equal(3, Convert.ToInt32(db.GetParameterValue(page)));
            Assert.Equal(3, rows.Rows.Count);
        }

        [Fact]
        public void ObjectIdsAreNewEachTimeAndAboveTheSeedRows()
        {
            // Each call draws a new oid for the given object type.
            Func<long> next = () =>
            {
                DbParameter oid = db.CreateParameter("v_OID", norviNiaDataType.BigInt, null, ParameterDirection.Output);
                db.ExecuteSPNonQuery("PKG_PUBLIC_GETOBJECTID", new DbParameter[] { db.CreateParameter("v_ObjectType", norviNiaDataType.String, "FRM_NOTICE|TITLE"), oid }, true);
                return Convert.ToInt64(db.GetParameterValue(oid));
            };
            long a = next(), b = next();
            // The seed rows lie at or below 10200.
            Assert.True(a > 10200);
            Assert.True(b > a);
        }

        /// <summary>
        /// Each case is SQL Server syntax, and the scalar is compared as a string. Example: len
        /// ignores trailing blanks, giving 2, and charindex gives the 1-based position 3, so the
        /// result is 5.
        /// </summary>
        [Theory]
        [InlineData("select case when getdate() > '2000-01-01' then 'y' end", "y")]
        [InlineData("select isnull(null, 'x') + isnull('a', 'b')", "xa")]
        [InlineData("select len('ab  ') + charindex(',3,', ',1,3,')", "5")]
        [InlineData("select N'中' + 'x' + 3", "中x3")]
        [InlineData("select convert(varchar(7), convert(datetime, '2024-03-05 08:09:10', 20), 20)", "2024-03")]
        [InlineData("select replace(convert(char(10), convert(datetime, '2024-03-05 08:09:10', 20), 5), '-', '.') + ' ' + convert(char(8), convert(datetime, '2024-03-05 08:09:10', 20), 108)", "05.03.24 08:09:10")]
        [InlineData("select convert(numeric(5, 2), round(avg(2.345), 2))", "2.35")]
        [InlineData("select case when convert(datetime, (convert(varchar(10), convert(datetime, '2024-03-05', 20), 20)+' '+'08:30'+':00'), 20) = '2024-03-05 08:30' then 'y' end", "y")]
        [InlineData("select [shortname] from eng_department where oid = 5000", "总部")]
        [InlineData("with t(n) as (select 1 union all select n + 1 from t where n < 4) select sum(n) from t", "10")]
        [InlineData("select namepath from dbo.PKG_CON_COMMON_msfunGetDeptTree(5000, 2, 0) where level = 1", "\\总部")]
        [InlineData("select year(getdate()) - year(getdate()) + month(convert(datetime, '2024-03-05', 20))", "3")]
        [InlineData("select to_char(oid) from eng_user where oid = 10000", "10000")]
        [InlineData("select case when seq_con_exception.nextval > 0 then 'y' end", "y")]
        [InlineData("select name from sys.tables where upper(name) like 'ENG_USER'", "ENG_USER")]
        public void SqlServerFormsRunOnPostgreSQL(string sql, string expected)
        {
            Assert.Equal(expected, db.ExecuteScalarString(sql));
        }

        [Fact]
        public void RuntimeDdlWithIdentityDatetimeAndNvarcharRuns()
        {
            // A table left by a failed run would make the create fail.
            db.ExecuteNonQuery("drop table if exists misbz_dbtest");
            db.ExecuteNonQuery("create table misbz_dbtest (OID bigint identity(1, 1) not null, NAME nvarchar(50) null, D datetime null)");
            // NAME gains not null with default 'x'. The insert gives only D, so the row reads
            // identity 1 plus 'x', which is "1x".
            db.ExecuteNonQuery("alter table misbz_dbtest alter column NAME varchar(80) not null DEFAULT 'x' ");
            db.ExecuteNonQuery("insert into misbz_dbtest (D) values (getdate())");
            Assert.Equal("1x", db.ExecuteScalarString("select oid || name from misbz_dbtest"));
            // Column 2 is D, the datetime column.
            Assert.Equal(norviNiaDataType.DateTime, new DatabaseHelper.ColumnSchema(db.GetSchemaTableWithECODataType("misbz_dbtest", true), 2).PresumedECODataType);
            db.ExecuteNonQuery("drop table misbz_dbtest");
        }

        [Fact]
        public void SchemaTableGivesUpperNamesKeysAndEcoTypes()
        {
            DataTable schema = db.GetSchemaTableWithECODataType("eng_user", true);
            // Schema column names come back in upper case.
            var oid = new DatabaseHelper.ColumnSchema(schema.Select("ColumnName = 'OID'")[0]);
            var name = new DatabaseHelper.ColumnSchema(schema.Select("ColumnName = 'NAME'")[0]);
            Assert.True(oid.IsKey);
            // OID reports Numeric, not BigInt. NAME is String with size 200.
            Assert.Equal(norviNiaDataType.Numeric, oid.PresumedECODataType);
            Assert.Equal(norviNiaDataType.String, name.PresumedECODataType);
            Assert.Equal(200, name.Size);
        }

        [Fact]
        public void RowHelpersCheckUniquenessAndMissingRows()
        {
            // A sequence-drawn oid avoids existing rows. The finally block removes the row
            // whatever the outcome.
            long oid = db.ExecuteScalarInt64("select nextval('seq_objectid')");
            try
            {
                // The last array names the columns that must be unique together. The second insert
                // repeats PARENTOID and NAME under another oid, so it throws.
                db.InsertDataRow("FRM_PUBLICFILECAT", new string[] { "OID", "NAME", "PARENTOID" }, new object[] { oid, "dbtest", 1L }, new string[] { "PARENTOID", "NAME" });
                Assert.ThrowsAny<Exception>(() => db.InsertDataRow("FRM_PUBLICFILECAT", new string[] { "OID", "NAME", "PARENTOID" },
                    new object[] { oid + 1, "dbtest", 1L }, new string[] { "PARENTOID", "NAME" }));
                // No row has OID -1, and Do_Exception turns that into an exception instead of an
                // insert.
                Assert.ThrowsAny<Exception>(() => db.UpdateOrInsertDataRow("FRM_PUBLICFILECAT", new string[] { "OID", "NAME" }, new object[] { -1L, "x" },
                    new string[] { "OID" }, DatabaseHelper.WhatToDoWhenNoDataRowFound.Do_Exception, true));

                var keys = new Dictionary<string, object> { { "OID", oid } };
                // ORDERID is passed as the string "7", and the row reads back as "renamed7".
                db.UpdateTableRow("FRM_PUBLICFILECAT", new Dictionary<string, norviNiaDataType> { { "OID", norviNiaDataType.BigInt } }, keys,
                    new Dictionary<string, object> { { "NAME", "renamed" }, { "ORDERID", "7" } }, true, true);
                Assert.Equal("renamed7", db.ExecuteScalarString(string.Format("select name || orderid from frm_publicfilecat where oid = {0}", oid)));
            }
            finally
            {
                db.ExecuteNonQuery(string.Format("delete from frm_publicfilecat where oid = {0}", oid));
            }
        }
    }
}
