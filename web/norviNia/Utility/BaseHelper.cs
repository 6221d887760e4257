  /*
   * Schema helpers for configurable business tables. XBizColumnSchema reads per-column settings
   * from the schema row held by its base class: labels, formats, flags stored as integers where 1
   * means true, default values and validation rules. Its derived properties CanBeNull and
   * DisplayName combine them. refColInfo describes how a column that references another table is
   * filtered, and getFilterDesc turns that into a short Chinese description suffix.
   */
  using System;
  using System.Collections.Generic;
  using System.Web;
  using System.Management;
  using System.Data;
  using norviNia.Core.Database;

  namespace norviNia.Utility
  {

      [Serializable]
      public class XBizColumnSchema : norviNia.Core.Database.DatabaseHelper.ColumnSchema
      {
          public XBizColumnSchema(DataRow schemaRow)
              : base(schemaRow)
          {
          }
          public XBizColumnSchema(DataTable schemaTable, int rowIndex)
              : base(schemaTable, rowIndex)
          {
          }
          public string CNName
          {
              get { return _schemaRow["cnname"].ToString().Trim(); }
          }
          public string DataFormat
          {
              get { return _schemaRow["dataformat"].ToString().Trim(); }
          }
          public int OrderID
          {
              // The integer and flag columns are parsed from text, so an empty or DBNull cell
              // throws; only IsInDic and IsBuidIn check for DBNull first.
              get { return Convert.ToInt32(_schemaRow["orderid"].ToString()); }
          }
          public bool HideCol
          {
              get { return Convert.ToInt32(_schemaRow["hidecol"].ToString()) == 1; }
          }
          public string ColExp
          {
              get { return _schemaRow["colexp"].ToString().Trim(); }
          }
          public string RefTable
          {
              // Upper-cased, matching the upper-case names compared in refColInfo.getFilterDesc.
              get { return _schemaRow["reftable"].ToString().Trim().ToUpper(); }
          }
          public string RefColumn
          {
              get { return _schemaRow["refcolumn"].ToString().Trim(); }
          }
          public bool SelValOnly
          {
              get { return Convert.ToInt32(_schemaRow["selvalonly"].ToString()) == 1; }
          }
          public bool SumCol
          {
              get { return Convert.ToInt32(_schemaRow["sumcol"].ToString()) == 1; }
          }
          public bool AvgCol
          {
              get { return Convert.ToInt32(_schemaRow["avgcol"].ToString()) == 1; }
          }
          public bool MultiLine
          {
              get { return Convert.ToInt32(_schemaRow["multiline"].ToString()) == 1; }
          }
          public string DefVal
          {
              get
              {
                  string curdef = _schemaRow["DefVal"].ToString().Trim();

                  // These placeholder prompts mean no real default is set, so they read as "".
                  if (curdef == "<双击选择日期>" || curdef == "<双击选择数据>" || curdef == "<未取到默认值,请联系管理员检查字段设置>")
                      curdef = "";

                  return curdef;
              }
          }

          public List<string> ValRules
          {
              get
              {
                  string curval = _schemaRow["ValRules"].ToString().Trim();
                  // Outer semicolons are removed, and "{ }" written with one to four spaces
                  // becomes "{}" so later equality tests see one form.
                  curval = curval.TrimStart(';').TrimEnd(';').Trim().Replace("{ }", "{}").Replace("{  }", "{}").Replace("{   }", "{}").Replace("{    }", "{}");

                  if (curval == "")
                      return null;

                  string[] rules = curval.Split(';');

                  List<string> rulelist = new List<string>();
                  List<string> havelowerrules = new List<string>();

                  foreach (string curr in rules)
                  {
                      // Empty parts are skipped, and duplicates are compared case-insensitively
                      // while the first spelling is kept. Example: ";Len<10;len<10;!={ };" gives
                      // ["Len<10", "!={}"]. An empty rule string gives null rather than an empty
                      // list.
                      if (curr.Trim() == "" || havelowerrules.Contains(curr.Trim().ToLower()))
                          continue;

                      rulelist.Add(curr.Trim());
                      havelowerrules.Add(curr.Trim().ToLower());
                  }
                  return rulelist;
              }
          }

          public bool IsInDic
          {
              get
              {
                  if (_schemaRow["isindic"] == DBNull.Value)
                      return false;

                  return Convert.ToInt32(_schemaRow["isindic"].ToString()) == 1;
              }
          }

          public bool CanBeNull
          {
              get
              {
                  // Keys and columns the database marks non-nullable can never be empty. Otherwise
                  // a rule reading exactly "!={}" or "<>{}" after normalization also forbids empty
                  // values.
                  if (IsKey || !AllowDBNull)
                      return false;

                  List<string> valrules = ValRules;
                  if (valrules != null && valrules.Count > 0)
                  {
                      foreach (string curValRule in valrules)
                      {
                          if (curValRule == "!={}" || curValRule == "<>{}")
                              return false;

                      }
                  }

                  return true;
              }
          }

          public string DisplayName
          {
              get
              {
                  // Falls back to the base schema's Name when no Chinese name is configured.
                  if (!string.IsNullOrEmpty(CNName))
                      return CNName;
                  return Name;
              }
          }

          public bool IsBuidIn
          {
              get
              {
                  if (_schemaRow["isbuidin"] == DBNull.Value)
                      return false;

                  return Convert.ToInt32(_schemaRow["isbuidin"].ToString()) == 1;
              }
          }
      }


      [Serializable]
      public class refColInfo
      {
          /// <summary>
          /// filterType decides whether the filter is a fixed value (filterValue) or follows
          /// another column. recursively widens the match to child items or child organizations.
          /// </summary>
          public refColFilterType filterType;
          public string refcol = "";
          public string filterValue = "";
          public bool recursively;

          public string getFilterDesc(string refName, string colCNName)
          {
              string refColFilterDesc = "";
              // Names are compared case-sensitively. Each text starts with a comma so it can be
              // appended to an existing description. Example: "SYSTEM" with SomeValue, an empty
              // filterValue and recursively true gives ",从所有机构选取(含子机构)".
              if (refName == "CON_DICITEMS")
              {
                  if (this.filterType == refColFilterType.SomeValue)
                  {
                      if (this.filterValue == "")
                          refColFilterDesc = ",父数据项为空";
                      else
                          refColFilterDesc = string.Format(",父数据项='{0}'", this.filterValue);
                  }
                  else if (this.filterType == refColFilterType.OtherCol)
                  {
                      refColFilterDesc = string.Format(",父数据项与字段【{0}】关联", colCNName);
                  }

                  if (this.recursively)
                      refColFilterDesc += "(含子项)";
              }
              else if (refName == "SYSTEM")
              {
                  if (this.filterType == refColFilterType.SomeValue)
                  {
                      if (this.filterValue == "")
                          refColFilterDesc = ",从所有机构选取";
                      else
                          refColFilterDesc = string.Format(",从'{0}'选取", this.filterValue);
                  }
                  else if (this.filterType == refColFilterType.OtherCol)
                  {
                      refColFilterDesc = string.Format(",组织机构与字段【{0}】关联", colCNName);
                  }

                  if (this.recursively)
                      refColFilterDesc += "(含子机构)";
              }
              else if (refName != "" && refName != "SPECIFIEDITEMS" && this.filterType == refColFilterType.SomeValue)
              {
                  refColFilterDesc = string.Format(",关联条件:{0}", this.filterValue);
              }

              return refColFilterDesc;
          }
      }

      /// <summary>
      /// The numeric values are fixed explicitly, so they stay stable where the type is stored as
      /// an integer.
      /// </summary>
      public enum refColFilterType : int
      {
          None = 0,
          OtherCol = 1,
          SomeValue = 2
      }

  }
