/*
 * Describes the columns of scheme tables, checks and converts user input for them, and wraps data
 * rows and reference-filter settings. XBizColumnSchema reads extra settings from its schema row,
 * such as the display name, the default value, the value rules and several 0/1 flags.
 * getDefValString expands brace tags in a default value. checkInputString checks raw text against
 * the column's type and size, getInputVal turns that text into DBNull, double, DateTime or string,
 * and validatRules compares such converted values across columns using the rule list.
 * XBizDataRowObject gives typed reads of a DataRow, including the built-in system columns, and
 * refColInfo builds readable filter text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Security.Cryptography;
using norviNia.Core;
using norviNia.Core.Database;
using System.Globalization;
using norviNia.Web.Common.SysBizInfo;

namespace norviNia.Web.Common
{
    //用于动态新建方案数据表的数据库列结构类
    [Serializable]
    public class XBizColumnSchema : DatabaseHelper.ColumnSchema
    {
        /// <summary>
        /// Used only by the "{p:...}" tag in getDefValString to run a stored procedure; cfg
        /// supplies the current user's OID, names and department for the other tags.
        /// </summary>
        private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
        private SysBizString cfg = SysBizString.Instance;

        public XBizColumnSchema(DataRow schemaRow)
            : base(schemaRow)
        {
            
        }

        public XBizColumnSchema(DataTable schemaTable, int rowIndex)
            : base(schemaTable, rowIndex)
        {
            
        }

        //字段中文名
        public string CNName
        {
            // A DBNull cell gives an empty string here, which DisplayName treats as "no Chinese
            // name".
            get { return _schemaRow["cnname"].ToString().Trim(); }
        }

        //字段ECF数据格式类型名
        public string DataFormat
        {
            get { return _schemaRow["dataformat"].ToString().Trim(); }
        }

        //字段排序ID
        public int OrderID
        {
            // Expects a number in the row: a DBNull cell becomes an empty string, which
            // Convert.ToInt32 rejects with a FormatException.
            get { return Convert.ToInt32(_schemaRow["orderid"].ToString()); }
        }

        //是否隐藏字段
        public bool HideCol
        {
            // Only the stored value 1 means true; 0, 2 or any other integer reads as false. The
            // same test is used by the other flag properties below.
            get { return Convert.ToInt32(_schemaRow["hidecol"].ToString()) == 1; }
        }

        //字段排列公式
        public string ColExp
        {
            get { return _schemaRow["colexp"].ToString().Trim(); }
        }

        //引用基础数据名
        public string RefTable
        {
            // Upper-cased so that callers can compare it with upper-case reference names.
            get { return _schemaRow["reftable"].ToString().Trim().ToUpper(); }
        }

        //引用基础数据中用于显示的字段名
        public string RefColumn
        {
            get { return _schemaRow["refcolumn"].ToString().Trim(); }
        }

        //是否只允许选择基础数据列表
        public bool SelValOnly
        {
            get { return Convert.ToInt32(_schemaRow["selvalonly"].ToString()) == 1; }
        }

        //是否求和
        public bool SumCol
        {
            get { return Convert.ToInt32(_schemaRow["sumcol"].ToString()) == 1; }
        }
        //是否求平均
        public bool AvgCol
        {
            get { return Convert.ToInt32(_schemaRow["avgcol"].ToString()) == 1; }
        }

        //是否多行文本
        public bool MultiLine
        {
            get { return Convert.ToInt32(_schemaRow["multiline"].ToString()) == 1; }
        }

        //字段默认值
        public string DefVal
        {
            get
            {
                // The three texts are prompt strings shown in input boxes; a default equal to one
                // of them counts as no default. checkInputString and getInputVal clear the same
                // three strings.
                string sRet = _schemaRow["DefVal"].ToString().Trim();
                if (sRet == "<双击选择日期>" || sRet == "<双击选择数据>" || sRet == "<未取到默认值,请联系管理员检查字段设置>")
                {
                    sRet = "";
                }
                return sRet;
            }
        }

        //字段值域
        public List<string> ValRules
        {
            get 
            {
                string val =_schemaRow["ValRules"].ToString().Trim();
                // Strips outer semicolons and collapses "{}" written with one to four inner
                // spaces, so "!={  }" becomes "!={}" and matches the not-empty rule. Example:
                // ";A>{B}; !={  };" becomes "A>{B}; !={}".
                string normalized = val.TrimStart(';').TrimEnd(';').Trim().Replace("{ }", "{}").Replace("{  }", "{}").Replace("{   }", "{}").Replace("{    }", "{}");
                if ( normalized == "")
                {
                    // No rules gives null rather than an empty list, so callers must check for
                    // both.
                    return null;
                }
                val = normalized;
                string[] srules = val.Split(';');

                List<string> rules = new List<string>();
                List<string> toMatch = new List<string>();
                foreach (string s in srules)
                {
                    if (s.Trim() == "")
                    {
                        continue;
                    }
                    //判断去重
                    if (!toMatch.Contains(s.Trim().ToLower()))
                    {
                        rules.Add(s.Trim());
                        toMatch.Add(s.Trim().ToLower());
                    }
                }
                return rules;
            }
        }

        //是否映射到字段编码字段
        public bool IsInDic
        {
            get
            {
                if (_schemaRow["isindic"] == DBNull.Value)
                {
                    return false;
                }
                return Convert.ToInt32(_schemaRow["isindic"].ToString()) == 1;
            }
        }

        //是否允许为空值
        public bool CanBeNull 
        {
            get
            {
                // Checked in order: key column, then the database nullability, then a "!={}" or
                // "<>{}" rule; any one of them makes an empty value invalid.
                if (IsKey)//主键肯定不允许空
                {
                    return false;
                }
                if (!AllowDBNull)//数据库不许为空也不允许
                {
                    return false;
                }

                List<string> rules = ValRules;
                if (rules != null && rules.Count > 0)
                {
                    foreach (string rule in rules)
                    {
                        if (rule == "!={}" || rule == "<>{}")
                        {
                            //设置值域中有不允许为空
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        //界面显示标签
        public string DisplayName
        {
            get
            {
                // Falls back to the column name when the Chinese name is empty.
                if (CNName != "")
                {
                    return CNName;
                }
                //没有中文名
                return Name;
            }
        }

        //是否内置表字段
        public bool IsBuidIn
        {
            get
            {
                // A DBNull cell reads as false here instead of failing the integer conversion.
                if (_schemaRow["isbuidin"] == DBNull.Value)
                {
                    return false;
                }
                return Convert.ToInt32(_schemaRow["isbuidin"].ToString()) == 1;
            }
        }


        //获取字段默认值
        public string getDefValString(string xbizName,long assignOID,long postOID,ADClass2 ad)
        {
            // Returns the default with its tags expanded. Tags are found case-insensitively by
            // searching a lower-cased copy and replacing at the same position in the working
            // string. Each tag type is handled in a fixed order, and every loop searches again
            // from the start after each replacement, so all occurrences are replaced.
            if (DefVal == "")
            {
                return "";
            }
            // A default with no braces at all is returned as written, without any tag handling.
            if (DefVal.IndexOf("{") < 0 && DefVal.IndexOf("}") < 0)
            {
                //不用计算的字符串
                return DefVal;
            }

            try
            {
                // One timestamp is shared by every time tag, so several time tags in one default
                // show the same moment.
                DateTime dt = DateTime.Now;//统一取当前时间
                string resDefVal = DefVal;//结果，当前处理后的结果
                string pTag = "";//当前正在被处理的标签
                string deptname="";
                string deptpath="";

                //系统内置处理机制
                //用替换后的字符串取标签，因为可能有大小写不确定，所以这里用小写判断
                
                //开始
                //当前时间
                pTag = "{currenttime}";//标签
                int p = resDefVal.ToLower().IndexOf(pTag);
                while (p >= 0)
                {
                    resDefVal = repstr(resDefVal, p, pTag.Length, dt.ToString("yyyy-MM-dd HH:mm:ss"));
                    p = resDefVal.ToLower().IndexOf(pTag);
                }
                
                //固定格式的当前时间
                pTag = "{currenttime:";
                // Example: "{currentTime:yyyyMMdd}" at position 0 has the tag length 13 and "}" at
                // 21. fmt is the 8 characters from 13, and 13+8+1 = 22 characters are replaced by
                // the formatted time.
                p = resDefVal.ToLower().IndexOf(pTag);
                while (p >= 0)
                {
                    string fmt = "";//日期格式
                    int q = resDefVal.IndexOf("}", p);
                    // The format must be at least two characters: with "{currenttime:d}" the "}"
                    // sits at p+14, which fails this test and raises the format error.
                    if (q <= p + pTag.Length+1)
                    {
                        throw new Exception("格式设置错误。");
                        
                    }
                    fmt = resDefVal.Substring(p + pTag.Length, q - (p + pTag.Length));
                    resDefVal = repstr(resDefVal, p, pTag.Length + fmt.Length + 1, dt.ToString(fmt));
                    p = resDefVal.ToLower().IndexOf(pTag);
                }

                //当前用户名
                pTag = "{currentusername}";//标签
                p = resDefVal.ToLower().IndexOf(pTag);
                while (p >= 0)
                {
                    resDefVal = repstr(resDefVal, p, pTag.Length, cfg.CurrentUserCNName);
                    p = resDefVal.ToLower().IndexOf(pTag);
                }

                //当前用户与岗位结合
                //当前部门名
                pTag = "{currentdeptname}";//标签
                p = resDefVal.ToLower().IndexOf(pTag);
                while (p >= 0)
                {
                    // The name is looked up once and reused for later occurrences. With a post,
                    // the department text is split on backslashes and its last segment is kept, so
                    // "A\B\C" gives "C".
                    if (deptname == "")
                    {
                        if (postOID > 0)//用户以某岗位身份工作
                        {
                            string s = ad.GetDeptName(ad.GetPostDeptOID(postOID), false);
                            string[] ss = s.Split('\\');
                            deptname = ss[ss.Length - 1];
                        }
                        else
                        {
                            deptname = cfg.CurrentUserDeptName;
                        }
                    }
                    resDefVal = repstr(resDefVal, p, pTag.Length, deptname);
                    p = resDefVal.ToLower().IndexOf(pTag);
                }
                //当前部门路径
                pTag = "{currentdeptpath}";//标签
                p = resDefVal.ToLower().IndexOf(pTag);
                while (p >= 0)
                {
                    if (deptpath == "")
                    {
                        if (postOID > 0)//用户以某岗位身份工作
                        {
                            // With a post, the whole department text from ad is used, while the
                            // name tag above keeps only its last segment.
                            deptpath = ad.GetDeptName(ad.GetPostDeptOID(postOID), false);
                        }
                        else
                        {
                            deptpath = cfg.CurrentUserDeptPathName;
                        }
                    }
                    resDefVal = repstr(resDefVal, p, pTag.Length, deptpath);
                    p = resDefVal.ToLower().IndexOf(pTag);
                }

                //从数据库自定义方案中取值
                pTag = "{p:";//标签
                // "{p:NAME}" runs the stored procedure NAME. It passes the scheme name, this
                // column's name, the current user's OID and assignOID, and reads an output string
                // of up to 1000 characters. postOID is not passed.
                p = resDefVal.ToLower().IndexOf(pTag);
                while (p >= 0)
                {
                    string spname = "";//执行的存储过程名
                    int q = resDefVal.IndexOf("}", p);
                    if (q <= p + pTag.Length + 1)
                    {
                        throw new Exception("格式设置错误。");

                    }
                    spname = resDefVal.Substring(p + pTag.Length, q - (p + pTag.Length));
                    DbParameter paraxn = _dbHelper.CreateParameter("v_xbizName", norviNiaDataType.String, xbizName);
                    DbParameter paracn = _dbHelper.CreateParameter("v_xbizColName", norviNiaDataType.String, Name);
                    DbParameter paraun = _dbHelper.CreateParameter("v_userOID", norviNiaDataType.BigInt, cfg.CurrentUserOID);
                    DbParameter parapn = _dbHelper.CreateParameter("v_assignOID", norviNiaDataType.BigInt, assignOID);
                    DbParameter paraval = _dbHelper.CreateParameter("v_outVal", norviNiaDataType.String, null, ParameterDirection.Output, 1000);
                    _dbHelper.ExecuteSPNonQuery(spname, new DbParameter[] { paraxn, paracn, paraun, parapn, paraval }, true);
                    object valObj = _dbHelper.GetParameterValue(paraval);
                    string val = "";
                    // A null output value puts an empty string in place of the tag.
                    if (valObj != null)
                    {
                        val = valObj.ToString();
                    }
                    resDefVal = repstr(resDefVal, p, pTag.Length + spname.Length + 1, val);
                    p = resDefVal.ToLower().IndexOf(pTag);
                }
                //结束
                //判断剩余没处理的
                if (resDefVal.IndexOf("{") >= 0 || resDefVal.IndexOf("}") >= 0)
                {
                    throw new Exception("格式设置错误。");
                }

                return resDefVal;
            }
            catch(Exception e)
            {
                // Every failure, including a database error from a "{p:...}" procedure, is
                // rethrown as a new exception whose message names the column and repeats the inner
                // message.
                throw new Exception(string.Format("获取字段 {0}({1}) 默认值异常：{2} 请联系管理员检查字段默认值设置。", CNName, Name, e.Message));
            }
        }

        //字符串替换，把s中从start开始的长度为len的子字符串替换为rep
        private string repstr(string s, int start, int len, string rep)
        {
            // A span as long as the whole string returns rep alone. Callers only pass spans that
            // begin at start inside s, so in that case start is 0.
            if (len >= s.Length)
            {
                return rep;
            }
            // Example: s = "ab{x}cd", start 2, len 3, rep "Z" gives head "ab" and tail "cd", so
            // the result is "abZcd".
            string head = "";
            if (start > 0)
            {
                head = s.Substring(0, start);
            }
            string tail = "";
            if (start + len < s.Length)
            {
                tail = s.Substring(start + len);
            }
            return head + rep + tail;
        }


        //判断输入字符串是否有效
        //成功返回null,失败返回错误标识
        //输入空值合法性也要判断
        public string checkInputString(string val,string notAllowedChars)
        {
            // Appending "" turns a null argument into an empty string before trimming. The method
            // returns null when the value is valid, or a message to show the user.
            val = val + "";
            val = val.Trim();

            //显示串处理
            if (val == "<双击选择日期>" || val == "<双击选择数据>" || val == "<未取到默认值,请联系管理员检查字段设置>")
            {
                val = "";
            }

            if (val == "")
            {
                // An empty value is valid only when CanBeNull allows it.
                if (!CanBeNull)
                {
                    return "值不能为空。";
                }
                return null;
            }

            // Example with Size 5 and Scale 2: "123.456" parses and gives numText "123.456",
            // integLen 123 and decLen 3. The integer limit is 999, so the range passes, but 3
            // decimals exceed 2 and the method returns the "at most 2 decimals" message.
            if (this.PresumedECODataType == norviNiaDataType.Numeric)//浮点型
            {
                float number;
                if (!float.TryParse(val, out number))
                {
                    return "输入无效。";
                }
                
                // The parsed float is converted to decimal and formatted back to a string, so the
                // digit counts follow float rounding, not the raw input.
                if (number >= (float)decimal.MaxValue || number <= (float)decimal.MinValue)
                {
                    return "值超出范围。";
                }
                string numText = ((decimal)number).ToString(CultureInfo.InvariantCulture);
                string[] ss;
                // Despite its name, integLen holds the value of the integer part, such as -12 for
                // "-12.5", and the range test compares that value with a run of nines.
                double integLen = 0;
                int decLen = 0;
                if (numText.IndexOf(".") > 0)
                {
                    ss = numText.Split('.');
                    integLen = double.Parse(ss[0], CultureInfo.InvariantCulture);
                    decLen = ss[1].Length;
                }
                else
                {
                    // With no decimal point decLen stays 0, so whole numbers always pass the
                    // decimal checks.
                    integLen = double.Parse(numText, CultureInfo.InvariantCulture);
                }
                // This builds a run of Size-Scale nines. It assumes Size-Scale is at least 1, and
                // a long run is held approximately as a double.
                double maxInt = double.Parse("9".PadLeft(this.Size - this.Scale, '9'), CultureInfo.InvariantCulture);
                if (integLen > maxInt || integLen < -maxInt)
                {
                    return "值超出范围。";
                }
                // A Scale of 0 means the column takes whole numbers only.
                if (Scale>0)
                {
                    if (decLen > Scale)
                    {
                        return string.Format("最多输入{0}位小数。",Scale);
                    }
                }
                else if (decLen > 0)
                {
                    return "请输入整数。";
                }

                return null;
            }
            else if (this.PresumedECODataType == norviNiaDataType.DateTime)//日期型
            {
                string dateText = val;
                // Text with no colon is read as a date alone and given midnight as its time, so
                // DateTime.TryParse sees a full date and time. getInputVal applies the same rule.
                if (dateText.IndexOf(":") < 0)
                {
                    //默认不输时间部分
                    dateText += " 00:00:00";
                }
                DateTime parsed;
                if (!DateTime.TryParse(dateText, out parsed))
                {
                    return "输入无效。";
                }

                return null;
            }
            else //其他
            {
                // The check fails if any single character of notAllowedChars appears in the value.
                if (!string.IsNullOrEmpty(notAllowedChars) &&  val.IndexOfAny(notAllowedChars.ToCharArray()) >= 0)
                {
                    return "含有无效字符。";
                }

                //检查长度
                if (System.Text.Encoding.Default.GetByteCount(val) > this.Size)
                {
                    return "内容过长。";
                }

                return null;
            }
        }

        //判断是否符合值域设置
        public string validatRules(Dictionary<string,object> colVals, List<XBizColumnSchema> colSchemas)
        {
            // Returns null when every rule passes or none apply, otherwise a message. Column names
            // in rules are upper-cased, so colVals keys must be upper-case, except that an empty
            // left side uses this.Name as it stands. A lone not-empty rule is left to CanBeNull.
            List<string> rules = ValRules;
            if (rules == null || rules.Count == 0 || (rules.Count == 1 && (rules[0] == "!={}" || rules[0] == "<>{}"))
                || colSchemas == null || colSchemas.Count == 0)
            {
                return null;
            }

            foreach (string rule in rules)
            {
                if (rule == "!={}" || rule == "<>{}")
                {
                    continue;//跳过不允许为空的设置
                }

                // A rule with no known operator, or with nothing to the right of it, gives null
                // and is skipped.
                string[] sp = splitrule(rule);
                if (sp == null)
                {
                    continue;
                }

                //分别处理左表达式、右表达式
                //规则中，“{字段名}”表示该字段值，“输入值”表示当前输入值
                object lval = null;
                string lname = null;//字段名
                string ldn=null;//显示名
                norviNiaDataType ltype = norviNiaDataType.Unknown;

                // An empty left side means the value of this column. A "{NAME}" left side means
                // another column; any other left text is skipped.
                if (sp[0] == "")
                {
                    lname = this.Name;
                }
                else if (sp[0].StartsWith("{") && sp[0].EndsWith("}") && sp[0].Length > 2)
                {
                    lname = sp[0].Substring(1, sp[0].Length - 2).Trim().ToUpper();
                }
                
                if (lname == null || lname == "")
                {
                    continue;
                }
                // Missing or empty left values skip the rule, so an empty input never fails a
                // comparison rule.
                if (!colVals.ContainsKey(lname))
                {
                    continue;
                }
                lval = colVals[lname];
                if (lval == null || lval == DBNull.Value || lval.ToString().Trim() == "")
                {
                    continue;
                }
                ldn = getcoldisplayname(lname, colSchemas);
                ltype = getcoltype(lname, colSchemas);

                // The left column must appear in colSchemas and have a numeric, date or string
                // type, or the rule is ignored.
                if (ldn == null)
                {
                    continue;
                }
                if (ltype != norviNiaDataType.Numeric && ltype != norviNiaDataType.DateTime && ltype != norviNiaDataType.String)
                {
                    continue;//不支持值比较
                }
                // When comparing this column, its name is left out of the message: a rule ">=100"
                // with input 50 gives "输入无效,要求:>=100".
                if (lname == this.Name)
                {
                    ldn = "";
                }

                object rval = null;
                string rtyp = null;//右值显示文本
                norviNiaDataType rtype = norviNiaDataType.Unknown;
                // A right side in braces names another column and goes through the same skips as
                // the left side. Its display name is used in the message.
                if (sp[2].StartsWith("{") && sp[2].EndsWith("}") && sp[2].Length > 2)
                {
                    string s = sp[2].Substring(1, sp[2].Length - 2).Trim().ToUpper();
                    if (s == "" || !colVals.ContainsKey(s))
                    {
                        continue;
                    }
                    rval = colVals[s];
                    if (rval == null || rval == DBNull.Value || rval.ToString().Trim() == "")
                    {
                        continue;
                    }

                    string rdn = getcoldisplayname(s, colSchemas);
                    rtype = getcoltype(s, colSchemas);
                    if (rdn == null)
                    {
                        continue;
                    }
                    if (rtype != norviNiaDataType.Numeric && rtype != norviNiaDataType.DateTime && rtype != norviNiaDataType.String)
                    {
                        continue;//不支持值比较
                    }
                    rtyp = rdn;
                }
                else //右边为值
                {
                    // A literal right side is parsed with the left column's type. A literal that
                    // does not parse returns a settings error message instead of skipping the
                    // rule.
                    rtype = ltype;//以左值类型为右值类型
                    try
                    {
                        if (rtype == norviNiaDataType.Numeric)
                        {
                            // Comparisons in docompare convert numbers to double and cast DateTime
                            // values, so colVals must hold the boxed types that getInputVal produces.
                            rval = double.Parse(sp[2]);
                        }
                        else if (rtype == norviNiaDataType.DateTime)
                        {
                            rval = DateTime.Parse(sp[2]);
                        }
                        else if (rtype == norviNiaDataType.String)
                        {
                            rval = sp[2];
                        }
                    }
                    catch
                    {//数据类型不匹配
                        return "值域设置错误:数据格式错误。请联系管理员检查字段值域设置。";
                    }
                    if (rval == null)
                    {
                        continue;
                    }
                    rtyp = sp[2];
                }

                //比较类型是否匹配
                if (ltype != rtype)
                {
                    return "值域设置错误:不同类型字段不能比较。请联系管理员检查字段值域设置。";
                }

                //按不同类型值比较
                bool cr = docompare(ltype, lval, sp[1], rval);
                if (!cr)
                {
                    return string.Format("输入无效,要求:{0}{1}{2}", ldn, sp[1], rtyp);
                }
            }

            return null;
        }

        //用指定的操作符比较两个值
        private bool docompare(norviNiaDataType type, object lval,string op,object rval)
        {
            // r stays true for an unknown operator or an unsupported type, so such a comparison
            // passes.
            bool r = true;
            switch (op)
            {
                case ">=":
                    if (type == norviNiaDataType.Numeric)
                    {
                        return Convert.ToDouble(lval) >= Convert.ToDouble(rval);
                    }
                    else if (type == norviNiaDataType.DateTime)
                    {
                        return (DateTime)lval >= (DateTime)rval;
                    }
                    else if (type == norviNiaDataType.String)
                    {
                        // Strings compare ignoring case under the current culture, so ordering
                        // follows that culture's sort rules.
                        return String.Compare((string)lval, (string)rval, true, CultureInfo.CurrentCulture) >= 0;
                    }
                    break;
                case "<=":
                    if (type == norviNiaDataType.Numeric)
                    {
                        return Convert.ToDouble(lval) <= Convert.ToDouble(rval);
                    }
                    else if (type == norviNiaDataType.DateTime)
                    {
                        return (DateTime)lval <= (DateTime)rval;
                    }
                    else if (type == norviNiaDataType.String)
                    {
                        return String.Compare((string)lval, (string)rval, true, CultureInfo.CurrentCulture) <= 0;
                    }
                    break;
                case "<>":
                case "!=":
                    if (type == norviNiaDataType.Numeric)
                    {
                        return Convert.ToDouble(lval) != Convert.ToDouble(rval);
                    }
                    else if (type == norviNiaDataType.DateTime)
                    {
                        return (DateTime)lval != (DateTime)rval;
                    }
                    else if (type == norviNiaDataType.String)
                    {
                        return String.Compare((string)lval, (string)rval, true, CultureInfo.CurrentCulture) != 0;
                    }
                    break;
                case ">":
                    if (type == norviNiaDataType.Numeric)
                    {
                        return Convert.ToDouble(lval) > Convert.ToDouble(rval);
                    }
                    else if (type == norviNiaDataType.DateTime)
                    {
                        return (DateTime)lval > (DateTime)rval;
                    }
                    else if (type == norviNiaDataType.String)
                    {
                        return String.Compare((string)lval, (string)rval, true, CultureInfo.CurrentCulture) > 0;
                    }
                    break;
                case "<":
                    if (type == norviNiaDataType.Numeric)
                    {
                        return Convert.ToDouble(lval) < Convert.ToDouble(rval);
                    }
                    else if (type == norviNiaDataType.DateTime)
                    {
                        return (DateTime)lval < (DateTime)rval;
                    }
                    else if (type == norviNiaDataType.String)
                    {
                        return String.Compare((string)lval, (string)rval, true, CultureInfo.CurrentCulture) < 0;
                    }
                    break;
                case "=":
                    if (type == norviNiaDataType.Numeric)
                    {
                        return Convert.ToDouble(lval) == Convert.ToDouble(rval);
                    }
                    else if (type == norviNiaDataType.DateTime)
                    {
                        return (DateTime)lval == (DateTime)rval;
                    }
                    else if (type == norviNiaDataType.String)
                    {
                        return String.Compare((string)lval, (string)rval, true, CultureInfo.CurrentCulture) == 0;
                    }
                    break;
                default:
                    break;
            }

            return r;
        }

        //把规则串中的操作符分离出来
        //返回结果中第二个为操作符，第一、三个元素为左、右操作数
        private string[] splitrule(string rule)
        {
            // Two-character operators are tried before one-character ones, so "{A}>=10" splits
            // into "{A}", ">=", "10" rather than at ">" with a right side of "=10". The operator
            // is taken wherever it first appears in the rule.
            if (rule.IndexOf(">=") >= 0)
            {
                return splitop(rule,">=");
            }
            else if (rule.IndexOf("<=") >= 0)
            {
                return splitop(rule,"<=");
            }
            else if (rule.IndexOf("<>") >= 0)
            {
                return splitop(rule,"<>");
            }
            else if (rule.IndexOf("!=") >= 0)
            {
                return splitop(rule,"!=");
            }
            else if (rule.IndexOf(">") >= 0)
            {
                return splitop(rule,">");
            }
            else if (rule.IndexOf("<") >= 0)
            {
                return splitop(rule,"<");
            }
            else if (rule.IndexOf("=") >= 0)
            {
                return splitop(rule,"=");
            }
            return null;
        }

        //分离串s中按操作op分开为三个部分
        private string[] splitop(string s,string op)
        {
            // Splits at the first occurrence of op and trims both sides. An empty left side is
            // kept as "" (meaning the current column), but an empty right side returns null.
            int p = s.IndexOf(op);
            if (p < 0)
            {
                return null;
            }
            string ls = "";
            if (p > 0)
            {
                ls = s.Substring(0, p).Trim();
            }
            string rs = "";
            if (p + op.Length < s.Length)
            {
                rs = s.Substring(p + op.Length).Trim();
            }
            if (rs == "")
            {
                return null;
            }
            return new string[] { ls, op, rs };
        }

        //取数当表达式指定的字段的显示名，如果没找到返回null
        private string getcoldisplayname(string colName, List<XBizColumnSchema> colSchemas)
        {
            // Matches schema names against the upper-cased name, so only schemas whose Name is
            // upper-case can match. The first match wins, and null means the column is not in the
            // list.
            foreach (XBizColumnSchema cs in colSchemas)
            {
                if (cs.Name == colName.ToUpper())
                {
                    return cs.DisplayName;
                }
            }
            return null;
        }

        //取数当表达式指定的字段的类型
        private norviNiaDataType getcoltype(string colName, List<XBizColumnSchema> colSchemas)
        {
            // Unknown is returned when no schema matches, which makes validatRules skip the rule.
            foreach (XBizColumnSchema cs in colSchemas)
            {
                if (cs.Name == colName.ToUpper())
                {
                    return cs.PresumedECODataType;
                }
            }
            return norviNiaDataType.Unknown;
        }

        //获取输入字符串的值，供写数据库用
        public object getInputVal(string val)
        {
            // Performs the same clean-up as checkInputString and then converts the text. Empty
            // text becomes DBNull.Value. Numbers become double and dates become DateTime, with the
            // same midnight rule for text without a colon. Parse exceptions are not caught, so the
            // text should pass checkInputString first.
            val = val + "";
            val = val.Trim();

            //显示串处理
            if (val == "<双击选择日期>" || val == "<双击选择数据>" || val == "<未取到默认值,请联系管理员检查字段设置>")
            {
                val = "";
            }

            if (val == "")
            {
                return System.DBNull.Value;
            }

            if (this.PresumedECODataType == norviNiaDataType.Numeric)//浮点型
            {
                return double.Parse(val);
            }
            else if (this.PresumedECODataType == norviNiaDataType.DateTime)//日期型
            {
                string dateText = val;
                if (dateText.IndexOf(":") < 0)
                {
                    //默认不输时间部分
                    dateText += " 00:00:00";
                }
                return DateTime.Parse(dateText);
            }
            else
            {
                return val;
            }
        }

        //获取列等于值的表达式
        public string getColEQExp(object val)
        {
            // Null, DBNull and empty values give "NAME is null". Strings are quoted with any
            // single quote doubled, so it's becomes 'it''s'. Other values are inserted in their
            // string form.
            if (val == null || val == DBNull.Value || val.ToString() == "")
            {
                return string.Format("{0} is null", Name);
            }
            else if (val is System.DateTime)
            {
                // Dates are written through the PublicAssistant helper, not a quoted literal.
                return string.Format("{0} = {1}", Name, PublicAssistant.GetStringToDateTimeExp((System.DateTime)val));
            }
            else if (val is System.String)
            {
                return string.Format("{0} = '{1}'", Name, ((string)val).Replace("'","''"));
            }
            else
            {
                return string.Format("{0} = {1}", Name, val); 
            }
        }

        //获取列等于值的表达式，数据为输入值字符串
        public string getColEQExpByStrVal(string val)
        {
            // Converts with getInputVal first, so the text must already be valid for the column's
            // type.
            return getColEQExp(getInputVal(val));
        }

        //获取列等于数据值的描述字符串
        public string getColEQExpDesc(object val)
        {
            if (val == null || val == DBNull.Value || val.ToString() == "")
            {
                return string.Format("{0}=(空)", DisplayName);
            }
            else if (val is System.DateTime)
            {
                // A time of exactly midnight is shortened to its first 10 characters, the
                // yyyy-MM-dd part.
                string dateText = ((System.DateTime)val).ToString("yyyy-MM-dd HH:mm:ss");
                if (dateText.EndsWith(" 00:00:00"))
                {
                    dateText = dateText.Substring(0,10);
                }
                return string.Format("{0}={1}", DisplayName, dateText);
            }
            else
            {
                return string.Format("{0}={1}", DisplayName, val);
            }
        }
        
    }

    /// <summary>
    /// Gives typed reads from one DataRow. Each getter uses the DataRow indexer, so an unknown
    /// column name throws. getDateTime and the numeric getters expect non-null cells.
    /// </summary>
    [Serializable]
    public class XBizDataRowObject
    {
        private DataRow _dataRow;

        public XBizDataRowObject(DataRow row)
        {
            _dataRow = row;
        }

        //取值
        public object getVal(string colName)
        {
            return _dataRow[colName];
        }

        public bool isNull(string colName)
        {
            return _dataRow[colName] == DBNull.Value;
        }

        public string getString(string colName)
        {
            return _dataRow[colName].ToString();
        }

        public int getInt32(string colName)
        {
            return Convert.ToInt32(_dataRow[colName]);
        }

        public long getInt64(string colName)
        {
            return Convert.ToInt64(_dataRow[colName]);
        }

        public float getSingle(string colName)
        {
            return Convert.ToSingle(_dataRow[colName]);
        }

        public DateTime getDateTime(string colName)
        {
            return (DateTime)_dataRow[colName];
        }

        //值类型转为显示用字符串
        //用于分页表格、查看/打印界面取值显示
        public string valToString(string colName, norviNiaDataType type)
        {
            // A null cell shows as an empty string, and dates use the fixed yyyy-MM-dd HH:mm:ss
            // form. Other values use their default ToString.
            if (isNull(colName))
            {
                return "";
            }
            else if (type == norviNiaDataType.DateTime)
            {
                return getDateTime(colName).ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                return _dataRow[colName].ToString();
            }
        }

        #region 系统内置字段

        /// <summary>
        /// The built-in columns are read by fixed lower-case names, and every one of these
        /// properties except consignerOID expects a non-null cell.
        /// </summary>
        public long creatorOID
        {
            get { return getInt64("creatoroid"); }
        }

        public long creatorAssignOID
        {
            get { return getInt64("creatorassignoid"); }
        }

        public DateTime createTime
        {
            get { return getDateTime("createtime"); }
        }

        public long lastUpdateUserOID
        {
            get { return getInt64("lastupduseroid"); }
        }

        public long lastUpdateAssignOID
        {
            get { return getInt64("lastupdassignoid"); }
        }

        public DateTime lastUpdateTime
        {
            get { return getDateTime("lastupdtime"); }
        }

        public long consignerOID
        {
            get
            {
                // Of the built-in fields, only consignerOID maps a null cell to 0 instead of
                // failing the conversion.
                if (!isNull("consigneroid"))
                {
                    return getInt64("consigneroid");
                }
                return 0;
            }
        }
        public long procOID
        {
            get
            {
                return getInt64("procoid");
            }
        }

        public long postDeptOID
        {
            get
            {
                return getInt64("postdeptoid");
            }
        }

        public Int32 state
        {
            get
            {
                return getInt32("state");
            }
        }

        #endregion 系统内置字段
    }


    /// <summary>
    /// Holds how a reference column's choice list is filtered: the filter type, the linked column,
    /// a fixed value, and whether child items are included.
    /// </summary>
    [Serializable]
    public class refColInfo
    {
        //过滤类型
        public refColFilterType filterType = refColFilterType.None;
       
        //关联列
        public string refcol = "";
        
        //固定值。过滤类型为SomeValue时，为输入的固定值。如果参照数据类型为“数据字典”，应输入数据字典名称。
        public string filterValue = "";
        
        //是否递归过滤。只用于参照数据类型为数据字典或公司机构树的情况
        public bool recursively = false;

        //返回参照过滤描述
        public string getFilterDesc(string refName,string colCNName)
        {
            // The result starts with a comma so it can be appended to another description, and it
            // is empty when no filter applies. Example: "CON_DICITEMS" with SomeValue, filterValue
            // "X" and recursively gives ",父数据项='X'(含子项)".
            string desc="";
            // refName is compared with upper-case names, so a lower-case reference name falls
            // through to the general branch.
            if (refName == "CON_DICITEMS")//数据项
            {
                if (filterType == refColFilterType.SomeValue)
                {
                    if (this.filterValue == "")
                    {
                        desc = ",父数据项为空";
                    }
                    else
                    {
                        desc = string.Format(",父数据项='{0}'", this.filterValue);
                    }
                }
                else if (filterType == refColFilterType.OtherCol)
                {
                    desc = string.Format(",父数据项与字段【{0}】关联", colCNName);
                }
                
                if (recursively)
                {
                    desc += "(含子项)";
                }
            }
            else if (refName == "SYSTEM")//组织机构
            {
                if (filterType == refColFilterType.SomeValue)
                {
                    if (this.filterValue == "")
                    {
                        desc = ",从所有机构选取";
                    }
                    else
                    {
                        desc = string.Format(",从'{0}'选取", this.filterValue);
                    }
                }
                else if (filterType == refColFilterType.OtherCol)
                {
                    desc = string.Format(",组织机构与字段【{0}】关联", colCNName);
                }

                if (recursively)
                {
                    desc += "(含子机构)";
                }
            }
            else if (refName != "" && refName != "SPECIFIEDITEMS" && filterType == refColFilterType.SomeValue)
            {
                desc = string.Format(",关联条件:{0}", this.filterValue);
            }

            return desc;
        }
    }

    //ECF字段值类型
    public enum BizColumnValueType
    {
        Undefined=0,
        //当前登录用户标识
        UserID=1,
        UserOID=2,
        UserName=5,
        //当前部门OID
        DeptOID=10,
        //L2部门OID
        DeptOIDL2=11,
        DeptName=15,
        DeptNameL2=16
    };

    //在线附件文件类型,过滤用
    public enum AttachedFileType
    {
        /// <summary>
        /// Aliases share numeric values with the main names, so parsing either spelling gives the
        /// same value, while converting a value back to text may give any of its aliases.
        /// </summary>
        Unknown = 0,
        Word = 2,
        Excel = 4,
        Visio = 6,
        PowerPoint = 8,
        Project = 10,
        PlainText = 22,
        Html = 24,
        Mhtml = 26,
        Image = 32,
        Flash = 40,
        PDF = 42,
        Zip=45,
        Audio=50,
        Video=55,
        Custom=90,
        // the name subproc uses for the documents that archiving cleans (attachtype 2 of FRM_ARCHIVESCONTENT)
        SPEC = Word,
        // the names the attachment pages use
        doc = Word, WordFile = Word, xls = Excel, ExcelFile = Excel, ppt = PowerPoint, mpp = Project, jpg = Image
    };

}
