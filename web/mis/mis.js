// Data management pages: post a command back (fieldCmd/fieldArg), open records and tables.
var selTbName = "";

function postCmd(cmd, arg) {
    document.getElementById("fieldCmd").value = cmd;
    document.getElementById("fieldArg").value = arg;
    document.forms[0].submit();
}
function onsort(col) { postCmd("sort", col); }
function ondel(oid) { if (confirm("确定要删除这条记录吗？")) postCmd("del", oid); }
function onviewrec(tb, oid) {
    window.open("details.aspx?tb=" + encodeURIComponent(tb) + "&o=" + oid, "_blank");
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
