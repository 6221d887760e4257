<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left.aspx.cs" Inherits="BusinessPlan_Catalog_Left" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>业务规划目录</title>
    <link href="../../../Css/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table cellpadding="0" cellspacing="0" style="width: 100%; border: 0px;">
            <tr>
                <td>
                    <div>
                        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True" ExpandDepth="0">
                            <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                        </asp:TreeView>
                    </div>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
