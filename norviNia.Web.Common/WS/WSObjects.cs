using System;

namespace norviNia.Web.Common.WS
{
    /// <summary>the work item a web service call created, written as JSON</summary>
    public class WSWorkItem
    {
        public long ProcOID;
        public long AssignOID;
    }

    /// <summary>a process as the web service returns it, written as JSON</summary>
    public class WSProcess
    {
        public long OID;
        public string Subject;
        public int State;
        public DateTime StartTime;
        public DateTime EndTime;
    }
}
