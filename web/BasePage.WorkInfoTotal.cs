using System;
using System.Text;
using System.Web;
using norviNia.Web.Business;

/// <summary>
/// The work statistics of a department with sub-departments (WorkInfoTotal/Main.aspx): the signed-in user, texts,
/// messages and the counter it calls by name.
/// </summary>
public partial class BasePage
{
    /// <summary>The signed-in user: his OID and his department's OID as text, and the department's name</summary>
    protected class PageUser
    {
        public string Oid;
        public string DepOid;
        public string Department;
    }

    protected PageUser currentUser
    {
        get
        {
            PageUser user = new PageUser();
            user.Oid = NewAssistant.CurrentUserOID.ToString();
            user.DepOid = NewAssistant.CurrentUserDeptOID.ToString();
            user.Department = NewAssistant.CurrentUserDeptName;
            return user;
        }
    }

    /// <summary>The text of a resource: the site has no resource files, so the text given</summary>
    protected string GetResource(string key, string text)
    {
        return text;
    }

    protected void HasPostMessage(string message)
    {
        Alert(message);
    }

    protected string UrlEncode(string text)
    {
        return HttpUtility.UrlEncode(text, Encoding.UTF8);
    }

    /// <summary>Opens the address in a new window</summary>
    protected void OpenEditWin(string url)
    {
        RegisterClientScript("window.open(\"" + HttpUtility.JavaScriptStringEncode(url) + "\")");
    }

    /// <summary>The text as an SQL string</summary>
    protected string Sqlstr(string text)
    {
        return "'" + text.Replace("'", "''") + "'";
    }

    /// <summary>The answer of the method of a control of norviNia.Web.Business (as CounterControl) to the parameters</summary>
    protected string CallCtrlMethod(string ctrl, string method, string param)
    {
        Type type = typeof(CounterControl).Assembly.GetType("norviNia.Web.Business." + ctrl, true);
        return (string)type.GetMethod(method).Invoke(Activator.CreateInstance(type), new object[] { param });
    }
}
