<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintApply.aspx.cs" Inherits="FormManage_PrintApply" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />

    <script type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script language="javascript" type="text/javascript" src="../../JS/CON_PrintApply.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblNavigate" runat="server"></asp:Label>
        <table style="width: 100%;" class="EditTable">
            <caption>
                &nbsp;添加申请</caption>
            <tr>
                <td style="width: 20%;" align="center" height="22">
                    所属文件:</td>
                <td align="left" style="width: 80%">
                   <asp:TextBox ReadOnly="true"  CssClass="TEXT" ID="txtPrintentityoid" runat="server" 
                        BackColor="#E0E0E0" 
                        Width="395px"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    <a href="javascript:SelUser('selTxtRequestuseroid',<%=DepOID%>)" id="link1"><span
                        style="color: blue" id="SPAN1">申请人:</span></a></td>
                <td width="80%" align="left">
                    <asp:TextBox ID="selTxtRequestuseroid" runat="server" CssClass="TEXT" 
                        BackColor="#E0E0E0" onkeydown="SetReadOnly()" 
                        ToolTip="19位整数。" Width="200px"></asp:TextBox>
                    <asp:Button runat="server" Width="0px" ID="btnRefreshPost" 
                        Text="刷新岗位" onclick="btnRefreshPost_Click" />
                    <asp:HiddenField ID="selTxtRequestuseroidValue" runat="server" />
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    岗位:</td>
                <td width="80%" align="left">
                    <asp:DropDownList ID="drpPost" runat="server" Width="395px">
                    </asp:DropDownList></td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                    申请原因:</td>
                <td width="80%" align="left">
                    <asp:TextBox ReadOnly="false"  CssClass="textarea" ID="txtRequestreason" runat="server"
                        MaxLength="1000" TextMode="MultiLine" ToolTip="文本，长度1000字符" Width="395px"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td width="20%" align="right">
                    备注:</td>
                <td width="80%" align="left">
                    <asp:TextBox ReadOnly="false"  CssClass="textarea" ID="txtMemo" runat="server"
                        MaxLength="200" TextMode="MultiLine" ToolTip="文本，长度200字符" Width="395px"></asp:TextBox>
                </td>
            </tr>
            <tr class="altertd">
                <td width="20%" align="right">
                </td>
                <td align="left" style="width: 80%; text-align: left;">
                    <asp:Button ID="btnAdd" runat="server" CssClass="ButtonCss" Height="22px" OnClientClick="javascript:return CheckData()"
                        Text="提交申请" Width="60px" onclick="btnAdd_Click" />&nbsp; &nbsp;<asp:Button ID="btnReturn" runat="server" 
                        CssClass="ButtonCss" Height="22px" Text="返 　回" 
                        Width="60px" onclick="btnReturn_Click" /></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right">
                    操作提示:</td>
                <td align="left" style="width: 80%">
                    <asp:Label ID="TipInfo" runat="server" ForeColor="Red" Width="80%"></asp:Label></td>
            </tr>
        </table>
    </form>
</body>
</html>
