// The process lists' actions (work search, flow search, monitoring drill-down, delegated work, the process-list
// controls): viewing a process, its cancel or suspension information, and cancelling, suspending and resuming it.
// A reason is asked for and put in the page's hidden reason field as the server reads it: the first character is
// the SMS flag (0 no, 1 yes); on resume the next one is the time-limit mode (NewAssistant.CheckLimitTimeResetModeInStr).

var wkprocsRoot = document.currentScript.src.replace(/Js\/CurWork\/wkprocs\.js.*$/i, "");

// Opens a page of the site in a new window.
function wkprocs_open(url) {
    return window.open(wkprocsRoot + url, "_blank", "width=1000,height=600,resizable=yes,scrollbars=yes");
}

// The history of a process.
function ShowTraceEntryList(procOID) {
    wkprocs_open("CurWork/TraceEntryList.aspx?proc=" + procOID);
}
var OpenTranceDialogs = ShowTraceEntryList;
var OpenWorkFlowDetialInfo = ShowTraceEntryList;

// The work page of the user's own work item.
function openwork(assignOID) {
    wkreg(assignOID, "wkitem");
    wkprocs_open("CurWork/main.aspx?assign=" + assignOID + "&source=wkitem");
}

// The process seen from a list.
function wkcomm_showprocui(procOID, source, inDialog, inECOS) {
    wkreg(procOID, source);
    return wkprocs_open("CurWork/main.aspx?proc=" + procOID + "&source=" + source);
}
// The same from the custom-business lists (CustBizProcessListControl).
function wkcomm_showprocui_s(procOID, source, inDialog, inECOS, callback) { return wkcomm_showprocui(procOID, source, inDialog, inECOS); }

// Who suspended or cancelled a process, when and why.
function viewsuspendinfo(procOID) { wkprocs_open("common/getCSinfo.aspx?type=S&proc=" + procOID); }
function viewcancelinfo(procOID) { wkprocs_open("common/getCSinfo.aspx?type=C&proc=" + procOID); }
var wkcomm_suspendinfo = viewsuspendinfo;
var wkcomm_cancelinfo = viewcancelinfo;

// The approval sheet and the downstream processes of a process.
function ShowPrint(procOID, subject, bizOID) {
    wkprocs_open("Archives/dltrace.aspx?dt=Zw3o7JdK3jspUgf58hf&ProcessOID=" + procOID + "&Title=" + encodeURIComponent(subject) + "&bizoid=" + bizOID);
}
var wkcomm_printTrace = ShowPrint;
function showsubs(procOID) { wkprocs_open("CurWork/subproc.aspx?parent=" + procOID); }

// Asks for the reason of an action on a process; null when the user gives none where one is needed.
function wkprocs_reason(action, subject, needed, resume) {
    var r = window.prompt(action + "业务【" + subject + "】" + (needed ? "，请输入原因：" : "，说明："), "");
    if (r == null || (needed && r.replace(/\s/g, "") == "")) return null;
    return "0" + (resume ? "3" : "") + r;
}

// Puts the reason in the page's hidden reason field (hidReason or txtReason) and lets the postback go on.
function wkprocs_setreason(action, subject, needed, resume) {
    var r = wkprocs_reason(action, subject, needed, resume);
    if (r == null) return false;
    var f = document.getElementById("hidReason") || document.getElementById("txtReason");
    f.value = r;
    return true;
}
function CancelProc(subject) { return wkprocs_setreason("中止", subject, true, false); }
function SuspendProc(subject) { return wkprocs_setreason("暂停", subject, true, false); }
function ResumeProc(subject) { return wkprocs_setreason("恢复", subject, false, true); }

// The process-list controls: the process and the reason go in the control's hidden fields before its postback.
function wkprocs_ctrl(action, procOID, subject, oidField, txtField, needed, resume) {
    var r = needed == null ? "0" : wkprocs_reason(action, subject, needed, resume);
    if (r == null) return false;
    document.getElementById(oidField).value = procOID;
    document.getElementById(txtField).value = r;
    return true;
}
function wkcomm_oncancelProc(procOID, subject, oidField, txtField, covering) { return wkprocs_ctrl("中止", procOID, subject, oidField, txtField, true, false); }
function wkcomm_onsuspendProc(procOID, subject, oidField, txtField, covering) { return wkprocs_ctrl("暂停", procOID, subject, oidField, txtField, true, false); }
function wkcomm_onresumeProc(procOID, subject, oidField, txtField, covering) { return wkprocs_ctrl("恢复", procOID, subject, oidField, txtField, false, true); }
function wkcomm_ondelProc(procOID, subject, oidField, txtField, covering) {
    return window.confirm("删除业务【" + subject + "】？") && wkprocs_ctrl("删除", procOID, subject, oidField, txtField, null, false);
}
