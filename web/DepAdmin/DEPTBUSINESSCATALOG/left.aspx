<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="DepAdmin_DEPTBUSINESSCATALOG_left" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>部门规划目录</title>
    <link href="../../Css/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>
                    <div>
                        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True" ExpandDepth="1">
                            <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                        </asp:TreeView>
                    </div>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
