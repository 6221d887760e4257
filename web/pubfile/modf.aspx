<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="modf.aspx.cs" Inherits="pubfile_modf" ValidateRequest="false" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>修改文件</title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../Js/util.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="hdtxtOldTitle" runat="server" />
    <asp:HiddenField ID="hdtxtOldKeyWords" runat="server" />
    <div style="width: 100%; padding-top: 5px; padding-left: 5px; font-size: 9pt; overflow: hidden;">
        文件名称：
    </div>
    <div style="width: 100%; text-align: center; padding-top: 0px; padding-left: 5px;">
        <asp:TextBox ID="txtTitle" runat="server" CssClass="inputbox" onblur="this.value=Trim(this.value);" Width="99%"></asp:TextBox>
    </div>
    <div style="width: 100%; padding-top: 5px; padding-left: 5px; font-size: 9pt; overflow: hidden;">
        关键字：
    </div>
    <div style="width: 100%; text-align: center; padding-top: 0px; padding-left: 5px;">
        <asp:TextBox ID="txtKeyWords" runat="server" CssClass="inputbox" onblur="this.value=Trim(this.value);" Width="99%"></asp:TextBox>
    </div>
    <div style="width: 100%; padding-top: 10px; text-align: center;">
        <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Text="确  定" 
            onclick="btnOK_Click" />
        <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" 
            OnClientClick="window.close();return false;" Text="取  消" />
    </div>
    </form>
</body>
</html>
