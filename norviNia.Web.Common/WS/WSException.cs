using System;

namespace norviNia.Web.Common.WS
{
    /// <summary>an error of a web service call that carries the code returned to the caller</summary>
    public class WSException : Exception
    {
        public int Code { get; private set; }

        public WSException(int code, string message)
            : base(message)
        {
            Code = code;
        }

        public WSException(int code, string message, Exception innerException)
            : base(message, innerException)
        {
            Code = code;
        }
    }
}
