<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ParallelActs.aspx.cs" Inherits="CurWork_SelectHandler_ParallelActs" %>
<script type="text/javascript">
// The page builds its controls in code (ParallelActs.2.aspx.cs); this is its script.
// Chooses the handlers of branch row n in a picker; its answer ("post:user:name|...") goes into the row's hidden field.
function ShowWindow(url, width, height, fieldID, linkID) {
    var w = window.open(url, "seluser" + fieldID, "width=" + width + ",height=" + height + ",resizable=yes,scrollbars=yes");
    var t = window.setInterval(function () {
        if (w && w.closed) {
            window.clearInterval(t);
            if (w.returnValue) {
                document.getElementById(fieldID).value = w.returnValue;
                var names = [];
                var items = String(w.returnValue).split("|");
                for (var i = 0; i < items.length; i++) names.push(items[i].split(":")[2]);
                document.getElementById(linkID).innerText = names.join(",");
            }
        }
    }, 500);
}
function IsNumeric(neg, intLen, decLen) {
    var e = window.event, k = e ? (e.keyCode || e.which) : 0;
    if (k && (k < 48 || k > 57)) e.returnValue = false;
}
function checkRange(o, max) {
    var v = parseInt(o.value, 10);
    if (o.value != "" && (isNaN(v) || v < 0 || v > max)) { alert("请输入0到" + max + "之间的数。"); o.value = ""; }
}
function checkHour(max) { checkRange(window.event.target, max); }
function checkMinute(max) { checkRange(window.event.target, max); }
</script>
