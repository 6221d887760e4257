<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowEditTxt.aspx.cs" Inherits="CurWork_ShowEditTxt" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <base target="_self" />
    <title><%= attachFile == null ? "" : HttpUtility.HtmlEncode(attachFile.FileName) %></title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // Leaving the page ends the editing that opening it began.
    window.onunload = function () {
        if ("<%= needEndEdit %>" == "true")
            CurWork_ShowEditTxt.EndEditAttachedFile(document.getElementById("hdAssignOID").value, document.getElementById("hdFileOID").value);
    };
    function onclose() {
        if (document.getElementById("txtCont").value != document.getElementById("hidtxtCont").value && !confirm("修改尚未保存，确定关闭吗？"))
            return false;
        window.close();
        return false;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="hdAssignOID" runat="server" />
    <asp:HiddenField ID="hdFileOID" runat="server" />
    <div style="padding: 3px; font-size: 9pt;"><%= tipstr %></div>
    <textarea id="txtCont" runat="server" rows="20" style="width: 98%;"></textarea>
    <textarea id="hidtxtCont" runat="server" style="display: none;"></textarea>
    <div style="padding: 5px; text-align: center;">
        <asp:Button ID="btnSave" runat="server" Text="保 存" CssClass="btn" OnClick="btnSave_Click" />
        <asp:Button ID="btnClose" runat="server" Text="关 闭" CssClass="btn" OnClientClick="return onclose()" />
        <asp:Label ID="TipInfo1" runat="server" ForeColor="Red" />
    </div>
    </form>
</body>
</html>
