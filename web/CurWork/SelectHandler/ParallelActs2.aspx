<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CurWork_SelectHandler_ParallelActs2.cs" Inherits="CurWork_SelectHandler_ParallelActs2" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>并行提交</title>
    <link href="../../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function coverdoc() {
    }
    // Shown after the work was submitted: closes the dialog with a result.
    function ShowMessage(msg) {
        alert(msg.replace(/\\n/g, "\n"));
        window.returnValue = 1;
        window.close();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div><asp:CheckBox ID="chkSendSMS" runat="server" Text="发送手机短信提醒" /></div>
    <div><%= acthtml %></div>
    <div style="text-align: center;">
        <asp:ImageButton ID="ParallelSubmit" runat="server" ImageUrl="~/Images/CurWork/提交.gif" ToolTip="提交" AlternateText="提交" OnClientClick="coverdoc()" OnClick="ParallelSubmit_Click" /><br />
        <asp:Label ID="TipInfo" runat="server" ForeColor="Red" />
    </div>
    </form>
</body>
</html>
