using System.Web;

namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>writes a line of the operation log for the signed-in user and the client address of the current request</summary>
        public static void NewOperationLog(string opModel, string opLocation, string opObject, string opType, string opContent, string opDes)
        {
            long userOID = 0;
            string ip = null;
            HttpContext ctx = HttpContext.Current;
            if (ctx != null)
            {
                ip = ctx.Request.UserHostAddress;
                if (ctx.Session != null && ctx.Session["UserOid"] != null)
                {
                    long.TryParse(ctx.Session["UserOid"].ToString(), out userOID);
                }
            }
            NewOperationLog(userOID, opModel, opLocation, ip, opObject, opType, opContent, opDes, "操作日志");
        }
    }
}
