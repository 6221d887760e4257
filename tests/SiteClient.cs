using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace norviNia.Tests
{
    /// <summary>
    /// A browser session against the running site (run/start.sh; ECOS_URL, default http://127.0.0.1:8080/):
    /// keeps the cookies, posts forms back with their hidden fields.
    /// </summary>
    public class SiteClient
    {
        public const string AdminId = "admin";
        public const string AdminPwd = "ecos123";

        public static readonly string Root = Environment.GetEnvironmentVariable("ECOS_URL") ?? "http://127.0.0.1:8080/";

        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Root) };

        /// <summary>The session's HTTP client (cookies kept), for requests the helpers below don't make.</summary>
        public HttpClient Http
        {
            get { return client; }
        }

        /// <summary>Form values from name, value pairs.</summary>
        public static Dictionary<string, string> Form(params string[] pairs)
        {
            var form = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                form[pairs[i]] = pairs[i + 1];
            }
            return form;
        }

        public string Get(string url)
        {
            return client.GetStringAsync(url).Result;
        }

        /// <summary>Posts the page's form back with its hidden fields and the given values.</summary>
        public string PostBack(string url, Dictionary<string, string> values)
        {
            return PostBack(url, Get(url), values);
        }

        /// <summary>Posts back a page already received (the answer of an earlier post).</summary>
        public string PostBack(string url, string page, Dictionary<string, string> values)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            }
            foreach (var kv in values)
            {
                form[kv.Key] = kv.Value;
            }
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        public string SignIn(string user, string pwd)
        {
            return PostBack("Login.aspx", new Dictionary<string, string> { { "txtUserName", user }, { "txtPwd", pwd }, { "btnLogin", "登录" } });
        }

        /// <summary>Signs in to the administrators' console.</summary>
        public string SignInConsole(string user, string pwd)
        {
            return PostBack("MngLogin.aspx", new Dictionary<string, string> { { "txtUserName", user }, { "txtPwd", pwd }, { "btnLogin", "登录" } });
        }
    }
}
