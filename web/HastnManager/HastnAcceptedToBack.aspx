<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HastnAcceptedToBack.aspx.cs" Inherits="HastnManager_HastnAcceptedToBack" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>督办回执页</title>
    <script src="../Js/Common.js" type="text/javascript"></script>
    <base target="_self" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server">
        </asp:ScriptManager>
        <asp:Panel ID="Panel1" runat="server" CssClass="SearchPanelNoCursor" Width="100%" Height="30px">
        </asp:Panel>
        <asp:Panel ID="Panel2" runat="server" Width="100%">
            <asp:Panel ID="TDHastnHeader" runat="server">
                <table width="100%">
                    <tr><td>督办人：</td><td><asp:Label ID="Lab_UserCNName" runat="server"></asp:Label>
                        <asp:Label ID="Lab_UserOID" runat="server" Visible="False"></asp:Label>
                        <asp:Label ID="Lab_RecordOID" runat="server" Visible="False"></asp:Label></td></tr>
                    <tr><td>被督办人：</td><td><asp:Label ID="Lab_AcceptUserName" runat="server"></asp:Label>
                        <asp:Label ID="Lab_AcceptOID" runat="server" Visible="False"></asp:Label></td></tr>
                    <tr><td>工作主题：</td><td><asp:Label ID="Lab_Title" runat="server"></asp:Label></td></tr>
                    <tr><td>督办内容：</td><td><asp:TextBox ID="Txt_Content" runat="server" TextMode="MultiLine" ReadOnly="True" Width="347px" Height="48px"></asp:TextBox></td></tr>
                    <tr><td>督办时间：</td><td><asp:Label ID="Lab_SendDate" runat="server"></asp:Label></td></tr>
                    <tr><td>回执时间：</td><td><asp:Label ID="Lab_BackDate" runat="server"></asp:Label></td></tr>
                    <tr><td>回执内容：</td><td><asp:TextBox ID="Txt_LastReason" runat="server" TextMode="MultiLine" Width="347px" Height="72px"></asp:TextBox></td></tr>
                    <tr><td></td><td><asp:Label ID="Lab_ErrMsg" runat="server" ForeColor="Red"></asp:Label></td></tr>
                    <tr><td></td><td><asp:Button ID="Btn_Submit" runat="server" CssClass="ButtonCss" Text="提交回执" OnClick="Btn_Submit_Click" /></td></tr>
                </table>
            </asp:Panel>
        </asp:Panel>
        <script language="javascript" type="text/javascript">
            LoadCss("../", "Main.css");
        </script>
    </form>
</body>
</html>
