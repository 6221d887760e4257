// Script of a work item's form (CurWork/oldformcnt.aspx): forms include it as formscript.js (the form designer puts the
// file beside the forms it edits), and the form page writes the schema of the form's bound columns before it when the form
// can be saved: _tbSchema['TABLE.COLUMN'] = [name, type, precision, scale, nullable, reference table, reference column,
// chosen values only]. A field bound to a column (tbcolname) opens its helper on a double click, in a dialog over the form
// (Js/ModalDialog.js): a column of a dictionary or of listed items, common/seldicitem.aspx; a column of another table,
// common/selallrefcolsval.aspx (the row chosen fills each field bound to a column of that table); another text box,
// Common/inputdlg.aspx; a text area shows its text in common/showtxt.aspx (whose button hands the text back while the form
// can be changed). A field whose column takes chosen values only is not typed into and shows "<双击选择数据>" while empty.

var _fmroot = document.currentScript.src.replace(/CurWork\/formscript\.js.*$/i, "");
var _fmpickhint = "<双击选择数据>";
document.write('<script type="text/javascript" src="' + _fmroot + 'Js/ModalDialog.js"><\/script>');

// the schema of the field's column, or null
function _fmschema(el) {
    var col = (el.getAttribute("tbcolname") || "").toUpperCase();
    return typeof _tbSchema != "undefined" && _tbSchema[col] ? _tbSchema[col] : null;
}

function _fmvalue(el) {
    return el.value == _fmpickhint ? "" : el.value;
}

// Opens a helper page, no larger than the form's frame; a value it hands back goes to onvalue, when given.
function _fmopen(title, url, width, height, onvalue) {
    var dlg = createMDIWindow(title, Math.min(width, document.documentElement.clientWidth), Math.min(height, document.documentElement.clientHeight));
    dlg.setURL(_fmroot + url);
    dlg.setMask(true);
    dlg.setCloseHandler(function (d, value) { if (onvalue && value !== undefined && value !== null) onvalue(value); });
    dlg.show();
}

function _fmondblclick() {
    var el = this, s = _fmschema(el), col = (el.getAttribute("tbcolname") || "").toUpperCase().split(".");
    if (el.tagName == "TEXTAREA") {
        _fmopen(s ? s[0] : "", "common/showtxt.aspx?title=" + encodeURIComponent(s ? s[0] : "") +
            "&ctrlcode=" + encodeURIComponent("parent.document.getElementById('" + el.id + "')") + "&valcode=ctrl.value" +
            (el.readOnly ? "&nobt=1" : "&bt=" + encodeURIComponent("确定")), 480, 300);
        return;
    }
    if (el.readOnly || el.disabled || !s) return;
    var q = "tb=" + encodeURIComponent(col[0]) + "&col=" + encodeURIComponent(col[1]) + "&val=" + encodeURIComponent(_fmvalue(el));
    if (s[5] == "CON_DICITEMS" || s[5] == "SPECIFIEDITEMS") {
        _fmopen(s[0], "common/seldicitem.aspx?" + q, 360, 140, function (v) { el.value = v; });
    } else if (s[5] != "") {
        var els = document.querySelectorAll("[tbcolname]");
        for (var i = 0; i < els.length; i++) {
            var o = _fmschema(els[i]);
            if (o && o[5] == s[5] && els[i].id) q += "&id" + encodeURIComponent(els[i].id) + "=" + encodeURIComponent(o[6]);
        }
        _fmopen(s[0], "common/selallrefcolsval.aspx?reftb=" + encodeURIComponent(s[5]) + "&thisid=" + encodeURIComponent(el.id) + "&" + q, 640, 420,
            function (v) {
                for (var id in v) {
                    var f = document.getElementById(id);
                    if (f) f.value = v[id];
                }
            });
    } else {
        _fmopen(s[0], "Common/inputdlg.aspx?colhead=" + encodeURIComponent(s[0]) + "&colval=" + encodeURIComponent(el.value) +
            "&notnull=" + (s[4] == 0 ? 1 : 0), 400, 90, function (v) { el.value = v; });
    }
}

// Keys other than Enter and Tab don't type into a field that takes chosen values only.
function _fmonkeydown(e) {
    if (e.keyCode == 13 || e.keyCode == 9 || this.readOnly) return true;
    alert("请双击本输入框来选择数据。");
    e.preventDefault();
    return false;
}

document.addEventListener("DOMContentLoaded", function () {
    var els = document.querySelectorAll("input[tbcolname], textarea[tbcolname]");
    for (var i = 0; i < els.length; i++) {
        var el = els[i], s = _fmschema(el);
        if (el.tagName == "INPUT" && (el.type || "text").toLowerCase() != "text") continue;
        el.addEventListener("dblclick", _fmondblclick);
        if (s && s[5] != "" && s[7] == 1 && el.tagName == "INPUT") {
            el.addEventListener("keydown", _fmonkeydown);
            if (el.value == "") el.value = _fmpickhint;
        }
    }
});
