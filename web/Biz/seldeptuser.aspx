<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="seldeptuser.aspx.cs" Inherits="Biz_seldeptuser" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>选择用户</title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function selandclose(v) {
        window.returnValue = v;
        window.close();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="2" cellspacing="0" style="width: 100%; height: 100%">
            <tr>
                <td style="width: 50%; vertical-align: top;">
                    <asp:TreeView ID="theTree" runat="server" ShowLines="true" OnSelectedNodeChanged="theTree_SelectedNodeChanged" />
                </td>
                <td style="vertical-align: top;">
                    <asp:Label ID="lbDeptName" runat="server" />
                    <asp:CheckBox ID="chkShowAll" runat="server" Text="含下级部门" AutoPostBack="true" OnCheckedChanged="chkShowAll_CheckedChanged" />
                    <asp:RadioButtonList ID="rdlistUsers" runat="server" />
                </td>
            </tr>
            <tr>
                <td colspan="2" align="center">
                    <asp:Button ID="btnSelMe" runat="server" CssClass="imgbtn" Text="选择自己" OnClick="btnSelMe_Click" />
                    <asp:Button ID="btnSelNone" runat="server" CssClass="imgbtn" Text="不选" OnClientClick="window.returnValue=''; window.close(); return false;" />
                    <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Text="确 定" OnClick="btnOK_Click" />
                    <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" Text="取 消" OnClientClick="window.close(); return false;" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
