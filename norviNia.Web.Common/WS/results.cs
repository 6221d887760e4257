namespace norviNia.Web.Common.WS
{
    /// <summary>
    /// The answer of a call to the web service, written as JSON: code 0 and the result object on
    /// success, else the error code and its text.
    /// </summary>
    public class results
    {
        public int code;
        public string info = "";
        public object resultobj;

        public results(object obj)
        {
            resultobj = obj;
        }

        public results(int code, string info)
        {
            this.code = code;
            this.info = info ?? "";
        }
    }
}
