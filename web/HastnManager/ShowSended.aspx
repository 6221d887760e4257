<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowSended.aspx.cs" Inherits="HastnManager_ShowSended" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>已发督办信息页</title>
    
    <script src="../Js/Common.js" type="text/javascript"></script>
    <base target="_self"></base>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <asp:Panel ID="Panel1" runat="server" CssClass="SearchPanelNoCursor" Width="100%" Height="30px">
    </asp:Panel>
    
    <asp:Panel ID="Panel2" runat="server" Width="100%" Height="220px">
                                 <asp:Label ID="Lab_UserCNName" runat="server" Width="183px" ForeColor="Maroon"></asp:Label>
                                 <asp:Label ID="Lab_UserOID" runat="server" ForeColor="Purple" Width="97px" Visible="False"></asp:Label>
                                 <asp:Label ID="Lab_RecordOID" runat="server" ForeColor="Purple" Width="97px" Visible="False"></asp:Label>
                                 <asp:Label ID="Lab_AcceptUserName" runat="server" ForeColor="Maroon"></asp:Label>
                                 <asp:Label ID="Lab_AcceptOID" runat="server" ForeColor="Purple" Width="100px" Visible="False"></asp:Label>
                                 <asp:Label ID="Lab_Title" runat="server" ForeColor="Maroon"></asp:Label>
                                 <asp:TextBox ID="Txt_Content" runat="server" Height="48px" TextMode="MultiLine" ForeColor="Maroon" Width="347px" ReadOnly="True" Font-Names="宋体" Font-Size="9pt"></asp:TextBox>
                                 <asp:Label ID="Lab_SendDate" runat="server" ForeColor="Maroon"></asp:Label>
    </asp:Panel>
    <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
        </script>
    </form>
</body>
</html>
