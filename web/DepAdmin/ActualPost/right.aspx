<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="right.aspx.cs" Inherits="DepAdmin_ActualPost_right" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>岗位授权</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript">
    function confirmallow(id, name)
    {
        return confirm((document.getElementById(id).checked ? "确定要授予【" : "确定要取消【") + name + "】吗？");
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td>岗位【<asp:Label ID="lblPostName" runat="server"></asp:Label>】的权限</td>
                <td align="right"><asp:Button ID="btReturn" runat="server" Text="返回" CssClass="ButtonCssTop" OnClick="btReturn_Click" /></td>
            </tr>
        </table>
        <asp:DataList ID="dlRight" runat="server" DataKeyField="OID" RepeatColumns="3" Width="96%" OnItemDataBound="dlRight_ItemDataBound">
            <ItemTemplate>
                <asp:CheckBox ID="chkSetRight" runat="server" Text='<%# Eval("NAME") %>' AutoPostBack="true" OnCheckedChanged="chkSetRight_CheckedChanged" />
            </ItemTemplate>
        </asp:DataList>
    </form>
</body>
</html>
