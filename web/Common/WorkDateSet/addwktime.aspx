<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addwktime.aspx.cs" Inherits="Common_WorkDateSet_addwktime" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= pageTitle %></title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../js/util.js"></script>
</head>
<body scroll="no" style="padding: 10px;">
    <form id="form1" runat="server">
    <table class="inputTable" cellpadding="4" cellspacing="0" border="0">
        <tr class="inputRow">
            <td class="inputTDLabelw6c">
                起止日期：
            </td>
            <td class="inputTDCtrl">
                从&nbsp;<asp:DropDownList ID="ddlFromMonth" runat="server"></asp:DropDownList>-<asp:DropDownList ID="ddlFromDay" runat="server"></asp:DropDownList>&nbsp;到&nbsp;<asp:DropDownList ID="ddlToMonth" runat="server"></asp:DropDownList>-<asp:DropDownList ID="ddlToDay" runat="server"></asp:DropDownList>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw6c">
            </td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtWKTimes" runat="server" CssClass="inputTxtw95p"></asp:TextBox>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw6c">
            </td>
            <td class="inputTDCtrl">
                <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Width="70px" Text="保  存" OnClick="btnOK_Click" />
                &nbsp;
                <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" Width="70px" OnClientClick="window.close();return false;" Text="取  消" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
