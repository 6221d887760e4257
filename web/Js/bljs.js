// Page helpers shared by the pages of BasePageV3 (included by BasePageV3): windows, the score statistics, and the row picker of a reference column.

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

// Score statistics (eval/default.aspx): the scores of a department of the tree (ondeptclk(null): the one
// clicked) for the chosen months, item and score filter, shown under the filters (deptevals.aspx). The
// statistics keep their data in the session under evalTS; cleansks gives it up when the page is left.
var evalTS = "";
function ondeptclk(id) {
    var dept = id ? document.getElementById(id) : window.event.target;
    var frm = document.getElementById("evalfrm");
    if (!frm) {
        frm = document.createElement("iframe");
        frm.id = "evalfrm";
        frm.frameBorder = "0";
        frm.style.cssText = "width:100%;height:480px;";
        document.forms[0].appendChild(frm);
    }
    var op = document.getElementById("ddlOP").value;
    if (op == "<" || op == ">") op += " " + (parseFloat(document.getElementById("txtOPVal").value) || 0);
    var prop = document.getElementById("ddlProperty");
    cleansks();
    evalTS = String(new Date().getTime());
    frm.src = "deptevals.aspx?dept=" + dept.getAttribute("value") + "&n=" + encodeURIComponent(dept.title) +
        "&sdt=" + document.getElementById("ddlStartDay").value + "&edt=" + document.getElementById("ddlEndDay").value +
        "&prop=" + prop.value + "&propn=" + encodeURIComponent(prop.options[prop.selectedIndex].text) +
        "&op=" + encodeURIComponent(op) + "&ts=" + evalTS + "&pw=" + frm.clientWidth;
}

function cleansks() {
    try {
        if (evalTS != "") eval_default.RemoveEvalDataSessions(evalTS);
    } catch (e) { }
}

// The row picker of a reference column (common/selallrefcolsval.aspx): row i chosen, the dialog hands back the value of
// each field the page lists (elids, the fields of the form; elrefcols, the referenced table's column of each), read from
// the row's cells (id r<i>_<column>), as { field id: value }.
function onsel(i) {
    var vals = {};
    for (var k = 0; k < elids.length; k++) {
        var td = document.getElementById("r" + i + "_" + elrefcols[k]);
        if (td) vals[elids[k]] = td.textContent.replace(/^[\s\u00a0]+|[\s\u00a0]+$/g, "");
    }
    window.returnValue = vals;
    window.close();
}
