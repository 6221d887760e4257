<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="imp.aspx.cs" Inherits="mis_data_imp" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>导入数据</title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function onupload() { return document.getElementById('fupFile1').value != ''; }
        function oncancel() { window.close(); return false; }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
        <table border="0" cellpadding="2" cellspacing="0" style="width: 100%;">
            <tr>
                <td style="font-size: 9pt;">
                    <asp:FileUpload ID="fupFile1" runat="server" Width="100%" />
                </td>
            </tr>
            <tr>
                <td style="font-size: 9pt;">
                    <asp:CheckBox ID="chkHDR" runat="server" Text="首行为标题" Checked="true" />
                </td>
            </tr>
            <tr>
                <td style="font-size: 9pt; text-align: center;">
                    <asp:Button ID="btnUpload" runat="server" CssClass="imgbtn" Text=" 导 入 " OnClientClick="return onupload()" OnClick="btnUpload_Click" />
                    <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" Text=" 取 消 " OnClientClick="return oncancel()" />
                </td>
            </tr>
            <tr>
                <td style="font-size: 9pt; padding-top: 2px;">
                    <asp:Label ID="lbErr" runat="server" Font-Size="9pt" ForeColor="Red" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
