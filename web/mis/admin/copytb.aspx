<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="copytb.aspx.cs" Inherits="mis_admin_copytb" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>复制表</title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../../Js/ModalDialog.js" type="text/javascript"></script>
    <script src="../mis.js" type="text/javascript"></script>
    <script type="text/javascript">
        // selcat.aspx answers "oid,path": the button then shows the path
        function onselcat() {
            return misdlg("选择目录", "selcat.aspx", 250, 420, function (v) {
                if (!v) return;
                var i = v.indexOf(",");
                document.getElementById("hdtxtCatOID").value = v.substring(0, i);
                document.getElementById("hdtxtCatPath").value = v.substring(i + 1);
                var b = document.getElementById("btnSelCat");
                b.onclick = null;
                b.click();
            });
        }
    </script>
</head>
<body style="padding: 5px; font-size: 10pt;">
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdtxtCatOID" runat="server" />
        <asp:HiddenField ID="hdtxtCatPath" runat="server" />
        <table>
            <tr>
                <td>复制表：</td>
                <td><asp:Label ID="lbCopyTb" runat="server" /></td>
            </tr>
            <tr>
                <td>新表名称：</td>
                <td><%= tbNamePre %><asp:TextBox ID="txtNewTbName" runat="server" CssClass="inputbox" Width="150px" /></td>
            </tr>
            <tr>
                <td>复制到：</td>
                <td><asp:TextBox ID="txtToCatPath" runat="server" CssClass="inputbox" ReadOnly="true" Width="150px" />
                    <asp:Button ID="btnSelCat" runat="server" CssClass="imgbtn" Text="选择目录" OnClientClick="return onselcat()" OnClick="btnSelCat_Click" /></td>
            </tr>
            <tr>
                <td colspan="2" align="center">
                    <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Text="确定" OnClick="btnOK_Click" />
                </td>
            </tr>
            <tr>
                <td colspan="2"><asp:Label ID="lbErr" runat="server" ForeColor="Red" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
