// The statistics pages (common/delayeditems, bktimes, rjtimes): counting by department or by user, choosing them and
// the flow in a dialog (Biz/seldept.aspx, Biz/seldeptuser.aspx, Biz/selbiz.aspx over Js/ModalDialog.js), the export,
// and the links of the rows. The page sets rootDeptOID (the department the user may count in).

var wkstatsRoot = document.currentScript.src.replace(/Js\/CurWork\/wkstats\.js.*$/i, "");

function wkstats_el(id) { return document.getElementById(id); }

function checksels() { return true; }

// Counting by user or by department: the choice starts again from the whole department.
function onseltypechange() {
    var byUser = wkstats_el("rdByUser").checked;
    wkstats_el("hdLastSelType").value = byUser ? "1" : "0";
    wkstats_el("btnSelDeptOrUser").value = byUser ? "选择人员" : "选择部门";
    wkstats_el("hdSelDeptOrUserOID").value = byUser ? "" : rootDeptOID;
    wkstats_el("txtDeptOrUserName").value = "(全部)";
}

function wkstats_dialog(title, url, onvalue) {
    var dlg = createMDIWindow(title, 420, 480);
    dlg.setURL(wkstatsRoot + url);
    dlg.setMask(true);
    dlg.setCloseHandler(function (d, v) { if (v != null && v !== undefined) onvalue(v); });
    dlg.show();
    return false;
}

function onseldeptoruser() {
    if (wkstats_el("rdByUser").checked) {
        return wkstats_dialog("选择人员", "Biz/seldeptuser.aspx?rootoid=" + rootDeptOID, function (v) {
            var u = String(v).split(",");
            wkstats_el("hdSelDeptOrUserOID").value = v == "" ? "" : u[0];
            wkstats_el("txtDeptOrUserName").value = v == "" ? "(全部)" : u[1];
        });
    }
    return wkstats_dialog("选择部门", "Biz/seldept.aspx?rootoid=" + rootDeptOID, function (v) {
        wkstats_el("hdSelDeptOrUserOID").value = v == "" ? rootDeptOID : v[0];
        wkstats_el("txtDeptOrUserName").value = v == "" ? "(全部)" : v[1];
    });
}

function onselbiz() {
    return wkstats_dialog("选择流程", "Biz/selbiz.aspx?dept=" + rootDeptOID, function (v) {
        wkstats_el("hdSelBizOID").value = v[0];
        wkstats_el("txtBizName").value = v[1];
    });
}

// The export goes as UTF-8 (the hidden field hdUTF8).
function onexport(count) {
    var f = wkstats_el("hdUTF8");
    if (f) f.value = "1";
    return count > 0;
}

function showdetail(procOID, oid) { ShowTraceEntryList(procOID); }
function view_delayreason(assignOID) { alert(wkstats_el("hdtxt_dr_" + assignOID).value); }
function modifyactlmtdt(assignOID) { wkprocs_open("common/lmtdt.aspx?assign=" + assignOID); }
function onduban(procOID, subject, userOID, userName, assignOID) { wkprocs_open("HastnManager/SendHastnInfo.aspx?assign=" + assignOID); }
function wkcomm_viewactinfo2(bizDefOID, actID) { wkprocs_open("common/getCSinfo.aspx?type=A&bizdef=" + bizDefOID + "&actid=" + encodeURIComponent(actID)); }
