<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelUnderlyingPost.aspx.cs" Inherits="UserControl_SelUnderlyingPost" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>修改基础岗位</title>
    <base target="_self">
    </base>
    <link href="../../Css/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>
                    <table>
                        <tr>
                            <td>
                                <div>
                                    <asp:RadioButtonList ID="rbl" runat="server" DataTextField="Name" DataValueField="OID">
                                    </asp:RadioButtonList>
                                    <asp:Button ID="btnOk" runat="server" Text="确　定" CssClass="ButtonCss" OnClick="btnOk_Click" />&nbsp;
                                    <asp:Button ID="btnCancle" runat="server" Text="取　消" CssClass="ButtonCss" OnClientClick="javascript:window.close();" />
                                </div>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
