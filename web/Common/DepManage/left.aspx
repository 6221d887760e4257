<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DepManage_left.aspx.cs" Inherits="DepManage_left" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>组织机构树</title>
    <link href="../../Css/Tree.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript">
        String.prototype.Trim = function () { return this.replace(/^\s+|\s+$/g, ""); };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td>
                    <asp:TextBox ID="txtFindValue" runat="server" Width="150px" CssClass="TEXT"></asp:TextBox>
                    <asp:ImageButton ID="btnFind" runat="server" OnClientClick="javascript:return txtFindValue.value.Trim()!=''"
                        ImageUrl="~/Images/Search/s_seach.gif" ImageAlign="AbsMiddle" OnClick="btnFind_Click" />&nbsp;
                </td>
            </tr>
            <tr>
                <td valign="top">
                    <div>
                        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True">
                        </asp:TreeView>
                    </div>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
