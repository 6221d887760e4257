<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="opinion.aspx.cs" Inherits="CurWork_opinion" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <base target="_self" />
    <title><%= pageTitle %></title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // A common phrase picked from the list is added to the opinion.
    function appendopinion() {
        var ddl = document.getElementById("ddlCustomOpinion"), txt = document.getElementById("txtOpinion");
        if (ddl.value == "") return;
        txt.value = txt.value == "" ? ddl.value : txt.value + "\r\n" + ddl.value;
        ddl.selectedIndex = 0;
    }
    // Saved: the page that opened this one gets the opinion's summary (first character 1, or 0 when empty).
    function onok() {
        window.returnValue = document.getElementById("hdtxtSubOpinion").value;
        window.close();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="hdtxtSubOpinion" runat="server" />
    <div style="font-size: 10pt; font-weight: bold; padding: 5px;"><%= pageTitle %></div>
    <div style="padding: 5px; display: <%= custdisplay %>;">
        常用语：<asp:DropDownList ID="ddlCustomOpinion" runat="server" />
    </div>
    <div style="padding: 5px;">
        <asp:TextBox ID="txtOpinion" runat="server" TextMode="MultiLine" Rows="8" Width="98%" CssClass="inputbox" />
    </div>
    <div style="padding: 5px; text-align: center; display: <%= savedisplay %>;">
        <asp:Button ID="btnOK" runat="server" Text="保 存" CssClass="btn" OnClick="btnOK_Click" />
        <input type="button" class="btn" value="关 闭" onclick="window.close()" />
    </div>
    </form>
</body>
</html>
