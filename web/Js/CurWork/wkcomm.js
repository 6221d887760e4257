// Opening work pages from the work lists. A work page (main.aspx, smain.aspx, wkagent.aspx) opens only once per
// registration of its request (Session regRequest{oid}{source}, registered through Common/utl.aspx?cmd=regrequest).

// Registers the request of a work page for the item or process oid seen from source.
function wkreg(oid, source) {
    var x = new XMLHttpRequest();
    x.open("GET", "../Common/utl.aspx?cmd=regrequest&sk=" + encodeURIComponent(oid + source) + "&ts=" + new Date().getTime(), false);
    x.send(null);
}

// Opens the work page of a work item (source wkitem) or of a process.
function wkcomm_showwkui(oid, source, inDialog, inECOS) {
    wkreg(oid, source);
    var arg = source == "wkitem" || source == "traceitem" ? "assign" : "proc";
    return window.open("main.aspx?" + arg + "=" + oid + "&source=" + source, "_blank");
}

// Opens a work item from a list.
function winopen(assignOID) {
    wkcomm_showwkui(assignOID, "wkitem", 0, 0);
}

// Shows a text (opinion, reason) kept in an element's title.
function viewtitle(caption, el) {
    alert(caption + "：\r\n" + (el.title || ""));
}

// Covers the page while a request runs (the lists call it before posting back); nothing to cover here.
function coverDocBody2(root) {
}
