// Stand-in for the third-party "Ajax" method library (Ajax methods of a page called from its scripts).
// RegisterTypeForAjax writes a script object named after the type whose methods post to the same
// page (header "Ajax-method"); on such a post it calls the page's [AjaxMethod] and writes the result.
using System;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Ajax
{
    public enum HttpSessionStateRequirement { None, Read, ReadWrite }

    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public AjaxMethodAttribute() { }
        /// <summary>
        /// The session requirement is ignored here; in the Ajax library it decides whether the
        /// method may read or write the session state.
        /// </summary>
        public AjaxMethodAttribute(HttpSessionStateRequirement requirement) { }
    }

    public static class Utility
    {
        public static void RegisterTypeForAjax(Type type)
        {
            HttpContext context = HttpContext.Current;
            Page page = context.Handler as Page;
            string methodName = context.Request.Headers["Ajax-method"];
            if (methodName != null)
            {
                MethodInfo method = type.GetMethod(methodName);
                if (method == null || method.GetCustomAttributes(typeof(AjaxMethodAttribute), true).Length == 0)
                    throw new HttpException(404, methodName);
                ParameterInfo[] pars = method.GetParameters();
                object[] args = new object[pars.Length];
                for (int i = 0; i < pars.Length; i++)
                {
                    string val = context.Request.Form["a" + i];
                    args[i] = val == null ? null : Convert.ChangeType(val, pars[i].ParameterType);
                }
                object result = method.Invoke(method.IsStatic ? null : page, args);
                context.Response.Clear();
                context.Response.ContentType = "text/plain";
                context.Response.Write(result == null ? "" : result.ToString());
                context.Response.End();
            }
            if (page == null)
                return;
            StringBuilder sb = new StringBuilder();
            sb.Append("var ").Append(type.Name).Append(" = {};\n");
            foreach (MethodInfo m in type.GetMethods())
            {
                if (m.GetCustomAttributes(typeof(AjaxMethodAttribute), true).Length == 0)
                    continue;
                sb.Append(type.Name).Append(".").Append(m.Name).Append(" = function() {\n")
                  .Append(" var x = new XMLHttpRequest(); var b = [];\n")
                  .Append(" for (var i = 0; i < ").Append(m.GetParameters().Length).Append("; i++) b.push('a' + i + '=' + encodeURIComponent(arguments[i] == null ? '' : arguments[i]));\n")
                  .Append(" x.open('POST', location.href, false); x.setRequestHeader('Ajax-method', '").Append(m.Name).Append("');\n")
                  .Append(" x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded'); x.send(b.join('&'));\n")
                  .Append(" return { value: x.responseText, error: x.status == 200 ? null : x.statusText };\n};\n");
            }
            page.ClientScript.RegisterClientScriptBlock(type, "Ajax", sb.ToString(), true);
        }
    }
}
