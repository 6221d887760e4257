<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="UserManage_UserPost_AddPost_left" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>组织机构树</title>
    <link href="../../../../Css/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" style="width: 100%; height: 100%">
            <tr>
                <td>
                    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                        <tr>
                            <td>
                                <div>
                                    <table border="0" cellpadding="0" cellspacing="0">
                                        <tr>
                                            <td><asp:TextBox ID="txtFindValue" runat="server" Width="150px" CssClass="TEXT"></asp:TextBox><asp:ImageButton ID="btnFind" runat="server" ImageUrl="~/Images/Search/s_seach.gif" ImageAlign="AbsMiddle" OnClick="btnFind_Click" />&nbsp;</td>
                                        </tr>
                                    </table>
                                    <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True">
                                        <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                                        <NodeStyle ImageUrl="~/Images/Tree/hot.gif" />
                                    </asp:TreeView>
                                </div>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
