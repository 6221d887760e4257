<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pplanedit.aspx.cs" Inherits="Customer_pelnelia_pplanedit" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>物品采购计划</title>
    <base target="_self" />
    <link href="./comm.css" type="text/css" rel="stylesheet" runat="server" /></head>
<body>
    <form id="form1" runat="server">
    <table class="inputTable" cellpadding="4" cellspacing="0" border="0">
        <tr>
            <td colspan="2" class="inputTDCtrl" align="center">
                <asp:Button ID="btnSave" runat="server" CssClass="btn" OnClientClick="return confirm('确定吗？');" Text="添 加" OnClick="btnSave_Click" />
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">
                <span class="notnullsp">*</span>物品名称：
            </td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtWPMC" runat="server" CssClass="inputTxtw95p"></asp:TextBox>
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">
                规格/型号：
            </td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtGGXH" runat="server" CssClass="inputTxtw95p"></asp:TextBox>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">
                单位：
            </td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtJSDW" runat="server" CssClass="inputTxtw95p"></asp:TextBox>
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">
                <span class="notnullsp">*</span>数量：
            </td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtCGSL" runat="server" CssClass="inputTxtw95p"></asp:TextBox>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">
                参考单价：
            </td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtCKDJ" runat="server" CssClass="inputTxtw95p"></asp:TextBox>
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">
                备注：
            </td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtWPBZ" runat="server" CssClass="inputTxtw95p"></asp:TextBox>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
