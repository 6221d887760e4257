<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left.aspx.cs" Inherits="UserControl_SelectUser_Left" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>组织机构树</title>
    <link href="../../../CSS/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width="100%">
            <tr>
                <td>
                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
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
