<%@ Page Language="C#" CodeFile="WorkFormReName.aspx.cs" Inherits="CurWork_WorkFormReName" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>修改表单名称</title>
    <link href="../CSS/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <br />
    <table align="center" class="TableBody" border="0" cellpadding="4" cellspacing="1" width="90%" id="Table1">
        <tr class="TableRowAlert">            
            <td align="left">
                <asp:Label ID="labMsg" runat="server" Font-Bold="true" Text="请修改表单名称"></asp:Label></td>
        </tr>
        <tr class="TableRow">
            <td>
                <asp:TextBox ID="txtFormName" runat="server" CssClass="TEXT" Width="98%"></asp:TextBox>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
