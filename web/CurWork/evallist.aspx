<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="evallist.aspx.cs" Inherits="CurWork_evallist" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>给呈送人评分</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    var forceEvalCount = <%= forceEvalCount %>;
    // Scores one submitter in evalperf.aspx; its score (empty when cleared) replaces the link's text.
    function doeval(elid, assignOID, userOID, postOID, actid) {
        var url = "evalperf.aspx?proc=<%= procOID %>&assign=" + assignOID + "&user=" + userOID + "&post=" + postOID +
            "&scorerAssign=<%= scorerAssignOID %>&scorer=<%= scorerOID %>&biz=<%= bizOID %>&bizdef=<%= bizDefOID %>&actid=" + encodeURIComponent(actid);
        var w = window.open(url, "_blank", "width=560,height=420,resizable=yes,scrollbars=yes");
        var t = window.setInterval(function () {
            if (w.closed) {
                window.clearInterval(t);
                if (w.returnValue != null && w.returnValue !== undefined)
                    document.getElementById(elid).innerHTML = w.returnValue == "" ? "<%= natxt %>" : "&nbsp;" + w.returnValue + "&nbsp;";
            }
        }, 300);
    }
    // Whether every submitter that must be scored has been scored.
    function allforceevaluated() {
        for (var i = 0; i < forceEvalCount; i++) {
            if (document.getElementById("hlevalf" + i).innerHTML == "<%= natxt %>") return false;
        }
        return true;
    }
    </script>
</head>
<body style="margin: 5px;">
    <form id="form1" runat="server">
    <div style="width: 100%; overflow: auto;"><%= evalListHtml %></div>
    </form>
</body>
</html>
