<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkGroupManage_Post_AddUser_left" CodeBehind="left.aspx.cs" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
<title>组织机构树</title>
<link href="../../../CSS/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table id="toptable" cellspacing="0" cellpadding="0" width="100%" border="0">
            <tr>
                <td height="30">
                    <table width="100%" border="0" cellspacing="0" cellpadding="0" class="tabletree">
                        <tr>
                            <td height="30" background="../../../Images/Tree/treebk01.gif">
                                <table cellspacing="0" cellpadding="0" width="220" border="0">
                                    <tr>
                                        <td height="30" class="treeleft">
                                            &nbsp;组织机构
                                        </td>
                                        <td class="treeright">
                                            <p align="right">
                                                <asp:TextBox ID="txtFindValue" runat="server" Width="150px" CssClass="TEXT"></asp:TextBox>
                                                <asp:ImageButton ID="btnFind" runat="server" ImageUrl="~/Images/Search/s_seach.gif"
                                                    ImageAlign="AbsMiddle" OnClick="btnFind_Click" />&nbsp;</td>
                                        </tr>
                                    </table>
                                    <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True">
                                        <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                                        <NodeStyle ImageUrl="~/Images/Tree/hot.gif" />
                                    </asp:TreeView>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
