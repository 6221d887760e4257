<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="uf.aspx.cs" Inherits="DepAdmin_scheming_uf" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>添加计划任务附件</title>
    <base target="_self" />
    <link href="./edit.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function onclosewin(name) { window.returnValue = name; window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
    <div style="padding: 5px;">请选择文件(大小不能超过<%= maxfsize %>)：</div>
    <div style="padding: 5px;">
        <input id="file1" name="file" runat="server" style="width: 99%;" type="file" />
        <asp:TextBox ID="txtTitle" runat="server" Width="99%"></asp:TextBox>
    </div>
    <div style="padding: 5px;"><asp:CheckBox ID="chkReadOnly" runat="server" Text="只读" /></div>
    <div style="padding: 5px; text-align: center;">
        <asp:Button ID="btnOK" runat="server" CssClass="buttoncss" Text="添 加" OnClick="btnOK_Click" />
        <asp:Button ID="btnCancel" runat="server" CssClass="buttoncss" OnClientClick="window.close();return false;" Text="取 消" />
    </div>
    </form>
</body>
</html>
