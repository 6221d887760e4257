<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ParallelActs.aspx.cs" Inherits="CurWork_SelectHandler_ParallelActs" %>
<script type="text/javascript">
// The page builds its controls in code (ParallelActs.ControlTree.aspx.cs); this is its script.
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
</script>
