// Page helpers shared by the portal pages (included by BasePage): windows, style sheets, the left menus, date boxes and checks.

// Opens a page in a new window of the given size.
function openwindow(url, name, width, height) {
    var w = parseInt(width, 10) || 600, h = parseInt(height, 10) || 400;
    var left = (screen.availWidth - w) / 2, top = (screen.availHeight - h) / 2;
    return window.open(url, name || '', 'width=' + w + ',height=' + h + ',left=' + left + ',top=' + top + ',resizable=yes,scrollbars=yes,status=no,toolbar=no,menubar=no');
}

// Opens a dialog page (lock screen, password change); the page closes it with CloseModalWin().
function openWin(url, title, size, flag) {
    var win = openwindow(url, '', 420, 260);
    if (win) { try { win.focus(); } catch (e) { } }
    return win;
}

// Closes the dialog window opened by openWin.
function CloseModalWin() {
    window.close();
}

// Shown by a dialog page after it did its work (the page registers ShowMessage('...')): closes the dialog with a result.
// Pages that show it otherwise define their own.
if (!window.ShowMessage) {
    window.ShowMessage = function (msg) {
        alert(msg.replace(/\\n/g, "\n"));
        window.returnValue = 1;
        window.close();
    };
}

// The site's root address, from this script's own (<root>/Js/CurWork/Include_Script0.js).
var SiteRoot = document.currentScript.src.replace(/Js\/CurWork\/Include_Script0\.js.*$/i, "");

// Adds the style sheet <root>CSS/<name> to the page.
function LoadCss(root, name) {
    var link = document.createElement("link");
    link.rel = "stylesheet";
    link.type = "text/css";
    link.href = root + "CSS/" + name;
    document.getElementsByTagName("head")[0].appendChild(link);
}

// The entries of the left menus, by menu page: [Flag, title, page from the site root, in the drafts block, frame].
// Flag n (Frame.aspx?Flag=n, Index.aspx?Flag=n) opens the entry with the menu; 0 is none. An entry of the
// drafts block shows only to users who may start processes (draftLinkAttr of Menu.aspx). A page opens in MainFrame;
// a module with its own menu and MainFrame opens in place of the portal's frames (MiddleFrame), as the consoles' menus do;
// the knowledge library, whose pages reach its folder tree through top, opens in a window of its own (_blank).
var MenuItems = {
    "menu.aspx": [
        [0, "新建工作", "CurWork/NewBizWork.aspx", true],
        [0, "草稿箱", "CurWork/WorkDraft.aspx", true],
        [2, "待签收工作", "CurWork/WorkWait.aspx"],
        [3, "在办工作", "CurWork/AcceptedWork.aspx"],
        [0, "收回工作", "CurWork/SubmittedWork.aspx"],
        [0, "工作检索", "CurWork/WorkSearch.aspx"],
        [0, "个人助理", "PersonalAssistant/Index.aspx", false, "MiddleFrame"],
        [0, "通知公告", "BulletinNotice/Index.aspx", false, "MiddleFrame"],
        [0, "公告栏", "notice/def.aspx", false, "MiddleFrame"],
        [0, "通讯录", "contacts/list.aspx"],
        [0, "在线人员", "OnlineUser/Index.aspx", false, "MiddleFrame"],
        [0, "计划任务", "scheming/list.aspx"],
        [0, "知识共享", "pubfile/def.aspx", false, "_blank"],
        [6, "收到的督办", "HastnManager/HastnAccepted.aspx"],
        [0, "发出的督办", "HastnManager/HastnSended.aspx"]
    ],
    "bulletinnotice/left.aspx": [
        [0, "待发布公告", "BulletinNotice/NoticeWaitIssue.aspx"],
        [0, "已发布公告", "BulletinNotice/NoticeSearchIssue.aspx"],
        [0, "公告查询", "BulletinNotice/noticesearchread.aspx"]
    ]
};

// Writes the menu of this page as links into their frames, and opens the entry that hidSetClick names.
function SetInfo() {
    var page = location.pathname.substring(SiteRoot.replace(/^\w+:\/\/[^\/]*/, "").length).toLowerCase();
    var items = MenuItems[page] || [];
    var nav = document.getElementById("leftNav") || document.forms[0];
    var flag = document.getElementById("hidSetClick").value;
    for (var i = 0; i < items.length; i++) {
        var div = document.createElement("div");
        var a = document.createElement("a");
        div.className = "LeftDiv1";
        a.href = SiteRoot + items[i][2];
        a.target = items[i][4] || "MainFrame";
        a.textContent = items[i][1];
        a.onclick = function () { SelectMenuLink(this); };
        div.appendChild(a);
        (items[i][3] ? nav.previousElementSibling : nav).appendChild(div);
        if (flag > 0 && items[i][0] == flag) a.click();
    }
}

// Marks the clicked menu link.
function SelectMenuLink(a) {
    var divs = document.getElementsByClassName("LeftDiv1Sel");
    while (divs.length > 0) divs[0].className = "LeftDiv1";
    a.parentNode.className = "LeftDiv1Sel";
}

// Date boxes (onclick="ShowDateControl(this)"): a month under the box; a click on a day writes yyyy-MM-dd.
function ShowDateControl(obj) {
    var m = /^(\d{4})-(\d{1,2})-(\d{1,2})$/.exec(obj.value);
    var div = document.getElementById("divDateControl");
    if (!div) {
        div = document.createElement("div");
        div.id = "divDateControl";
        div.style.cssText = "position:absolute;z-index:1000;background:#fff;border:1px solid #93BEE2;font-size:12px;";
        document.body.appendChild(div);
    }
    var r = obj.getBoundingClientRect();
    div.style.left = (r.left + window.pageXOffset) + "px";
    div.style.top = (r.bottom + window.pageYOffset) + "px";
    DrawDateControl(div, obj, m ? new Date(m[1], m[2] - 1, 1) : new Date());
}

function DrawDateControl(div, obj, d) {
    var y = d.getFullYear(), mon = d.getMonth(), pad = function (n) { return (n < 10 ? "0" : "") + n; };
    var html = "<table cellspacing='0' cellpadding='3'><tr><td><a href='javascript:'>&lt;</a></td><td colspan='5' align='center'>" +
        y + "-" + pad(mon + 1) + "</td><td><a href='javascript:'>&gt;</a></td></tr><tr><td>日</td><td>一</td><td>二</td><td>三</td><td>四</td><td>五</td><td>六</td></tr><tr>";
    var first = new Date(y, mon, 1).getDay(), days = new Date(y, mon + 1, 0).getDate();
    for (var i = 0; i < first; i++) html += "<td></td>";
    for (var day = 1; day <= days; day++) {
        html += "<td align='center'><a href='javascript:'>" + day + "</a></td>" + ((first + day) % 7 == 0 ? "</tr><tr>" : "");
    }
    div.innerHTML = html + "</tr><tr><td colspan='7' align='center'><a href='javascript:'>清除</a> <a href='javascript:'>关闭</a></td></tr></table>";
    var links = div.getElementsByTagName("a");
    links[0].onclick = function () { DrawDateControl(div, obj, new Date(y, mon - 1, 1)); };
    links[1].onclick = function () { DrawDateControl(div, obj, new Date(y, mon + 1, 1)); };
    for (var k = 2; k < links.length - 2; k++) {
        links[k].onclick = function () { obj.value = y + "-" + pad(mon + 1) + "-" + pad(this.textContent); div.style.display = "none"; };
    }
    links[links.length - 2].onclick = function () { obj.value = ""; div.style.display = "none"; };
    links[links.length - 1].onclick = function () { div.style.display = "none"; };
    div.style.display = "block";
}

// A date box holds a date (yyyy-MM-dd) or nothing.
function CheckDateByText(obj) {
    var m = /^(\d{4})-(\d{1,2})-(\d{1,2})$/.exec(obj.value);
    if (obj.value != "" && !(m && new Date(m[1], m[2] - 1, m[3]).getDate() == m[3])) {
        alert("日期格式应为 yyyy-MM-dd");
        obj.value = "";
        return false;
    }
    return true;
}

// The work statistics' time range (radByMonth, radByYear, radBYUser): the year and month lists, or the two date boxes.
function showdate() {
    var custom = document.getElementById("radBYUser").checked;
    document.getElementById("userTime").style.display = custom ? "" : "none";
    document.getElementById("spYear").style.display = custom ? "none" : "";
    document.getElementById("spMonth").style.display = document.getElementById("radByMonth").checked ? "" : "none";
}

// A time range of the user's own (radBYUser) needs both dates.
function CheckDateContent() {
    if (document.getElementById("radBYUser").checked && (document.getElementById("txtStartDate").value == "" || document.getElementById("txtEndDate").value == "")) {
        alert("请选择开始和结束日期。");
        return false;
    }
    return true;
}

// A date box that only the picker fills (NewAssistant.regDateTimeTextBoxNoInput), checked when it is left.
function dtjs_CheckDate() {
    var e = window.event;
    return CheckDateByText(e.srcElement || e.target);
}

// The page's date boxes hold dates, and the first is not after the second.
function CheckDateBoxes() {
    var boxes = [], inputs = document.getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++) {
        if ((inputs[i].getAttribute("onblur") || "").indexOf("CheckDateByText") >= 0) {
            if (!CheckDateByText(inputs[i])) return false;
            boxes.push(inputs[i].value.replace(/-(\d)\b/g, "-0$1"));
        }
    }
    if (boxes.length > 1 && boxes[0] != "" && boxes[1] != "" && boxes[0] > boxes[1]) {
        alert("开始日期不能晚于结束日期。");
        return false;
    }
    return true;
}

// Searches and the personal information: the date boxes, and the user's name where the page has one.
function CheckUserInfo() {
    var name = document.getElementById("txtName");
    if (name != null && name.value.replace(/^\s+|\s+$/g, "") == "") {
        alert("用户姓名不能为空。");
        return false;
    }
    return CheckDateBoxes();
}

function CheckSubmit() {
    return CheckDateBoxes();
}

// Personal information: an e-mail address or nothing (clears it).
function emailcheck() {
    var mail = document.getElementById("txtEmail").value.replace(/^\s+|\s+$/g, "");
    if (mail != "" && !/^[^@\s'"]+@[^@\s'"]+\.[^@\s'"]+$/.test(mail)) {
        alert("电子邮件地址无效。");
        return false;
    }
    return true;
}

// Personal information: a mobile number of at least ten digits, or nothing (clears it).
function phonecheck(no) {
    no = no.replace(/^\s+|\s+$/g, "");
    if (no != "" && !/^\d{10,}$/.test(no)) {
        alert("请输入有效手机号码。");
        return false;
    }
    return true;
}

// Personal information: asks before the duty state changes (the button names the change).
function confirmjobstate() {
    return confirm("确定要" + document.getElementById("btnUpdateJobState").value + "吗？");
}

// The search boxes of the work lists: the text without leading and trailing spaces.
function CheckTextValue(obj) {
    obj.value = obj.value.replace(/^\s+|\s+$/g, "");
    return true;
}

// Number boxes (onkeypress="IsNumeric(neg, intLen, decLen)"): digits only, a decimal point when decLen > 0, a minus sign
// when neg. Pages that have their own keep it.
if (!window.IsNumeric) {
    window.IsNumeric = function (neg, intLen, decLen) {
        var e = window.event, k = e ? (e.keyCode || e.which) : 0;
        if (k && (k < 48 || k > 57) && !(decLen > 0 && k == 46) && !(neg && k == 45)) e.returnValue = false;
    };
}

// The hour and minute boxes of a time limit (onblur="checkHour(23)", onblur="checkMinute(59)"): empty, or a number
// from 0 to max. Pages that have their own keep them.
if (!window.checkHour) {
    window.checkHour = window.checkMinute = function (max) {
        var o = window.event.target, v = parseInt(o.value, 10);
        if (o.value != "" && (isNaN(v) || v < 0 || v > max)) {
            alert("请输入0到" + max + "之间的数。");
            o.value = "";
        }
    };
}

// A step's information (the work lists' 所处环节 links); pages that have their own keep it.
if (!window.viewactinfo) {
    window.viewactinfo = function (actOID) {
        window.open(SiteRoot + "common/getCSinfo.aspx?type=AI&act=" + actOID, "actinfo", "width=420,height=300,resizable=yes");
    };
}

// A process's flow diagram (the subject links of the trace and delay lists); pages that have their own keep it.
if (!window.ShowProcImg) {
    window.ShowProcImg = function (procOID) {
        window.open(SiteRoot + "flow/flowimg.aspx?proc=" + procOID, "_blank");
    };
}

// A step of a flow's definition (the step links of the submit dialogs).
function viewactinfo2(bizDefOID, actID) {
    window.open(SiteRoot + "common/getCSinfo.aspx?type=A&bizdef=" + bizDefOID + "&actid=" + encodeURIComponent(actID), "actinfo", "width=420,height=300,resizable=yes");
}

// Shows the whole text of a shortened cell (its title).
function viewtitle(caption, obj) {
    alert(caption + "：\r\n\r\n" + obj.title);
}

// Digits only in the page-number box.
function onlynumber() {
    var e = window.event;
    if (e && (e.keyCode < 48 || e.keyCode > 57)) {
        e.returnValue = false;
        if (e.preventDefault) e.preventDefault();
    }
}

// Departments' fixed flows (Common/ShowDepBusinessCatalog/Main.aspx): the flows of one department.
function ShowDepFixedWF(deptOID, deptName) {
    openwindow("deptwfs.aspx?oid=" + deptOID + "&name=" + encodeURIComponent(deptName), "", 800, 500);
}

// Keeps letters, digits, Chinese characters and the characters given in a text box.
function RemoveInvalidCharsInTextBox(obj, allowed) {
    var text = "";
    for (var i = 0; i < obj.value.length; i++) {
        var c = obj.value.charAt(i);
        if (/[0-9A-Za-z\u4e00-\u9fa5]/.test(c) || allowed.indexOf(c) >= 0) text += c;
    }
    obj.value = text;
}
