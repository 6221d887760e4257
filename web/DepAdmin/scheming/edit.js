// Scheduled task (edit.aspx): the flow, the executors and people to inform, the schedule, the attachments and
// the texts. Pickers open in a dialog over the page (Js/ModalDialog.js); what they answer goes back in the
// hidden fields that the page's buttons read (txtSelBiz, txtUserToAdd, txtDelayUserToAdd, txtAttachToAdd).

function el(id) { return document.getElementById(id); }

function queryValue(name) {
    var m = new RegExp("[?&]" + name + "=([^&]*)").exec(location.search);
    return m ? decodeURIComponent(m[1]) : "";
}

// Opens a picker; a value it answers goes to onvalue.
function pick(title, url, width, height, onvalue) {
    var dlg = createMDIWindow(title, width, height);
    dlg.setURL(url);
    dlg.setMask(true);
    dlg.setCloseHandler(function (d, value) { if (value) onvalue(value); });
    dlg.show();
    return false;
}

// The flow the task starts: "[oid]name" in txtSelBiz, read by lkbtnSelBiz.
function selbiz() {
    return pick("选择流程", "../../Biz/selbiz.aspx?dept=" + queryValue("d"), 360, 480, function (v) {
        if (v[0] <= 0) return;
        el("txtSelBiz").value = "[" + v[0] + "]" + v[1];
        __doPostBack("lkbtnSelBiz", "");
    });
}

// An executor and his post: "userOID:userName:postOID:postName:postDeptOID:postDeptPath" in txtUserToAdd.
// The picker answers "postOID:userOID:name"; the post's name is the one the site's selection text gives
// (asyncutl/utl.aspx translatepostusers: "name【department path：post】").
function addtaskuser() {
    return pick("选择执行人", "../../SelectOptions/SelectDepPostUserIndex.aspx?CheckType=single&depOid=" + selUserRootDeptOID, 760, 460, function (v) {
        var a = v.split(":");
        var x = new XMLHttpRequest();
        x.open("POST", "../../asyncutl/utl.aspx", false);
        x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
        x.send("cmd=translatepostusers&sp=%7C&selusers=" + encodeURIComponent(v));
        var post = /：([^：】]*)】/.exec(x.responseText);
        el("txtUserToAdd").value = [a[1], a[2], a[0], post ? post[1] : "", 5000, ""].join(":");
        __doPostBack("btnAddUser", "");
    });
}

function removetaskuser() {
    return el("listUsers").selectedIndex >= 0;
}

// A user told of delays: "userOID,name" in txtDelayUserToAdd (the picker answers "OID,ID【NAME】").
function adddelayuser() {
    return pick("选择用户", "../../Common/UserControl/SelectUser/Index.aspx?DEPOID=" + rootDeptOID, 600, 480, function (v) {
        el("txtDelayUserToAdd").value = v;
        __doPostBack("btnAddDelayUser", "");
    });
}

function removedelayuser() {
    return el("listDelayUsers").selectedIndex >= 0;
}

// Every n days (0), weeks (1) or the chosen months (2).
function setIntervalType(n) {
    el("ddlEveryDayCount").disabled = n != 0;
    el("ddlEveryWeekCount").disabled = n != 1;
    el("divMonthSettings").style.display = n == 2 ? "block" : "none";
}

// In the month: a day (0) or the first/last of a weekday (1).
function setMonthDayType(n) {
    el("ddlDayOfMonth").disabled = n != 0;
    el("ddlMonthWhichWeek").disabled = n != 1;
    el("ddlMonthWeeks").disabled = n != 1;
}

function confirmsave() {
    return confirm("确定要保存该计划任务吗？");
}

function confirmpreview() {
    return true;
}

// After btnPreview: the task as set here, with its next runs (view.aspx reads it from the session).
function onpreview() {
    window.open("view.aspx", "_blank");
}

// After saving: the task already started a flow today; clearlastdraft=1 lets the next run of today start one.
function confirmclearlastdraft(nextTime, lastTime) {
    if (confirm("该任务今天" + lastTime + "已自动发起过，下次执行时间为今天" + nextTime + "。\r\n要作废最后一次自动发起的记录，使今天" + nextTime + "仍然发起吗？")) {
        el("clearlastdraft").value = "1";
        document.forms[0].submit();
    }
}

function ontest() {
    return confirm("测试将立即自动发起一份业务，确定吗？");
}

// Receiving departments and users of the flows started for each receiver: comma separated OIDs.
function onseldepts() {
    return pick("设置接收部门", "todepts.aspx?oids=" + el("txtToDeptOIDs").value, 420, 520, function (v) { el("txtToDeptOIDs").value = v; });
}

function onselusers() {
    return pick("设置接收人", "tousers.aspx?oids=" + el("txtToUserOIDs").value, 620, 520, function (v) { el("txtToUserOIDs").value = v; });
}

// An uploaded attachment of the task (taskOID, written by the page: a task just saved has it, its address not): its
// file name in txtAttachToAdd (uf.aspx answers it).
function addtaskattach() {
    return pick("添加附件", "uf.aspx?o=" + taskOID, 420, 200, function (v) {
        el("txtAttachToAdd").value = v;
        __doPostBack("btnAddAttach", "");
    });
}

function removetaskattach() {
    return el("listAttach").selectedIndex >= 0 && confirm("确定要删除该附件吗？");
}

function dltaskattach() {
    return el("listAttach").selectedIndex >= 0;
}

// "自动生成" replaces the text of message n.
function confirmgentxt(n) {
    var box = el(["txtInformIMContent", "txtDelayIMContent1", "txtDelayIMContent2"][n]);
    return box.value == "" || confirm("将替换已有的内容，确定吗？");
}

// The interval of the notices, in minutes.
function checkinterval() {
    var box = el("txtInformInterval");
    if (!/^\d+$/.test(box.value)) {
        alert("请输入分钟数。");
        box.value = "1440";
    }
}
