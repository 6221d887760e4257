// Data management pages: post a command back (fieldCmd/fieldArg), open records and tables.
var selTbName = "";

function postCmd(cmd, arg) {
    document.getElementById("fieldCmd").value = cmd;
    document.getElementById("fieldArg").value = arg;
    document.forms[0].submit();
}
// Opens url in an in-page dialog (Js/ModalDialog.js); onclose gets what the page in it hands back (window.returnValue).
function misdlg(title, url, width, height, onclose) {
    var dlg = createMDIWindow(title, width, height);
    dlg.setURL(url);
    dlg.setMask(true);
    dlg.setCloseHandler(function (d, value) { if (onclose) onclose(value); });
    dlg.show();
    return false;
}
// the search's time boxes emptied (logs.aspx)
function resetctrlvals() {
    document.getElementById("txtSearchDTFrom").value = '';
    document.getElementById("txtSearchDTTo").value = '';
    document.getElementById("ddlStartTimeHH").selectedIndex = 0;
    document.getElementById("ddlStartTimeMM").selectedIndex = 0;
    document.getElementById("ddlEndTimeHH").selectedIndex = 0;
    document.getElementById("ddlEndTimeMM").selectedIndex = 0;
}
function onsort(col) { postCmd("sort", col); }
function ondel(oid) { if (confirm("确定要删除这条记录吗？")) postCmd("del", oid); }
// A record's form (details.aspx answers "1" when it saved it): the list shows it again.
function onviewrec(tb, oid) {
    misdlg("数据详情", "details.aspx?tb=" + encodeURIComponent(tb) + "&o=" + oid, 700, 500, function (v) {
        if (v == "1" && document.getElementById("fieldCmd")) postCmd("reload", "");
    });
}
function onviewlnktb(tb, reftb, refrec, refcol) {
    window.open("tbdata.aspx?tb=" + encodeURIComponent(tb) + "&reftb=" + encodeURIComponent(reftb) + "&refrec=" + refrec + "&refcol=" + encodeURIComponent(refcol), "_blank");
}
function setSelCat(oid, path) {
    document.getElementById("misTitle").innerText = path;
}
function setSelTb(tb, catPath, cnname) {
    selTbName = tb;
    document.getElementById("misTitle").innerText = catPath + " >> " + cnname;
    document.getElementById("frmcnt").src = "tbdata.aspx?tb=" + encodeURIComponent(tb);
}
