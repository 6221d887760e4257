// Shared script of the dialog pages (the working-time dialog calls nothing from it).

// the text without leading and trailing white space
function Trim(s) {
    return (s == null ? "" : String(s)).replace(/^\s+|\s+$/g, "");
}

// The input dialog (Common/inputdlg.aspx) takes its value with the Enter key.
function ontxtkeypress() {
    var e = window.event;
    if (e && e.keyCode == 13) {
        e.preventDefault();
        onok();
    }
}

// The input dialog tells the page two frames above it (the form page of a work item, or itself when it stands alone)
// whether the value it gives may only be chosen, the check box it shows for a column's default value; a work item's
// form keeps nothing of it.
function setdefstktab(selonly, val) {
}

// The form page of a work item (CurWork/OldForm.aspx): its toolbar frame (barfrm) saves, prints and downloads the form shown in
// its content frame (cntfrm).
var ecocansaveoldform = true;

// The form's HTML with the values typed into its fields written into it, without the field-type map the page added
// (the form in the content frame, or the document given).
function oldformhtml(doc) {
    doc = doc || window.frames["cntfrm"].document;
    var els = doc.querySelectorAll("input, textarea, select");
    for (var i = 0; i < els.length; i++) {
        var el = els[i], type = (el.type || "").toLowerCase();
        if (el.tagName == "TEXTAREA") el.textContent = el.value;
        else if (el.tagName == "SELECT") {
            for (var j = 0; j < el.options.length; j++) {
                if (el.options[j].selected) el.options[j].setAttribute("selected", "selected"); else el.options[j].removeAttribute("selected");
            }
        }
        else if (type == "checkbox" || type == "radio") {
            if (el.checked) el.setAttribute("checked", "checked"); else el.removeAttribute("checked");
        }
        else el.setAttribute("value", el.value);
    }
    var root = doc.documentElement.cloneNode(true), scripts = root.getElementsByTagName("script");
    for (var k = scripts.length - 1; k >= 0; k--) {
        if (scripts[k].text.indexOf("/*_norvinia form schema js start_*/") == 0) scripts[k].parentNode.removeChild(scripts[k]);
    }
    return root.outerHTML;
}

// The toolbar's save button: the form goes to oldformsave.aspx; its answer (1 saved, 0 not, then the message) is shown.
function onsaveoldform() {
    var xhr = new XMLHttpRequest();
    xhr.open("POST", "oldformsave.aspx" + location.search, false);
    xhr.setRequestHeader("Content-Type", "text/plain; charset=utf-8");
    xhr.send(encodeURIComponent(oldformhtml()));
    alert(xhr.status == 200 ? xhr.responseText.substring(1) : "保存失败：" + xhr.status);
    return false;
}

// The form can't be saved here: its fields are made read-only.
function forcefrmreadonly() {
    ecocansaveoldform = false;
    var els = window.frames["cntfrm"].document.querySelectorAll("input, textarea, select");
    for (var i = 0; i < els.length; i++) {
        if (els[i].tagName == "SELECT" || els[i].type == "checkbox" || els[i].type == "radio") els[i].disabled = true; else els[i].readOnly = true;
    }
}

// The toolbar's download button: the form as a file.
function ondloldform(query) {
    window.open("oldformprtcnt.aspx?" + query + "&fordl=1");
}

// A form that can't be saved (cansave other than 1) is shown read-only.
if (/\/oldform\.aspx$/i.test(location.pathname)) {
    window.addEventListener("load", function () {
        if (!/[?&]cansave=1(&|$)/.test(location.search)) forcefrmreadonly();
    });
}

// A number box (onkeypress="IsNumeric(neg, integer digits, decimals)") lets only digits be typed, a minus sign when neg,
// and a point when it has decimals (the data-management record form).
function IsNumeric(neg, intLen, decLen) {
    var e = window.event, k = e ? (e.keyCode || e.which) : 0;
    if (k && (k < 48 || k > 57) && !(decLen > 0 && k == 46) && !(neg && k == 45)) e.returnValue = false;
}
