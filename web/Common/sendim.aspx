<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sendim.aspx.cs" Inherits="common_sendim" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>发送消息</title>
    <script type="text/javascript">
        function onsend() { return document.getElementById("txtMsg").value.replace(/\s/g, "") != ""; }
        function txtmsgonkeydown() { if (event.ctrlKey && event.keyCode == 13) document.getElementById("btnSend").click(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div style="width: 100%; height: 30px; background-color: #FFFFFF; font-size: 9pt; padding: 10px 3px 3px 3px;">
        发送给：<asp:Label ID="lbUser" runat="server" Font-Size="9pt" Text="Label"></asp:Label><asp:Image ID="imgECOS" runat="server" Visible="False" BorderStyle="None" Height="10px" ImageUrl="~/Images/tipecos.gif" Width="16px" /><asp:Label ID="lbTip" runat="server" Font-Size="9pt" Visible="False" Text="(该用户尚未登录)" ForeColor="Red"></asp:Label>
    </div>
    <div style="width: 100%; padding: 0px 3px 0px 3px;">
        <asp:TextBox ID="txtMsg" runat="server" Font-Size="9pt" Width="100%" Rows="6" TextMode="MultiLine"></asp:TextBox>
    </div>
    <div style="width: 100%; height: 30px; background-color: #ECECEC; text-align: right; padding: 5px 3px 0px 0px;">
        <asp:Button ID="btnSend" runat="server" Font-Size="9pt" Text=" 发 送 " OnClientClick="return onsend()" OnClick="btnSend_Click" /><asp:Button ID="btnClose" runat="server" OnClientClick="window.close();return false;" Font-Size="9pt" Text=" 取 消 " />
    </div>
    </form>
</body>
</html>
