<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CurWork_AttachFile.aspx.cs" Inherits="CurWork_AttachFile" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>附件</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // The number of attachments is shown on the work page's tab of this pane.
    function SetParentAttCount(n) {
        try { var s = parent.document.getElementById("tabspan_attach"); if (s) s.innerHTML = "附件(" + n + ")"; } catch (e) { }
    }
    // Adds attachments in the upload dialog; the list is refreshed when it is closed.
    function onadd() {
        var w = window.open("UpLoadAttach.aspx?AssignOID=" + document.getElementById("txtAssignOID").value + "&oldui=1&SecrecyLevel=" +
            document.getElementById("txtSecrecyLevel").value, "attdlg", "width=<%= windefw %>,height=<%= windefh %>,resizable=yes");
        var t = window.setInterval(function () {
            if (w && w.closed) { window.clearInterval(t); document.getElementById("btnref").click(); }
        }, 500);
        return false;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="txtReadOnly" runat="server" />
    <input type="hidden" id="txtSecrecyLevel" runat="server" />
    <input type="hidden" id="txtAssignOID" runat="server" />
    <div style="padding: 3px;">
        <asp:ImageButton ID="btnAdd" runat="server" ImageUrl="~/Images/works/btn_upload.gif" ToolTip="添加" AlternateText="添加" OnClientClick="return onadd()" OnClick="btnAdd_Click" />
        <asp:ImageButton ID="btnDelete" runat="server" ImageUrl="~/Images/works/btn_delete.gif" ToolTip="删除" AlternateText="删除" OnClientClick="return confirm('确定删除所选的附件吗？')" OnClick="btnDelete_Click" />
        <asp:ImageButton ID="btnref" runat="server" ImageUrl="~/Images/works/btn_refresh.gif" ToolTip="刷新" AlternateText="刷新" OnClick="btnref_Click" />
    </div>
    <asp:DataList ID="DataList1" runat="server" DataKeyField="DeleteFlag" CssClass="dsTable" OnItemDataBound="DataList1_ItemDataBound" OnItemCommand="DataList1_ItemCommand">
        <ItemTemplate>
            <asp:Panel ID="Panel1" runat="server" style="display: inline;"><asp:CheckBox ID="chkActualPost" runat="server" /></asp:Panel>
            <asp:Panel ID="Panel2" runat="server" style="display: inline;"><input type="checkbox" disabled /></asp:Panel>
            <asp:Label ID="lbAttachOID" runat="server" Text='<%# Eval("OID") %>' style="display: none;" />
            <img src='<%# Eval("img") %>' border="0" />
            <asp:LinkButton ID="lnkDownload" runat="server" CommandName="Download" CommandArgument='<%# Eval("OID") %>' ToolTip='<%# "【上传人员】：" + Eval("UploadUserDept") + " " + Eval("UploadUser") + "\r\n【上传时间】：" + Eval("UploadTime") + "\r\n【文件大小】：" + Eval("FileSize") %>'><asp:Label ID="lbAttachName" runat="server" Text='<%# Eval("Title") + "" + Eval("Ext") %>' /></asp:LinkButton>
            <span class="norlabel"><%# Eval("TypeDesc") %></span>
        </ItemTemplate>
    </asp:DataList>
    </form>
</body>
</html>
