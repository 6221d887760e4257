<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="rnf.aspx.cs" Inherits="pubfile_rnf" ValidateRequest="false" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>重命名文件</title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../Js/util.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div style="width: 100%; padding-left: 5px; padding-top: 10px; font-size: 9pt;">
        旧名称：
    </div>
    <div style="width: 100%; height: 25px; padding-left: 5px; font-size: 9pt;">
        <asp:TextBox ID="txtOldName" runat="server" ReadOnly="true" CssClass="inputTxtRw95p"></asp:TextBox>
    </div>
    <div style="width: 100%; padding-left: 5px; font-size: 9pt;">
        新名称：
    </div>
    <div style="width: 100%; height: 25px; padding-left: 5px; font-size: 9pt;">
        <asp:TextBox ID="txtNewName" runat="server" Width="95%" CssClass="inputbox"></asp:TextBox>
    </div>
    <div style="width: 100%; padding-top: 10px; text-align: center;">
        <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" OnClientClick="return confirm('确认重命名吗？');"
            Text="确  定" onclick="btnOK_Click" />
        <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" 
            OnClientClick="window.close();return false;" Text="取  消" />
    </div>
    </form>
</body>
</html>
