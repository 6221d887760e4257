<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left.aspx.cs" Inherits="BusinessPlan_Content_Left" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>业务规划目录</title>
    <link href="../../../Css/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <table width="100%" border="0" cellpadding="0" cellspacing="0">
                <tr>
                    <td>
                        <div>
                            <table width="100%" border="0" cellpadding="0" cellspacing="0">
                                <tr>
                                    <td><asp:DropDownList ID="DrpBizType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DrpBizType_SelectedIndexChanged"></asp:DropDownList><asp:TextBox ID="txtFindValue" runat="server" Width="90px" CssClass="inputborder"></asp:TextBox><asp:ImageButton ID="btnFind" runat="server" ImageUrl="~/Images/Search/s_seach.gif" ImageAlign="AbsMiddle" OnClick="btnFindNext_Click" /></td>
                                </tr>
                            </table>
                            <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True">
                                <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                            </asp:TreeView>
                        </div>
                    </td>
                </tr>
            </table>
        </div>
    </form>
</body>
</html>
