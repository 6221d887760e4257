<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showtxt.aspx.cs" Inherits="common_showtxt" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <base target="_self" />
    <title><%= pageTitle %></title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // ctrlcode names the control of the opener the text belongs to, valcode the text shown.
    var ctrl = null;
    try { ctrl = eval('<%= ctrlcode %>'); } catch (e) { }
    window.onload = function () {
        try { document.getElementById("txtVal").value = eval('<%= valcode %>'); } catch (e) { }
    };
    // The button hands the text back to that control.
    function onbt() {
        try { if (ctrl) ctrl.value = document.getElementById("txtVal").value; } catch (e) { }
        window.returnValue = document.getElementById("txtVal").value;
        window.close();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div style="padding: 5px;">
        <textarea id="txtVal" rows="12" style="width: 98%;"></textarea>
    </div>
    <div style="padding: 5px; text-align: center;">
        <% if (hasbt) { %><input type="button" class="btn" value="<%= btstr %>" onclick="onbt()" /><% } %>
        <input type="button" class="btn" value="关 闭" onclick="window.close()" />
    </div>
    </form>
</body>
</html>
