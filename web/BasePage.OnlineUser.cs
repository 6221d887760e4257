using norviNia.Core;

/// <summary>
/// The console lists' department column: the department or work group with its upper departments.
/// </summary>
public partial class BasePage
{
    /// <summary>部门（或工作组）的全名：从根机构起的各级名称，以“\”分隔</summary>
    public string GetFullDepOrWorkGroup(long depOid)
    {
        return PublicAssistant.GetDeptPath(depOid, true);
    }
}
