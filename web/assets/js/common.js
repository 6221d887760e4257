// Script of the take-back list (CurWork/SubmittedWork.aspx).

// The history of the process, the submitted work item marked, in a dialog over the page (Js/ModalDialog.js).
function showtrace(procOID, assignOID) {
    var dlg = createMDIWindow("流转历史", 900, 460);
    dlg.setURL("TraceEntryList.aspx?proc=" + procOID + "&hlassign=" + assignOID);
    dlg.show();
}
