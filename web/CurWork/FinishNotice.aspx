<%@ Page Language="C#" CodeBehind="Finishnotice.aspx.cs" Inherits="CurWork_FinishNotice" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>选择通知发布人</title>
        <link href="../Css/Main.css" type="text/css" rel="stylesheet" />
    <base target="_self"></base>
    <%
        Response.Expires = -1;
        Response.CacheControl = "no-cache";
    %>
</head>
<body>
    <form id="form1" runat="server">
    <table align="center" class="TableBody" border="0" cellpadding="3" cellspacing="1"
        width="90%" style="table-layout: fixed;">
        <tr class="TableRowAlert">
            <td align="right" style="width: 20%; height: 20px;">
                请选择通知发布人:&nbsp;&nbsp;
            </td>
            <td align="left" style="width: 80%; height: 20px;">
                <asp:RadioButtonList ID="rblUser" runat="server">
                </asp:RadioButtonList>
            </td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right" style="width: 20%; height: 20px;">
            </td>
            <td align="left" style="width: 80%; height: 20px;">
                <asp:Button ID="btnSave" runat="server" Text=" 确定 " CssClass="ButtonCss" Width="52px"
                    OnClick="btnSave_Click" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
