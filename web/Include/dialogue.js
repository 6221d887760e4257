// Dialogs of the pending-work list (CurWork/WorkWait.aspx), in a dialog over the page (Js/ModalDialog.js).

// 拒签: the reason and to whom the work goes back are given in RejectWork.aspx; the list is refreshed when it refused.
function RejectWork(assignOID, reAssigner, fromUser, subject) {
    var dlg = createMDIWindow("拒签", 480, 300);
    dlg.setURL("RejectWork.aspx?oldui=1&AssignOID=" + assignOID + "&ReAssigner=" + encodeURIComponent(reAssigner) +
        "&FromUser=" + encodeURIComponent(fromUser) + "&Subject=" + encodeURIComponent(subject));
    dlg.setMask(true);
    dlg.setCloseHandler(function (d, value) {
        if (value) refreshme();
    });
    dlg.show();
}
