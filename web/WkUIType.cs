/// <summary>
/// What a work page shows: a work item (assign=) or a process (proc=, archive=); Unknown/Disable before the query string
/// is read
/// </summary>
public enum WkUIType
{
    Unknown,
    Disable,
    Assign,
    Proc,
    WorkItem,
    ProcItem,

    // the names wktrace uses
    ByAssign = Assign,
    ByProc = Proc,
    // the names the attachment pane uses: a work item's view, a process's (monitoring) view, none yet
    view = WorkItem,
    monitor = ProcItem,
    invalid = Unknown,
    // the name the simplified work page uses
    Undefined = Unknown
}
