// Opening work pages from the work lists. A work page (main.aspx, smain.aspx, wkagent.aspx) opens only once per
// registration of its request (Session regRequest{oid}{source}, registered through Common/utl.aspx?cmd=regrequest).

// Registers the request of a work page for the item or process oid seen from source.
function wkreg(oid, source) {
    var x = new XMLHttpRequest();
    x.open("GET", "../Common/utl.aspx?cmd=regrequest&sk=" + encodeURIComponent(oid + source) + "&ts=" + new Date().getTime(), false);
    x.send(null);
}

// Opens the work page of a work item (source wkitem) or of a process, from CurWork and from the pages of other folders
// (the custom-business lists of custbiz/, CustBizProcessListControl, call it wkcomm_showwkui_s).
function wkcomm_showwkui(oid, source, inDialog, inECOS) {
    wkreg(oid, source);
    var arg = source == "wkitem" || source == "traceitem" ? "assign" : "proc";
    return window.open("../CurWork/main.aspx?" + arg + "=" + oid + "&source=" + source, "_blank");
}
function wkcomm_showwkui_s(oid, source, inDialog, inECOS) { return wkcomm_showwkui(oid, source, inDialog, inECOS); }

// Opens a work item from a list.
function winopen(assignOID) {
    wkcomm_showwkui(assignOID, "wkitem", 0, 0);
}

// The links of the work pages' heading (main.aspx, smain.aspx; the page declares assignOID, sskeyoid, uisource and nwkimp).
// A dialog that closes with a value shows the work page again with the change.
function wkcomm_dlg(url, width, height) {
    var w = window.open(url, "wkdlg" + assignOID, "width=" + width + ",height=" + height + ",resizable=yes,scrollbars=yes");
    var t = window.setInterval(function () {
        if (w && w.closed) {
            window.clearInterval(t);
            if (w.returnValue) {
                wkreg(sskeyoid, uisource);
                window.location.reload();
            }
        }
    }, 500);
}
function onlnkclick(js) {
    eval(js);
}
function showopinion() {
    wkcomm_dlg("opinion.aspx?assign=" + assignOID + "&source=" + uisource, 480, 320);
}
function showdelayreason(edit) {
    wkcomm_dlg("opinion.aspx?assign=" + assignOID + "&source=" + uisource + "&d=" + edit, 480, 320);
}
function sui_onmodwkimp(procOID) {
    wkcomm_dlg("modwkimp.aspx?proc=" + procOID + "&oldimp=" + nwkimp, 360, 160);
}
// The subject link (点击链接修改) of a running process opened by its initiator or a monitor: its urgency.
function onmodinfos(procOID) {
    sui_onmodwkimp(procOID);
}
function viewFromPerformers() {
    alert(document.getElementById("hdFromPerformers").value);
}
function viewToPerformers() {
    alert(document.getElementById("hdToPerformers").value);
}
// The subject box of the work pages: Enter does not post the page.
function disableEnterKey() {
    return window.event.keyCode != 13;
}
function wkcomm_viewactinfo(actOID) {
    window.open("../common/getCSinfo.aspx?type=AI&act=" + actOID, "actinfo", "width=420,height=300,resizable=yes");
}

// Leaving a work page (main.aspx, smain.aspx; the page declares rmvsskeys, removeagentuser and endeditfms): the forms it opened
// for editing are released (fmendedit), and the session values its panes registered (rmvsskeys) and the item's agent user are
// removed (rmvss), by asyncutl/utl.aspx.
function tryrmvss() {
    var rmvkeys = rmvsskeys;
    if (removeagentuser) rmvkeys += (rmvkeys == "" ? "" : ";") + "wkitemagentuser" + assignOID;
    if (rmvkeys == "" && endeditfms == "") return;
    navigator.sendBeacon("../asyncutl/utl.aspx?ts=" + new Date().getTime() +
        (rmvkeys == "" ? "&cmd=fmendedit" : "&cmd=rmvss&sk=" + encodeURIComponent(rmvkeys)) + "&endeditfms=" + endeditfms);
}
