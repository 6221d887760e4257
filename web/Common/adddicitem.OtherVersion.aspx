<%@ Page Language="C#" AutoEventWireup="true" CodeFile="adddicitem.aspx.cs" Inherits="Common_adddicitem" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%=pageTitle %></title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../js/util.js"></script>
    <script type="text/javascript">
    var oldVal="<%=oldDicItem %>";
    </script>
</head>
<body scroll="no" style="padding: 10px;">
    <form id="form1" runat="server">
    <table class="inputTable" cellpadding="4" cellspacing="0" border="0">
        <tr class="inputRow">
            <td class="inputTDLabelw6c">
                数据项：
            </td>
            <td class="inputTDCtrl">
                <asp:TextBox runat="server" ID="txtDicItem" CssClass="inputTxtw95p"></asp:TextBox>
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw6c">
                父数据项：
            </td>
            <td class="inputTDCtrl">
                <asp:DropDownList runat="server" ID="ddlPDicItem">
                </asp:DropDownList>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDCtrl" colspan="2" align="center">
                <asp:Button runat="server" ID="btnOK" CssClass="imgbtn" Width="70px" OnClientClick="return onok()" Text="添 加" OnClick="btnOK_Click" />
                <asp:Button runat="server" ID="btnCancel" CssClass="imgbtn" Width="70px" OnClientClick="return onclose()" Text="关 闭" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
