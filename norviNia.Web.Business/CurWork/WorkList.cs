using System;
using System.Collections.Generic;
using norviNia.Core.Meta.Objects;

namespace norviNia.Web.Business.CurWork
{
    /// <summary>
    /// Binary serialization of the list also requires WorkItem to be serializable.
    /// </summary>
    [Serializable]
    public class WorkList : List<WorkItem>
    {
    }
}
