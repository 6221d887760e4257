/*
 * Lets a user assemble, for the reference control named by the refCtrl query key, a filter of six
 * rows of bracket, column, operator, value and logic, and turns it into a where-clause string plus
 * a readable caption. OnInit fetches the control's stored condition and saved config list, and
 * InitFilter parses that condition back into the rows. On OK, BaseFrom concatenates the rows and
 * btnOK_Click splits the clause into pieces. It then rebuilds the config pairs, replaces column
 * names and ids with labels and names, caches the results and writes a script returning the data
 * name. refCtrlid, set in OnInit, keys every cache entry.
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
using System.Xml.Linq;
using System.Data.SqlClient;
using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Core.Utility;
using norviNia.Utility;
using System.Text.RegularExpressions;

public partial class Biz_xbizfilter : System.Web.UI.Page
{
    /// <summary>
    /// Id of the reference control from the refCtrl query key. It stays empty when the key is
    /// absent, and it is folded into every cache key and into the filter config path below.
    /// </summary>
    string refCtrlid = "";
    /// <summary>
    /// Stored where text for that control, fetched in OnInit and parsed by InitFilter to preset the
    /// rows.
    /// </summary>
    string condition = "";
    /// <summary>
    /// Pairs of SQL fragment and display text. OnInit loads the saved list when its file exists,
    /// and btnOK_Click replaces it with a fresh list before saving it again.
    /// </summary>
    List<KeyValuePair<string, string>> filterConfigs = null;
    /// <summary>
    /// Public so the page markup can read which control should take focus; the lc query key
    /// overrides the txtVal1 default.
    /// </summary>
    public string lastFocusCtrlID = "txtVal1";
    public string tbName = "";
    /// <summary>
    /// Runs in the Init stage, before posted form data is loaded, so the row values InitFilter sets
    /// here are starting values that a posted form can replace later in the same request. Without
    /// refCtrl in the query string nothing is fetched and the rows keep their markup defaults.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        // Contains here is the LINQ extension over the key array, so the presence of the key is
        // tested before its value is read.
        if (Request.QueryString.AllKeys.Contains<string>("lc"))
        {
            lastFocusCtrlID = Request.QueryString["lc"];
        }
        if (Request.QueryString.AllKeys.Contains<string>("refCtrl"))
        {
            refCtrlid = Context.Request.QueryString["refCtrl"].Trim();
            // Fetched before InitFilter runs, because InitFilter reads this field rather than
            // taking the condition as a parameter.
            condition = MetadataComponents.rcSearchCon.GetFilterCondition(refCtrlid);
            // The saved config is read only when its file exists at the mapped path. Otherwise
            // filterConfigs stays null, and the as cast also gives null if the stored object is of
            // another type.
            if (System.IO.File.Exists(Server.MapPath("~/Cache/Filter/" + refCtrlid + ".filterConfig")))
            {
                filterConfigs = SDC.RDataCacheProvider.GetObject("~/Cache/Filter/" + refCtrlid + ".filterConfig") as List<KeyValuePair<string, string>>;
            }
            InitFilter();
        }
    }

    /// <summary>
    /// Base URL exposed to the markup; it simply returns AppCustomize.WebUrl.
    /// </summary>
    public string SiteUrl
    {
        get
        {
            return AppCustomize.WebUrl;
        }
    }
    #region  事件处理
    protected void ddlCol_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Handles OK: builds the clause from the rows, breaks it into pieces joined by and, and
    /// records one config pair per piece. It then produces a caption in which column names become
    /// labels and stored ids become display names. Any exception raised on the way lands in the
    /// catch block, which shows a message in lbError, and the closing script is then not written.
    /// </summary>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            int ddlid = -1;
            // BaseFrom also caches a tidied caption under refFilterCaptionRE plus refCtrlid as a
            // side effect before returning the raw clause.
            string whereSql = this.BaseFrom(ref ddlid).Trim();
            if (whereSql!="")
            {
                // A single quote is appended to the end, the same step InitFilter applies to the
                // stored condition, so both methods parse text of one shape. The extra quote is
                // dropped wherever a value is read with its quotes replaced away.
                whereSql=whereSql.Insert(whereSql.Length,"'");
            }
            // The literal, case-sensitive pattern ' and ' cuts the clause into pieces at each and
            // joint; conditions joined by or stay inside one piece.
            string[] whereArray = System.Text.RegularExpressions.Regex.Split(whereSql, " and ");
            List<string> searchCondition = new List<string>();
            string keyValue = "";
            bool flag = false;
            string hiddKeyValue = "";
            // A new list replaces whatever OnInit loaded, so the config saved below holds only the
            // pieces of this submission.
            filterConfigs = new List<KeyValuePair<string, string>>();
            foreach (string where in whereArray)
            {
                searchCondition.Add(where);
                // Pieces with an '=' after the first character take this branch; pieces with no
                // '=', or with one at the very start, take the else branch.
                if (where.IndexOf("=") > 0)
                {
                    // The value is everything after the first '=' with quotes removed, so T.name
                    // ='abc'' gives abc. When '=' is the last character the value becomes 无
                    // instead.
                    if (where.Length > where.IndexOf("=") + 1)
                    {
                        keyValue = where.Substring(where.IndexOf("=") + 1, where.Length - where.IndexOf("=") - 1).Replace("'", "");
                    }
                    else
                    {
                        keyValue = "无";
                    }
                    List<string> keyList = new List<string>(Regex.Split(where, " and "));
                    // The field name is the text before the first '=', trimmed.
                    string fieldName = keyList[0].Split('=')[0].Trim();
                    // A leading bracket is cut off: ( T.name becomes ' T.name', whose part after
                    // the dot is name.
                    if (fieldName.IndexOf('(') > -1)
                    {
                        fieldName = fieldName.Substring(fieldName.IndexOf('(') + 1, fieldName.Length - fieldName.IndexOf('(') - 1);
                    }
                    // Split('.')[1] needs a dot in the field name; without one an
                    // IndexOutOfRangeException goes to the catch block. For the five lb_ columns
                    // the value is kept as hiddKeyValue and flag is set, so the caption step later
                    // swaps that id for a name. A later matching piece overwrites an earlier one.
                    if (fieldName.Split('.')[1] == "lb_pk" || fieldName.Split('.')[1] == "lb_refpk" || fieldName.Split('.')[1] == "lb_creator" || fieldName.Split('.')[1] == "lb_modifier" || fieldName.Split('.')[1] == "lb_owner")
                    {
                        hiddKeyValue = keyValue.Replace("=", "").Trim();
                        flag = true;
                    }
                    string filterContent = "";
                    // Matches only when the text after the first '=', trimmed, is exactly 1 or 0,
                    // as with an unquoted number kept bare by SqlNumber. A quoted value falls to
                    // the default and is shown as keyValue.
                    switch (where.Split('=')[1].Trim())
                    {
                        case "1":
                            filterContent += "'是'";
                            break;
                        case "0":
                            filterContent += "'否'";
                            break;
                        default:
                            filterContent += keyValue.ToString().Trim();
                            break;
                    }
                    // The fragment joins the text before and after the first '=' without the sign
                    // itself, so T.a ='x' gives T.a 'x' followed by a space.
                    string sqlWhere = where.Split('=')[0] + "" + where.Split('=')[1] + " " + (keyList.Count == 2 ? ("and (" + keyList[1]) : "");
                    // One pair per piece, in clause order; this list is what gets saved as the
                    // filter config.
                    filterConfigs.Add(new KeyValuePair<string, string>(sqlWhere, filterContent));
                }
                else
                {
                    // Same field-name extraction as above, for pieces with no usable '='.
                    List<string> keyList = new List<string>(Regex.Split(where, " and "));
                    string fieldName = keyList[0].Split('=')[0].Trim();
                    if (fieldName.IndexOf('(') > -1)
                    {
                        fieldName = fieldName.Substring(fieldName.IndexOf('(') + 1, fieldName.Length - fieldName.IndexOf('(') - 1);
                    }
                    string wherefilterContent = "";
                    // Row four's column and operator lists serve as lookup tables. The display
                    // text is built from the option whose value matches the column after the dot
                    // and the option whose value matches the piece's second space-separated token,
                    // each with ')' removed. It stays empty when neither matches.
                    foreach (ListItem li in ddlCol4.Items)
                    {
                        if (li.Value == fieldName.Split('.')[1])
                        {
                            wherefilterContent += li.Text.Replace(")", "");
                        }
                    }
                    foreach (ListItem li in ddlOP4.Items)
                    {
                        if (li.Value == where.Split(new[] { " " }, StringSplitOptions.None)[1])
                        {
                            wherefilterContent += li.Text.Replace(")", "");
                        }
                    }
                    // The fragment is the bare column plus that second token, without the table
                    // prefix.
                    string sqlWhere = fieldName.Split('.')[1] + " " + where.Split(new[] { " " }, StringSplitOptions.None)[1] + " " + (keyList.Count == 2 ? ("and (" + keyList[1]) : "");
                    filterConfigs.Add(new KeyValuePair<string, string>(sqlWhere, wherefilterContent));
                }
            }
            // Surrounding quotes are trimmed off the recorded id before it is looked up.
            hiddKeyValue = hiddKeyValue.Trim('\'');
            string key = "";
            // key is the looked-up item's Name, or empty when no item matches. It replaces the id
            // in the lb_ conditions further down.
            if (BaseMessageManager.GetMessageItemManager().GetMessageItem(hiddKeyValue) != null)
            {
                key = BaseMessageManager.GetMessageItemManager().GetMessageItem(hiddKeyValue).Name;
            }
            else
            {
                key = "";
            }
            SConsole.WriteLine("filterConfigs.Add(new KeyValuePair<string, string>(refCtrlid, condition));");
            string searchTxt = "";
            // Each piece is wrapped in brackets and joined with ' and ', with inner ') and (' and
            // ') or (' joints collapsed. For pieces A and B this gives '(A) and (B) and ', and the
            // cut below drops the last four characters, leaving (A) and (B) with a trailing space.
            foreach (string con in searchCondition)
            {
                searchTxt += "(" + con.Replace(") and (", " and ").Replace(") or (", " or ") + ")" + " and ";
            }
            // A result of four characters or fewer becomes empty, which skips the whole rewrite
            // block.
            searchTxt = searchTxt.Length > 4 ? searchTxt.Substring(0, searchTxt.Length - 4) : "";
            if (searchTxt.Length > 0)
            {
                // Table prefixes of the form data name plus dot are removed, so T.name reads as
                // name when GetFilterDataName returns T.
                searchTxt = searchTxt.Replace(MetadataComponents.rcSearchCon.GetFilterDataName(refCtrlid) + ".", "");
                // With an lb_ id recorded, each bracketed condition on that id is replaced by a
                // label and the looked-up name. The doubled '(x) OR (x)' forms are replaced before
                // the single '(x)' form; in the other order the single replacement would leave two
                // labels joined by OR.
                if (flag)
                {
                    searchTxt = searchTxt.Replace("(lb_pk='" + hiddKeyValue + "') OR (lb_pk='" + hiddKeyValue + "')", "主键='" + key + "'").Replace("(lb_pk='" + hiddKeyValue + "') or (lb_pk='" + hiddKeyValue + "')", "lb_pk='" + key + "'");
                    searchTxt = searchTxt.Replace("(lb_pk='" + hiddKeyValue + "')", "主键='" + key + "'");
                    searchTxt = searchTxt.Replace("(lb_refpk='" + hiddKeyValue + "') OR (lb_refpk='" + hiddKeyValue + "')", "主关键字='" + key + "'").Replace("(lb_refpk='" + hiddKeyValue + "') or (lb_refpk='" + hiddKeyValue + "')", "lb_refpk='" + key + "'");
                    searchTxt = searchTxt.Replace("(lb_refpk='" + hiddKeyValue + "')", "主关键字='" + key + "'");
                    // Runs between the key replacements and the creator ones, so conditions whose
                    // value is an HTML viewItem link are resolved from the link before the
                    // id-based creator, modifier and owner replacements run.
                    searchTxt = RemoveCreatorAndModifier(searchTxt);
                    searchTxt = searchTxt.Replace("(lb_creator='" + hiddKeyValue + "') OR (lb_creator='" + hiddKeyValue + "')", "创建者='" + key + "'").Replace("(lb_creator='" + hiddKeyValue + "') or (lb_creator='" + hiddKeyValue + "')", "lb_creator='" + key + "'");
                    searchTxt = searchTxt.Replace("(lb_creator='" + hiddKeyValue + "')", "创建者='" + key + "'");
                    searchTxt = searchTxt.Replace("(lb_modifier='" + hiddKeyValue + "') OR (lb_modifier='" + hiddKeyValue + "')", "修改者='" + key + "'").Replace("(lb_modifier='" + hiddKeyValue + "') or (lb_modifier='" + hiddKeyValue + "')", "lb_modifier='" + key + "'");
                    searchTxt = searchTxt.Replace("(lb_modifier='" + hiddKeyValue + "')", "修改者='" + key + "'");
                    searchTxt = searchTxt.Replace("(lb_owner='" + hiddKeyValue + "') OR (lb_owner='" + hiddKeyValue + "')", "责任人='" + key + "'").Replace("(lb_owner='" + hiddKeyValue + "') or (lb_owner='" + hiddKeyValue + "')", "lb_owner='" + key + "'");
                    searchTxt = searchTxt.Replace("(lb_owner='" + hiddKeyValue + "')", "责任人='" + key + "'");


                }
                else
                {
                    // Without a recorded id, only the lb_ column names are swapped for their
                    // labels.
                    searchTxt = searchTxt.Replace("lb_pk", "主键").Replace("lb_refpk", "主关键字").Replace("lb_creator", "创建人").Replace("lb_modifier", "修改人").Replace("lb_owner", "责任人");
                }
                // Cached under the bare control id, so this entry holds the caption as it stands
                // before the two loops below rewrite it.
                RContext.HttpContext.Cache.Insert(refCtrlid, searchTxt);
                // Snapshot of the caption, passed as the second argument of every lookup in both
                // loops while searchTxt itself keeps changing.
                string processKeyValue = searchTxt;
                // Runs while at least three single quotes remain. Each pass reads only the text
                // between the first two quotes, looks it up, and the loop stops at the first
                // lookup that does not convert to true.
                while (searchTxt.Contains("'") && (searchTxt.IndexOf("'", searchTxt.IndexOf("'") + 1) != -1) && (searchTxt.IndexOf("'", searchTxt.IndexOf("'", searchTxt.IndexOf("'") + 1) + 1) != -1))
                {
                    // ConvertToBoolean on the lookup result decides whether to continue; the same
                    // lookup is then repeated to read its Name.
                    if (ConvertHelper.ConvertToBoolean(BaseMessageManager.GetMessageItemManager().GetMessageItem(searchTxt.Substring(searchTxt.IndexOf("'") + 1, searchTxt.IndexOf("'", searchTxt.IndexOf("'") + 1) - searchTxt.IndexOf("'") - 1), processKeyValue)))
                    {
                        string motekey = "";
                        if (BaseMessageManager.GetMessageItemManager().GetMessageItem(searchTxt.Substring(searchTxt.IndexOf("'") + 1, searchTxt.IndexOf("'", searchTxt.IndexOf("'") + 1) - searchTxt.IndexOf("'") - 1), processKeyValue) != null)
                        {
                            motekey = BaseMessageManager.GetMessageItemManager().GetMessageItem(searchTxt.Substring(searchTxt.IndexOf("'") + 1, searchTxt.IndexOf("'", searchTxt.IndexOf("'") + 1) - searchTxt.IndexOf("'") - 1), processKeyValue).Name;
                        }
                        else
                        {
                            motekey = "无";
                        }
                        // Puts the name, or 无 when the item is null, between the first two quotes,
                        // then cuts everything between the second and third quotes. With N as the
                        // name, a='X' and b='Y' becomes a='N' and b='Y', then a='N''Y'.
                        searchTxt = searchTxt.Substring(0, searchTxt.IndexOf("'") + 1) + motekey + searchTxt.Substring(searchTxt.IndexOf("'", searchTxt.IndexOf("'") + 1), searchTxt.Length - searchTxt.IndexOf("'", searchTxt.IndexOf("'") + 1));
                        searchTxt = searchTxt.Substring(0, searchTxt.IndexOf("'", searchTxt.IndexOf("'") + 1) + 1) + searchTxt.Substring(searchTxt.IndexOf("'", searchTxt.IndexOf("'", searchTxt.IndexOf("'") + 1) + 1), searchTxt.Length - searchTxt.IndexOf("'", searchTxt.IndexOf("'", searchTxt.IndexOf("'") + 1) + 1));
                    }
                    else
                    {
                        break;
                    }
                }
                // Runs while a '(' comes before the first ')', the bracketed text holds an '=',
                // and non-blank text lies between the first '=' and the first ')'. Each pass looks
                // up the whole text inside the first brackets, and the loop stops at the first
                // lookup that does not convert to true.
                while (searchTxt.Contains("(") && (searchTxt.Contains(")")) && (searchTxt.IndexOf(")") > searchTxt.IndexOf("("))
                    && (searchTxt.Substring(searchTxt.IndexOf("("), searchTxt.IndexOf(")") - searchTxt.IndexOf("(")).Contains("="))
                    && (searchTxt.Substring(searchTxt.IndexOf("=") + 1, searchTxt.IndexOf(")") - searchTxt.IndexOf("=") - 1).Trim().Length >= 1)
                    )
                {
                    // Same lookup-and-replace pattern as the quote loop above, keyed on the text
                    // inside the first brackets.
                    if (ConvertHelper.ConvertToBoolean(BaseMessageManager.GetMessageItemManager().GetMessageItem(searchTxt.Substring(searchTxt.IndexOf("(") + 1, searchTxt.IndexOf(")") - searchTxt.IndexOf("(") - 1), processKeyValue)))
                    {
                        string motekey = "";
                        if (BaseMessageManager.GetMessageItemManager().GetMessageItem(searchTxt.Substring(searchTxt.IndexOf("(") + 1, searchTxt.IndexOf(")") - searchTxt.IndexOf("(") - 1), processKeyValue) != null)
                        {
                            motekey = BaseMessageManager.GetMessageItemManager().GetMessageItem(searchTxt.Substring(searchTxt.IndexOf("(") + 1, searchTxt.IndexOf(")") - searchTxt.IndexOf("(") - 1), processKeyValue).Name;
                        }
                        else
                        {
                            motekey = "无";
                        }
                        // Replaces the text inside the first brackets with the name, then keeps
                        // everything up to the first ')' and resumes at the third ')', dropping
                        // the text between them.
                        searchTxt = searchTxt.Substring(0, searchTxt.IndexOf("(") + 1) + motekey + searchTxt.Substring(searchTxt.IndexOf(")"), searchTxt.Length - searchTxt.IndexOf(")"));
                        searchTxt = searchTxt.Substring(0, searchTxt.IndexOf(")") + 1) + searchTxt.Substring(searchTxt.IndexOf(")", searchTxt.IndexOf(")", searchTxt.IndexOf(")") + 1) + 1), searchTxt.Length - searchTxt.IndexOf(")", searchTxt.IndexOf(")", searchTxt.IndexOf(")") + 1) + 1));
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Prefixes are stripped once more after the rewrites above, just before the caption is
            // cached.
            searchTxt = searchTxt.Replace(MetadataComponents.rcSearchCon.GetFilterDataName(refCtrlid) + ".", "");
            // The caption is cached under refFilterCaption plus the id, and the companion
            // refFilterCaptionCfg entry is reset to an empty string.
            RContext.HttpContext.Cache.Insert("refFilterCaption" + refCtrlid, searchTxt);
            RContext.HttpContext.Cache.Insert("refFilterCaptionCfg" + refCtrlid, "");
            //保存检索条件构造向导的配置
            SDC.RDataCacheProvider.CacheObject("~/Cache/Filter/" + refCtrlid + ".filterConfig", filterConfigs);
            SConsole.WriteLine(searchTxt + "");
            ClearCacheController.ClearCache();
            // Hands the data name back through window.document.returnValue and calls
            // setretclose(null) in the browser. This line is reached only if every step above
            // succeeded.
            this.Response.Write("<script>window.document.returnValue = '" + MetadataComponents.rcSearchCon.GetFilterDataName(refCtrlid) + "';setretclose(null);</script>");


        }
        catch (Exception exx)
        {
            // Errors are matched by their lower-cased message text. For ambiguous or invalid
            // column names, the field is the text between the first and last single quote of the
            // message, e.g. Invalid column name 'abc'. gives abc, and it is shown with the full
            // message. Any other error shows its message alone.
            string title = exx.Message;
            if (title.ToLower().Contains("ambiguous"))
            {
                string errorFieldName = title.Substring(title.IndexOf("'") + 1, title.LastIndexOf("'") - title.IndexOf("'") - 1);
                title = errorFieldName + " 字段在该集合存在多个字义不明的情况，请您用 tableName." + errorFieldName + " 的格式书写脚本。<br>";
                title += "错误详情：<br><br>" + exx.Message + "  <br>";
                this.lbError.Text = title;
            }
            else if (title.ToLower().Contains("invalid column name"))
            {
                string errorFieldName = title.Substring(title.IndexOf("'") + 1, title.LastIndexOf("'") - title.IndexOf("'") - 1);
                title = errorFieldName + " 字段在该集合不存在，请您检查脚本是否准确。<br>";
                title += "错误详情：<br><br>" + exx.Message + "  <br>";
                this.lbError.Text = title;
            }
            else
            {
                this.lbError.Text = exx.Message;
            }
        }
    }

    /// <summary>
    /// Resolves a creator, modifier or owner condition whose value is an HTML viewItem link. The id
    /// is the text between the first marker and the next )&lt;/a&gt;', taken after its last comma
    /// if it has one. The name is the text between the first target="_blank"&gt; and the next
    /// &lt;/a&gt;. Conditions on that id are then replaced as btnOK_Click does with hiddKeyValue.
    /// Text without the marker or closing pattern is returned unchanged, and only the first link is
    /// examined.
    /// </summary>
    protected string RemoveCreatorAndModifier(string searchTxt)
    {
        string hrefhtml = "href=\"javascript:viewItem(";
        if (searchTxt.Contains(hrefhtml))
        {
            string ncreator = searchTxt.Substring(searchTxt.IndexOf(hrefhtml) + hrefhtml.Length);
            if (ncreator.Contains(")</a>'"))
            {
                ncreator = ncreator.Substring(0, ncreator.IndexOf(")</a>'"));
                if (ncreator.LastIndexOf(",") != -1)
                {
                    ncreator = ncreator.Substring(ncreator.LastIndexOf(",") + 1);
                }
                string nname = searchTxt.Substring(searchTxt.IndexOf("target=\"_blank\">") + "target=\"_blank\">".Length);
                if (nname.Contains("</a>"))
                {
                    nname = nname.Substring(0, nname.IndexOf("</a>"));
                    searchTxt = searchTxt.Replace("(lb_creator='" + ncreator + "') OR (lb_creator='" + ncreator + "')", "创建者='" + nname + "'").Replace("(lb_creator='" + ncreator + "') or (lb_creator='" + ncreator + "')", "lb_creator='" + nname + "'");
                    searchTxt = searchTxt.Replace("(lb_creator='" + ncreator + "')", "创建者='" + nname + "'");

                    searchTxt = searchTxt.Replace("(lb_modifier='" + ncreator + "') OR (lb_modifier='" + ncreator + "')", "修改者='" + nname + "'").Replace("(lb_modifier='" + ncreator + "') or (lb_modifier='" + ncreator + "')", "lb_modifier='" + nname + "'");
                    searchTxt = searchTxt.Replace("(lb_modifier='" + ncreator + "')", "修改者='" + nname + "'");

                    searchTxt = searchTxt.Replace("(lb_owner='" + ncreator + "') OR (lb_owner='" + ncreator + "')", "责任人='" + nname + "'").Replace("(lb_owner='" + ncreator + "') or (lb_owner='" + ncreator + "')", "lb_owner='" + nname + "'");
                    searchTxt = searchTxt.Replace("(lb_owner='" + ncreator + "')", "责任人='" + nname + "'");
                }
            }
        }
        return searchTxt;
    }


    /// <summary>
    /// Returns rows one to six to an empty value and the first option of each list. Row six has no
    /// logic list, since BaseFrom ends the clause with row six's closing bracket.
    /// </summary>
    protected void btnClear_Click(object sender, EventArgs e)
    {
        txtVal1.Text = "";
        ddlRB1.SelectedIndex = 0;
        ddlCol1.SelectedIndex = 0;
        ddlLogic1.SelectedIndex = 0;
        ddlLB1.SelectedIndex = 0;
        ddlOP1.SelectedIndex = 0;

        txtVal2.Text = "";
        ddlRB2.SelectedIndex = 0;
        ddlCol2.SelectedIndex = 0;
        ddlLogic2.SelectedIndex = 0;
        ddlLB2.SelectedIndex = 0;
        ddlOP2.SelectedIndex = 0;

        txtVal3.Text = "";
        ddlRB3.SelectedIndex = 0;
        ddlCol3.SelectedIndex = 0;
        ddlLogic3.SelectedIndex = 0;
        ddlLB3.SelectedIndex = 0;
        ddlOP3.SelectedIndex = 0;

        txtVal4.Text = "";
        ddlRB4.SelectedIndex = 0;
        ddlCol4.SelectedIndex = 0;
        ddlLogic4.SelectedIndex = 0;
        ddlLB4.SelectedIndex = 0;
        ddlOP4.SelectedIndex = 0;

        txtVal5.Text = "";
        ddlRB5.SelectedIndex = 0;
        ddlCol5.SelectedIndex = 0;
        ddlLogic5.SelectedIndex = 0;
        ddlLB5.SelectedIndex = 0;
        ddlOP5.SelectedIndex = 0;

        txtVal6.Text = "";
        ddlRB6.SelectedIndex = 0;
        ddlCol6.SelectedIndex = 0;
        ddlLB6.SelectedIndex = 0;
        ddlOP6.SelectedIndex = 0;

    }
    #endregion

    #region 私有方法

    /// <summary>
    /// Reverses BaseFrom for the stored condition. It splits the text on ' and ' and, for each
    /// piece, selects matching options and fills values in the first few rows. Pieces whose field
    /// carries a bracket and a dot fill row one, other pieces with '=' fill row two, and pieces
    /// without '=' fill row one; any or-part fills the next row. Each piece writes over what an
    /// earlier piece set in the same rows, so the last matching piece wins.
    /// </summary>
    void InitFilter()
    {
        if (this.condition.Trim() != "")
        {
            string whereSql = this.condition.Trim();
            if (!(string.IsNullOrEmpty(whereSql.Trim())))
            {
                // Same trailing quote as in btnOK_Click, so pieces read back here have the shape
                // that method parses.
                whereSql=whereSql.Insert(whereSql.Length,"'");
                string[] whereArray = System.Text.RegularExpressions.Regex.Split(whereSql, " and ");
                // Word operators. When the operator token is one of these it is used as the option
                // value to match; otherwise plain '=' is assumed.
                string[] typeArray = { "like", "not like", "in", "not in", "is null", "is not null" };
                foreach (string where in whereArray)
                {
                    if (where.IndexOf("=") > 0)
                    {
                        // The value after the first '=' with quotes removed; it is empty when '='
                        // is the last character.
                        string keyValue = where.Substring(where.IndexOf("=") + 1, where.Length - where.IndexOf("=") - 1).Replace("'", "");
                        List<string> keyList = new List<string>(Regex.Split(where, " and "));
                        string fieldName = keyList[0].Split('=')[0].Trim();
                        // Both a bracket and a dot are needed for the row one path; the bracket is
                        // then cut off the field name.
                        if (fieldName.IndexOf('(') > -1 && fieldName.IndexOf('.') > -1)
                        {
                            fieldName = fieldName.Substring(fieldName.IndexOf('(') + 1, fieldName.Length - fieldName.IndexOf('(') - 1);
                            // Selects the column option whose value equals the part after the dot;
                            // after the row is filled, the loop breaks on that first match.
                            foreach (ListItem li in ddlCol1.Items)
                            {

                                if (li.Value == fieldName.Split('.')[1])
                                {

                                    ddlCol1.SelectedIndex = ddlCol1.Items.IndexOf(li);
                                    // Compared untrimmed here: only a bare 1 or 0 after the '='
                                    // shows as 是 or 否, and anything else shows keyValue.
                                    switch (where.Split('=')[1])
                                    {
                                        case "1":
                                            this.txtVal1.Text = "是";
                                            break;
                                        case "0":
                                            this.txtVal1.Text = "否";
                                            break;
                                        default:
                                            this.txtVal1.Text = keyValue;
                                            break;
                                    }
                                    // The operator selection is set from the trimmed text before
                                    // the first '='.
                                    this.ddlOP1.SelectedValue = where.Split('=')[0].Trim();
                                    this.ddlRB1.SelectedIndex = 0;
                                    // Logic one is set to and only when keyList has two parts and
                                    // the field still holds a bracket; otherwise it is cleared.
                                    this.ddlLogic1.SelectedValue = (keyList.Count == 2 && fieldName.IndexOf('(') > -1) ? "and" : "";
                                    this.ddlLB2.SelectedIndex = 0;
                                    // An or-list in the second part is spread over row two. The
                                    // part is split on the pattern or, and each non-empty segment
                                    // is parsed for column, value and closing bracket.
                                    if (keyList.Count == 2)
                                    {
                                        string[] orkeyList = System.Text.RegularExpressions.Regex.Split(keyList[1], "or");
                                        for (int num = 0; num < orkeyList.Length; num++)
                                        {

                                            if (string.IsNullOrEmpty(orkeyList[num]))
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                // The segment is read after its first dot with
                                                // quotes removed, then split at '='. The column is
                                                // the first space-separated token before it, and the
                                                // value is the first token after it with ')'
                                                // removed; ' T.b='y')' gives column b and value y.
                                                string[] medecollist = orkeyList[num].Split('.');
                                                medecollist[1] = medecollist[1].Replace("'", "");
                                                string[] medekeylist = medecollist[1].Split('=');
                                                medekeylist[0] = medekeylist[0].Split(new[] { " " }, StringSplitOptions.None)[0].Trim();
                                                medekeylist[1] = medekeylist[1].Split(new[] { " " }, StringSplitOptions.None)[0].Replace(")", "");

                                                foreach (ListItem medeli in ddlCol2.Items)
                                                {
                                                    if (medeli.Value == medekeylist[0])
                                                    {
                                                        ddlCol2.SelectedIndex = ddlCol2.Items.IndexOf(medeli);
                                                    }
                                                }
                                                foreach (ListItem medeli in ddlOP2.Items)
                                                {
                                                    // The operator option chosen is the outer piece's
                                                    // text before '=' when that is one of the word
                                                    // operators, otherwise '='.
                                                    if (medeli.Value == (typeArray.Contains(String.Format("{0}", where.Split('=')[0]).Trim(new[] { ' ' })) ? where.Split('=')[0].Trim(new[] { ' ' }) : "="))
                                                    {
                                                        ddlOP2.SelectedIndex = ddlOP2.Items.IndexOf(medeli);
                                                    }
                                                }
                                                switch (where.Split('=')[1])
                                                {
                                                    case "1":
                                                        this.txtVal2.Text = "是";
                                                        break;
                                                    case "0":
                                                        this.txtVal2.Text = "否";
                                                        break;
                                                    default:
                                                        // The default value is the trimmed text before the
                                                        // segment's first dot followed by the parsed value.
                                                        this.txtVal2.Text = medecollist[0].Trim() + medekeylist[1].Trim().Replace("'", "").Replace(")", "");
                                                        break;
                                                }
                                                // The closing-bracket selection is what remains of
                                                // the after-dot text once column, operator and value
                                                // are removed: b=y) minus b=y leaves ).
                                                this.ddlRB2.SelectedValue = medecollist[1].Replace("'", "").Replace(medekeylist[0].Trim() + (typeArray.Contains(String.Format("{0}", where.Split('=')[0]).Trim(new[] { ' ' })) ? where.Split('=')[0].Trim(new[] { ' ' }) : "=") + medekeylist[1].Trim(), "").Trim();
                                                this.ddlLogic2.SelectedValue = (keyList.Count == 2 && fieldName.IndexOf('(') > -1) ? "or" : "";
                                                this.ddlLB3.SelectedIndex = 0;
                                            }
                                        }
                                    }

                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Row two path for pieces with '=' whose field lacks a bracket or a
                            // dot. It mirrors the row one path with every control shifted down one
                            // row, and an or-part fills row three.
                            foreach (ListItem li in ddlCol2.Items)
                            {

                                if (li.Value == fieldName.Split('.')[1])
                                {
                                    ddlCol2.SelectedIndex = ddlCol2.Items.IndexOf(li);
                                    switch (where.Split('=')[1])
                                    {
                                        case "1":
                                            this.txtVal2.Text = "是";
                                            break;
                                        case "0":
                                            this.txtVal2.Text = "否";
                                            break;
                                        default:
                                            this.txtVal2.Text = keyValue;
                                            break;
                                    }
                                    this.ddlOP2.SelectedValue = where.Split('=')[0].Trim();
                                    this.ddlRB2.SelectedIndex = 0;
                                    this.ddlLogic2.SelectedValue = (keyList.Count == 2 && fieldName.IndexOf('(') > -1) ? "and" : "";
                                    this.ddlLB3.SelectedIndex = 0;
                                    if (keyList.Count == 2)
                                    {
                                        string[] orkeyList = System.Text.RegularExpressions.Regex.Split(keyList[1], "or");
                                        for (int num = 0; num < orkeyList.Length; num++)
                                        {

                                            if (string.IsNullOrEmpty(orkeyList[num]))
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                string[] medecollist = orkeyList[num].Split('.');
                                                medecollist[1] = medecollist[1].Replace("'", "");
                                                string[] medekeylist = medecollist[1].Split('=');
                                                medekeylist[0] = medekeylist[0].Split(new[] { " " }, StringSplitOptions.None)[0].Trim();
                                                medekeylist[1] = medekeylist[1].Split(new[] { " " }, StringSplitOptions.None)[0].Replace(")", "");

                                                foreach (ListItem medeli in ddlCol3.Items)
                                                {
                                                    if (medeli.Value == medekeylist[0])
                                                    {
                                                        ddlCol3.SelectedIndex = ddlCol3.Items.IndexOf(medeli);
                                                    }
                                                }
                                                foreach (ListItem medeli in ddlOP3.Items)
                                                {
                                                    if (medeli.Value == (typeArray.Contains(String.Format("{0}", where.Split('=')[0]).Trim(new[] { ' ' })) ? where.Split('=')[0].Trim(new[] { ' ' }) : "="))
                                                    {
                                                        ddlOP3.SelectedIndex = ddlOP3.Items.IndexOf(medeli);
                                                    }
                                                }
                                                switch (where.Split('=')[1])
                                                {
                                                    case "1":
                                                        this.txtVal3.Text = "是";
                                                        break;
                                                    case "0":
                                                        this.txtVal3.Text = "否";
                                                        break;
                                                    default:
                                                        this.txtVal3.Text = medecollist[0].Trim() + medekeylist[1].Trim().Replace("'", "").Replace(")", "");
                                                        break;
                                                }
                                                this.ddlRB3.SelectedValue = medecollist[1].Replace("'", "").Replace(medekeylist[0].Trim() + (typeArray.Contains(String.Format("{0}", where.Split('=')[0]).Trim(new[] { ' ' })) ? where.Split('=')[0].Trim(new[] { ' ' }) : "=") + medekeylist[1].Trim(), "").Trim();
                                                this.ddlLogic3.SelectedValue = (keyList.Count == 2 && fieldName.IndexOf('(') > -1) ? "or" : "";
                                                this.ddlLB4.SelectedIndex = 0;
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Pieces without '=': the column fills row one, the value box is cleared,
                        // and an or-part fills row two.
                        List<string> keyList = new List<string>(Regex.Split(where, " and "));
                        string fieldName = keyList[0].Split('=')[0].Trim();
                        if (fieldName.IndexOf('(') > -1 && fieldName.IndexOf('.') > -1)
                        {
                            fieldName = fieldName.Substring(fieldName.IndexOf('(') + 1, fieldName.Length - fieldName.IndexOf('(') - 1);
                        }
                        foreach (ListItem li in ddlCol1.Items)
                        {
                            if (li.Value == fieldName.Split('.')[1])
                            {

                                ddlCol1.SelectedIndex = ddlCol1.Items.IndexOf(li);
                                foreach (ListItem olddlOP3 in ddlOP1.Items)
                                {
                                    // The operator option is matched against '= ' plus the second
                                    // space-separated token when that token is a word operator,
                                    // otherwise against the whole piece.
                                    if (olddlOP3.Value == (typeArray.Contains(String.Format("{0}", where.Split(new[] { ' ' }, StringSplitOptions.None)[1])) ? ("= " + where.Split(new[] { ' ' }, StringSplitOptions.None)[1]) : where))
                                    {
                                        ddlOP1.SelectedIndex = ddlOP1.Items.IndexOf(olddlOP3);
                                    }
                                }
                                // Only the operator carries this condition, so the value box is
                                // emptied.
                                this.txtVal1.Text = "";
                                this.ddlRB1.SelectedIndex = 0;
                                this.ddlLogic2.SelectedValue = (keyList.Count == 2 && fieldName.IndexOf('(') > -1) ? "and" : "";
                                this.ddlLB2.SelectedIndex = 0;
                                if (keyList.Count == 2)
                                {
                                    string[] orkeyList = System.Text.RegularExpressions.Regex.Split(keyList[1], "or");
                                    for (int num = 0; num < orkeyList.Length; num++)
                                    {
                                        if (string.IsNullOrEmpty(orkeyList[num]))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            // For each or-segment, the column is the part after
                                            // the first dot of its first space-separated token.
                                            // The operator is its second token, matched the same
                                            // way as above.
                                            string[] medecollist = orkeyList[num].Split(new[] { ' ' }, StringSplitOptions.None)[0].Split('.');
                                            string keyValue = orkeyList[num].Split(new[] { ' ' }, StringSplitOptions.None)[0].Split('.')[1];
                                            keyValue = keyValue.Replace("'", "");
                                            string[] medekeylist = keyValue.Split('=');
                                            medekeylist[0] = medekeylist[0].Split(new[] { " " }, StringSplitOptions.None)[0];
                                            foreach (ListItem medeli in ddlCol2.Items)
                                            {
                                                SConsole.DesC(medecollist[1]);
                                                if (medeli.Value == medecollist[1])
                                                {
                                                    ddlCol2.SelectedIndex = ddlCol2.Items.IndexOf(medeli);
                                                }
                                            }
                                            foreach (ListItem olddlOP2 in ddlOP2.Items)
                                            {
                                                if (olddlOP2.Value == (typeArray.Contains(String.Format("{0}", orkeyList[num].Split(new[] { ' ' }, StringSplitOptions.None)[1])) ? ("= " + orkeyList[num].Split(new[] { ' ' }, StringSplitOptions.None)[1]) : orkeyList[num].Split(new[] { ' ' }, StringSplitOptions.None)[1]))
                                                {
                                                    ddlOP2.SelectedIndex = ddlOP2.Items.IndexOf(olddlOP2);
                                                }
                                            }

                                            this.txtVal2.Text = "";
                                            this.ddlRB2.SelectedIndex = 0;
                                            this.ddlLogic3.SelectedValue = (keyList.Count == 2 && fieldName.IndexOf('(') > -1) ? "or" : "";
                                            this.ddlLB3.SelectedIndex = 0;
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Concatenates rows one to six into one clause. Each row adds its open-bracket value, column,
    /// operator, a value formatted for that operator and its close-bracket value, and rows one to
    /// five also add their logic word. With open bracket (, column T.a, operator =, text x, close
    /// bracket ) and logic and, row one reads ( T.a ='x') and. The raw clause is returned, and a
    /// tidied copy goes to the HTTP cache.
    /// </summary>
    public string BaseFrom(ref int ddlid)
    {
        string where = "";
        where = "" + this.ddlLB1.SelectedItem.Value;
        if (this.ddlCol1.SelectedItem.Value != null)
        {
            where += " " + this.ddlCol1.SelectedItem.Value;
        }
        where += " " + this.ddlOP1.SelectedItem.Value;
        // The operator picks how the text box becomes a value. = quotes it through SqlText; the
        // comparison operators map 是 and 否 to '1' and '0' and pass other text through SqlNumber;
        // like wraps it as '%'+'text'+'%'; any other operator adds nothing from the box.
        string ddlfilterop = this.ddlOP1.SelectedValue;
        string t2 = " ";
        if (ddlfilterop == "=")
        {
            where += "" + "'" + SqlText(this.txtVal1.Text.Trim()) + "'";
        }
        else if (ddlfilterop == ">")
        {
            // The yes and no words are tested on the raw, untrimmed text, while the values written
            // elsewhere use trimmed text.
            if (this.txtVal1.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal1.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal1.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal1.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<")
        {
            if (this.txtVal1.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal1.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal1.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal1.Text.Trim()); }
            }

        }
        else if (ddlfilterop == ">=")
        {
            if (this.txtVal1.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal1.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal1.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal1.Text.Trim()); }
            }

        }
        else if (ddlfilterop == "<=")
        {
            if (this.txtVal1.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal1.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal1.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal1.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<>")
        {
            if (this.txtVal1.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal1.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal1.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal1.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "like")
        {
            where += "" + "'%'+'" + SqlText(this.txtVal1.Text.Trim()) + "'+'%'";
        }
        // For the lb_creator, lb_modifier and lb_owner columns, the typed text is swapped for the
        // id GetMessageItemId returns. The like pattern becomes '%id%', and other occurrences of
        // the escaped text become the id. The first two checks compare the option text, since a
        // ListItem converts to its Text; the third compares the value.
        if (this.ddlCol1.SelectedItem + "" == "lb_creator" || this.ddlCol1.SelectedItem + "" == "lb_modifier" || this.ddlCol1.SelectedValue + "" == "lb_owner")
            if (this.txtVal1.Text.Trim() + "" != "")
            {
                where = where.Replace("'%'+'" + SqlText(this.txtVal1.Text.Trim()) + "'+'%'", "'%" + BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal1.Text.Trim()) + "%'");
                where = where.Replace(SqlText(this.txtVal1.Text.Trim()), BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal1.Text.Trim()));
            }
        where += "" + this.ddlRB1.SelectedItem.Value + (this.ddlLogic1.SelectedItem.Value == "" ? "" : " ") + this.ddlLogic1.SelectedItem.Value;
        where += " " + this.ddlLB2.SelectedItem.Value;
        // Row two repeats row one's steps with its own bracket, column, operator, value and logic
        // controls; rows three to five below do the same.
        if (this.ddlCol2.SelectedItem.Value != null)
        {
            where += " " + this.ddlCol2.SelectedItem.Value;
        }
        if (this.ddlOP2.SelectedItem.Value != null)
        {
            where += " " + this.ddlOP2.SelectedItem.Value;
        }
        // Same value formatting as row one, read from txtVal2.
        ddlfilterop = this.ddlOP2.SelectedValue;
        if (ddlfilterop == "=")
        {
            where += "" + "'" + SqlText(this.txtVal2.Text.Trim()) + "'";
        }
        else if (ddlfilterop == ">")
        {
            if (this.txtVal2.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal2.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal2.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal2.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<")
        {
            if (this.txtVal2.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal2.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal2.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal2.Text.Trim()); }
            }
        }
        else if (ddlfilterop == ">=")
        {
            if (this.txtVal2.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal2.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal2.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal2.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<=")
        {
            if (this.txtVal2.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal2.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal2.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal2.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<>")
        {
            if (this.txtVal2.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal2.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal2.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal2.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "like")
        {
            where += "" + "'%'+'" + SqlText(this.txtVal2.Text.Trim()) + "'+'%'";
        }
        // Same id swap as row one, applied to row two's lb_ columns.
        if (this.ddlCol2.SelectedItem + "" == "lb_creator" || this.ddlCol2.SelectedItem + "" == "lb_modifier" || this.ddlCol2.SelectedValue + "" == "lb_owner")
            if (this.txtVal2.Text.Trim() + "" != "")
            {
                where = where.Replace("'%'+'" + SqlText(this.txtVal2.Text.Trim()) + "'+'%'", "'%" + BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal2.Text.Trim()) + "%'");
                where = where.Replace(SqlText(this.txtVal2.Text.Trim()), BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal2.Text.Trim()));
            }
        where += "" + this.ddlRB2.SelectedItem.Value + (this.ddlLogic2.SelectedItem.Value == "" ? "" : " ") + this.ddlLogic2.SelectedItem.Value;
        where += " " + this.ddlLB3.SelectedItem.Value;
        // Row three starts here and follows the same pattern.
        if (this.ddlCol3.SelectedItem.Value != null)
        {
            where += " " + this.ddlCol3.SelectedItem.Value;
        }
        if (this.ddlOP3.SelectedItem.Value != null)
        {
            where += " " + this.ddlOP3.SelectedItem.Value;
        }
        ddlfilterop = this.ddlOP3.SelectedValue;
        if (ddlfilterop == "=")
        {
            where += "" + "'" + SqlText(this.txtVal3.Text.Trim()) + "'";
        }
        else if (ddlfilterop == ">")
        {
            if (this.txtVal3.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal3.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal3.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal3.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<")
        {
            if (this.txtVal3.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal3.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal3.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal3.Text.Trim()); }
            }
        }
        else if (ddlfilterop == ">=")
        {
            if (this.txtVal3.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal3.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal3.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal3.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<=")
        {
            if (this.txtVal3.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal3.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal3.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal3.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<>")
        {
            if (this.txtVal3.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal3.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal3.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal3.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "like")
        {
            where += "" + "'%'+'" + SqlText(this.txtVal3.Text.Trim()) + "'+'%'";
        }
        if (this.ddlCol3.SelectedItem + "" == "lb_creator" || this.ddlCol3.SelectedItem + "" == "lb_modifier" || this.ddlCol3.SelectedValue + "" == "lb_owner")
            if (this.txtVal3.Text.Trim() + "" != "")
            {
                where = where.Replace("'%'+'" + SqlText(this.txtVal3.Text.Trim()) + "'+'%'", "'%" + BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal3.Text.Trim()) + "%'");
                where = where.Replace(SqlText(this.txtVal3.Text.Trim()), BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal3.Text.Trim()));
            }
        where += "" + this.ddlRB3.SelectedItem.Value + (this.ddlLogic3.SelectedItem.Value == "" ? "" : " ") + this.ddlLogic3.SelectedItem.Value;
        where += " " + this.ddlLB4.SelectedItem.Value;
        // Row four starts here and follows the same pattern.
        if (this.ddlCol4.SelectedItem.Value != null)
        {
            where += " " + this.ddlCol4.SelectedItem.Value;
        }
        if (this.ddlOP4.SelectedItem.Value != null)
        {
            where += " " + this.ddlOP4.SelectedItem.Value;
        }
        ddlfilterop = this.ddlOP4.SelectedValue;
        if (ddlfilterop == "=")
        {
            where += "" + "'" + SqlText(this.txtVal4.Text.Trim()) + "'";
        }
        else if (ddlfilterop == ">")
        {
            if (this.txtVal4.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal4.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal4.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal4.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<")
        {
            if (this.txtVal4.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal4.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal4.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal4.Text.Trim()); }
            }
        }
        else if (ddlfilterop == ">=")
        {
            if (this.txtVal4.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal4.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal4.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal4.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<=")
        {
            if (this.txtVal4.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal4.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal4.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal4.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<>")
        {
            if (this.txtVal4.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal4.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal4.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal4.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "like")
        {
            where += "" + "'%'+'" + SqlText(this.txtVal4.Text.Trim()) + "'+'%'";
        }
        if (this.ddlCol4.SelectedItem + "" == "lb_creator" || this.ddlCol4.SelectedItem + "" == "lb_modifier" || this.ddlCol4.SelectedValue + "" == "lb_owner")
            if (this.txtVal4.Text.Trim() + "" != "")
            {
                where = where.Replace("'%'+'" + SqlText(this.txtVal4.Text.Trim()) + "'+'%'", "'%" + BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal4.Text.Trim()) + "%'");
                where = where.Replace(SqlText(this.txtVal4.Text.Trim()), BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal4.Text.Trim()));
            }
        where += "" + this.ddlRB4.SelectedItem.Value + (this.ddlLogic4.SelectedItem.Value == "" ? "" : " ") + this.ddlLogic4.SelectedItem.Value;
        where += " " + this.ddlLB5.SelectedItem.Value;
        // Row five starts here and follows the same pattern.
        if (this.ddlCol5.SelectedItem.Value != null)
        {
            where += " " + this.ddlCol5.SelectedItem.Value;
        }
        if (this.ddlOP5.SelectedItem.Value != null)
        {
            where += " " + this.ddlOP5.SelectedItem.Value;
        }
        ddlfilterop = this.ddlOP5.SelectedValue;
        if (ddlfilterop == "=")
        {
            where += "" + "'" + SqlText(this.txtVal5.Text.Trim()) + "'";
        }
        else if (ddlfilterop == ">")
        {
            if (this.txtVal5.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal5.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal5.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal5.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<")
        {
            if (this.txtVal5.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal5.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal5.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal5.Text.Trim()); }
            }
        }
        else if (ddlfilterop == ">=")
        {
            if (this.txtVal5.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal5.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal5.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal5.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<=")
        {
            if (this.txtVal5.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal5.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal5.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal5.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<>")
        {
            if (this.txtVal5.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal5.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal5.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal5.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "like")
        {
            where += "" + "'%'+'" + SqlText(this.txtVal5.Text.Trim()) + "'+'%'";
        }
        if (this.ddlCol5.SelectedItem + "" == "lb_creator" || this.ddlCol5.SelectedItem + "" == "lb_modifier" || this.ddlCol5.SelectedValue + "" == "lb_owner")
            if (this.txtVal5.Text.Trim() + "" != "")
            {
                where = where.Replace("'%'+'" + SqlText(this.txtVal5.Text.Trim()) + "'+'%'", "'%" + BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal5.Text.Trim()) + "%'");
                where = where.Replace(SqlText(this.txtVal5.Text.Trim()), BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal5.Text.Trim()));
            }
        where += "" + this.ddlRB5.SelectedItem.Value + (this.ddlLogic5.SelectedItem.Value == "" ? "" : " ") + this.ddlLogic5.SelectedItem.Value;
        where += " " + this.ddlLB6.SelectedItem.Value;
        // Row six follows the same pattern, but after its value only the close-bracket value is
        // appended, with no logic word.
        if (this.ddlCol6.SelectedItem.Value != null)
        {
            where += " " + this.ddlCol6.SelectedItem.Value;
        }
        if (this.ddlOP6.SelectedItem.Value != null)
        {
            where += " " + this.ddlOP6.SelectedItem.Value;
        }
        ddlfilterop = this.ddlOP6.SelectedValue;
        if (ddlfilterop == "=")
        {
            where += "" + "'" + SqlText(this.txtVal6.Text.Trim()) + "'";
        }
        else if (ddlfilterop == ">")
        {
            if (this.txtVal6.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal6.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal6.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal6.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<")
        {
            if (this.txtVal6.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal6.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal6.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal6.Text.Trim()); }
            }
        }
        else if (ddlfilterop == ">=")
        {
            if (this.txtVal6.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal6.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal6.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal6.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<=")
        {
            if (this.txtVal6.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal6.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal6.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal6.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "<>")
        {
            if (this.txtVal6.Text == "是")
            {
                where += "" + "'1'";
            }
            else if (this.txtVal6.Text == "否")
            {
                where += "" + "'0'";
            }
            else
            {
                if (t2 + "" == "datetime" || t2 + "" == "Date")
                {
                    where += "" + "'" + SqlText(this.txtVal6.Text.Trim()) + "'";
                }
                else { where += SqlNumber(this.txtVal6.Text.Trim()); }
            }
        }
        else if (ddlfilterop == "like")
        {
            where += "" + "'%'+'" + SqlText(this.txtVal6.Text.Trim()) + "'+'%'";
        }
        // Same id swap, applied to row six.
        if (this.ddlCol6.SelectedItem + "" == "lb_creator" || this.ddlCol6.SelectedItem + "" == "lb_modifier" || this.ddlCol6.SelectedValue + "" == "lb_owner")
            if (this.txtVal6.Text.Trim() + "" != "")
            {
                where = where.Replace("'%'+'" + SqlText(this.txtVal6.Text.Trim()) + "'+'%'", "'%" + BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal6.Text.Trim()) + "%'");
                where = where.Replace(SqlText(this.txtVal6.Text.Trim()), BaseMessageManager.GetMessageItemManager().GetMessageItemId(this.txtVal6.Text.Trim()));
            }
        where += "" + this.ddlRB6.SelectedItem.Value;
        // A copy of the clause is tidied for display. After the first '(=', any run of ')'
        // following the next ')' collapses to one, so (=x))) becomes (=x); when no ')' follows,
        // every '(=' is removed instead.
        string motefiltercaption = where;
        if (motefiltercaption.Contains("(="))
        {
            if (motefiltercaption.Substring(motefiltercaption.IndexOf("(="), motefiltercaption.Length - motefiltercaption.IndexOf("(=")).Contains(")"))
            {
                while (motefiltercaption.IndexOf(")", motefiltercaption.IndexOf("(=")) + 1 >= motefiltercaption.Length ? false : motefiltercaption.Substring(motefiltercaption.IndexOf(")", motefiltercaption.IndexOf("(=")) + 1, 1) == ")")
                {
                    motefiltercaption = motefiltercaption.Remove(motefiltercaption.IndexOf(")", motefiltercaption.IndexOf("(=")) + 1, 1);
                }
            }
            else
            {
                motefiltercaption = motefiltercaption.Replace("(=", "");
            }
        }
        // Cached under refFilterCaptionRE plus the control id; the untouched clause is what the
        // method returns.
        RContext.HttpContext.Cache.Insert("refFilterCaptionRE" + refCtrlid, motefiltercaption);
        return where;
    }

    /// <summary>
    /// Doubles each single quote, e.g. O'Brien becomes O''Brien, so the text stays inside the
    /// quoted SQL literal it is placed in.
    /// </summary>
    private static string SqlText(string value)
    {
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Text that parses as a float under the invariant culture is returned as typed, not
    /// reformatted: 1.5 and 1e3 stay bare, while 1,5 or abc are quoted through SqlText.
    /// NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding white space,
    /// but no thousands separator.
    /// </summary>
    private static string SqlNumber(string value)
    {
        double number;
        if (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
        {
            return value;
        }
        return "'" + SqlText(value) + "'";
    }
    #endregion
}
