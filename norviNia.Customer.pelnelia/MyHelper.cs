using System;
using System.Linq;
using System.Web;
using norviNia.Core.Database;

namespace norviNia.Customer.pelnelia
{
    public class MyHelper
    {
        /// <summary>  
        /// 客户端弹出消息框，不推荐使用，会刷新页面  
        /// </summary>  
        public static void Alert(System.Web.UI.Page page, String msg)
        {
            String _alert = "";
            if (!string.IsNullOrEmpty(msg))
            {
                //过滤特殊字符 
                msg = msg.Replace("\t", " ").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'");
                // Order matters: turning "\r\n" first stops it becoming two line breaks when lone
                // "\n" and "\r" are replaced after it.
                msg = msg.Replace("\r\n", "\\r\\n").Replace("\n", "\\r\\n").Replace("\r", "\\r\\n");
                _alert = String.Format("alert('{0}');", msg);
            }
            // The fixed key means only the first alert registered per page request is emitted;
            // later calls in the same request are ignored. An empty or null msg still emits an
            // empty script block.
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "MyHelper.AlertJS", string.Format("<script type=\"text/javascript\">{0}</script>", _alert));
        }

        /// <summary>
        /// 清除返回值显示错误信息，供其它自定义页面调试输出用
        /// </summary>
        public static void ClearResponseAndShowError(String err = null)
        {
            try
            {
                HttpResponse rs = HttpContext.Current.Response;
                rs.ClearHeaders();
                rs.ClearContent();
                rs.Clear();
                if (err != null)
                {
                    rs.Write(String.Format("<span style=\"font-size: 10pt; color: Red\">{0}</span>", err));
                }
                // End aborts the request by throwing, so the empty catch below also swallows that
                // abort along with any real failure.
                rs.End();
            }
            catch
            {
            }
        }


        /// <summary>
        /// 获取岗位所属部门OID
        /// </summary>
        public static long GetPostDeptOID(long postOID)
        {
            string sql = string.Format("select departmentoid from eng_actualpost where oid = {0}", postOID);
            DatabaseHelper helper = new DatabaseHelper();
            object scalar = helper.ExecuteScalar(sql);

            // Throws if no row matches, because ExecuteScalar then yields null, or if the column
            // holds a non-numeric value.
            return long.Parse(scalar.ToString());
        }

        /// <summary>
        /// 获取用户姓名
        /// </summary>
        public static string GetUserName(long userOID)
        {
            string sql = string.Format("select name from eng_user where oid = {0}", userOID);
            DatabaseHelper helper = new DatabaseHelper();

            return helper.ExecuteScalar(sql).ToString();
        }

        /// <summary>
        /// 转换div里的代码为html
        /// </summary>
        public static string RepInnerTxt(string txt)
        {
            return txt.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// 获取当前用户OID
        /// </summary>
        public static long CurrentUserOID
        {
            get
            {
                // Missing session value means no signed-in user and yields 0.
                if (HttpContext.Current.Session["UserOid"] == null)
                    return 0;
                
                long oid;
                // An unparsable value also leaves oid at 0.
                long.TryParse(HttpContext.Current.Session["UserOid"].ToString(), out oid);
                return oid;
            }
        }


        /// <summary>
        /// Convert a String (maybe null or empty) to DBNull.Value or the origin string.
        /// </summary>
        public static object toDBValString(string str)
        {
            // Appending "" turns null into an empty string so Trim cannot throw.
            str += "";
            str = str.Trim();
            if (str == "")
            {
                return DBNull.Value;
            }
            return str;
        }

        /// <summary>
        /// convert a string(maybe null or empty) to DBNull.Value or int value.
        /// </summary>
        public static object toDBValInt32(string str)
        {
            str += "";
            str = str.Trim();

            if (str == "")
            {
                return DBNull.Value;
            }
            // Non-blank text that is not a valid Int32 throws rather than becoming DBNull.
            return int.Parse(str);
        }

        /// <summary>
        /// convert a string(maybe null or empty) to DBNull.Value or long value.
        /// </summary>
        public static object toDBValInt64(string str)
        {
            str += "";
            str = str.Trim();

            if (str == "")
            {
                return DBNull.Value;
            }
            return long.Parse(str);
        }

        /// <summary>
        /// convert a string(maybe null or empty) to DBNull.Value or float value.
        /// </summary>
        public static object toDBValFloat(string str)
        {
            str += "";
            str = str.Trim();

            if (str == "")
            {
                return DBNull.Value;
            }
            return float.Parse(str);
        }


        /// <summary>
        /// convert a long(maybe null or zero) to DBNull.Value or see as not null.
        /// </summary>
        public static object toDBValOID(long oid)
        {
            // Zero or negative IDs are treated as unset and stored as database null.
            if (oid <= 0)
            {
                return DBNull.Value;
            }
            return oid;
        }


    }//class MyHelper

}//namespace norviNia.Customer.pelnelia
