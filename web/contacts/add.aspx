<%@ Page Language="C#" AutoEventWireup="true" Inherits="contacts_add" CodeBehind="add.aspx.cs" %>
<%@ Import Namespace="norviNia" %>


<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%=pageTitle%></title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../Js/util.js" type="text/javascript"></script>
    <script type="text/javascript">
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table style="height: 100%; width: 100%; border-collapse: collapse" >
            <tr>
                <td style="width: 100%; height: 100%; padding: 8px; background-color: #CCCCCC">
                    <table style="width: 100%;background:#fff; border-collapse: collapse; border-left: solid 1px #788099; border-top: solid 1px #788099;" cellpadding="4">
                        <tr style="height:24px">
                            <td class="headerBlue" colspan="2">
                                <%=pageTitle%></td>
                        </tr>
                        <tr style="height:24px">
                            <td class="tdNormal">
                                联系人姓名</td>
                            <td class="tdNormal_b">
                                <asp:TextBox ID="txtLXRXM" runat="server" CssClass="inputTxtw95p"></asp:TextBox></td>
                        </tr>
                        <tr style="height:24px">
                            <td class="tdNormal">
                                部门</td>
                            <td class="tdNormal_b">
                                <asp:TextBox ID="txtLXRBM" runat="server" CssClass="inputTxtw95p"></asp:TextBox></td>
                        </tr>
                        <tr style="height:24px">
                            <td class="tdNormal">
                                职务</td>
                            <td class="tdNormal_b">
                                <asp:TextBox ID="txtLXRZHC" runat="server" CssClass="inputTxtw95p"></asp:TextBox></td>
                        </tr>
                        <tr style="height:24px">
                            <td class="tdNormal">
                                电话</td>
                            <td class="tdNormal_b">
                                <asp:TextBox ID="txtLXRDH" runat="server" CssClass="inputTxtw95p"></asp:TextBox></td>
                        </tr>
                        <tr style="height:24px">
                            <td class="tdNormal">
                                传真</td>
                            <td class="tdNormal_b">
                                <asp:TextBox ID="txtLXRDHFJ" runat="server" CssClass="inputTxtw95p"></asp:TextBox></td>
                        </tr>
                        <tr style="height:24px">
                            <td class="tdNormal">
                                手机</td>
                            <td class="tdNormal_b">
                                <asp:TextBox ID="txtLXRSHJ" runat="server" CssClass="inputTxtw95p"></asp:TextBox></td>
                        </tr>
                        <tr style="height:24px">
                            <td class="tdNormal">
                                手机短号</td>
                            <td class="tdNormal_b">
                                <asp:TextBox ID="txtLXRSHJDH" runat="server" CssClass="inputTxtw95p"></asp:TextBox></td>
                        </tr>
                        <tr style="height:24px">
                            <td class="tdNormal">
                                EMAIL</td>
                            <td class="tdNormal_b">
                                <asp:TextBox ID="txtLXRYX" runat="server" CssClass="inputTxtw95p"></asp:TextBox></td>
                        </tr>
                        <tr style="height:66px">
                            <td class="tdNormal">
                                备注</td>
                            <td class="tdNormal_b">
                                <asp:TextBox ID="txtLXRBZ" runat="server" CssClass="inputTxtw95p" Rows="6" TextMode="MultiLine"></asp:TextBox></td>
                        </tr>
                        <tr>
                            <td class="tdNormal_b" colspan="2" style="height: 36px; text-align: center">
                                <asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" Text="添 加" CssClass="imgbtn" />
                                &nbsp;&nbsp;
                                <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" OnClientClick="window.close();return false;" Text="取 消" />
                            </td>
                        </tr>
                        <tr>
                            <td style="height: 25px; text-align: center; background-color: #EEEEEE;">
                                <asp:Label ID="lbTip" runat="server" Font-Size="9pt" ForeColor="Red"></asp:Label>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
