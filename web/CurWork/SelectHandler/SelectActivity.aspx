<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectActivity.aspx.cs" Inherits="CurWork_SelectHandler_SelectActivity" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>选择要执行的环节</title>
    <link href="../../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    var aiSelDeptOIDs = {};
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
    <asp:DataList ID="dlProcess" runat="server" Width="100%" OnItemDataBound="dlProcess_ItemDataBound" OnItemCommand="dlProcess_ItemCommand">
        <ItemTemplate>
            <table width="100%" cellpadding="3" cellspacing="1" class="inputTB">
                <tr class="inputRow">
                    <td class="inputTDLabel" style="width: 25%">环节：</td>
                    <td class="inputTDCtrl"><asp:HyperLink ID="hlActivityName" runat="server" /><asp:Label ID="lblProcess" runat="server" /></td>
                </tr>
                <tr class="inputRowAlt">
                    <td class="inputTDLabel">处理人：</td>
                    <td class="inputTDCtrl">
                        <asp:Label ID="lblPersonName" runat="server" />
                        <asp:HyperLink ID="BtnSelect" runat="server" />
                        <asp:HiddenField ID="txtPersonName" runat="server" />
                    </td>
                </tr>
                <tr class="inputRow">
                    <td class="inputTDLabel">办理时限：</td>
                    <td class="inputTDCtrl">
                        <asp:TextBox ID="txtLimitDate" runat="server" Width="90px" />
                        <asp:TextBox ID="txtLimitHour" runat="server" Width="24px" /><asp:Label ID="lbLimitHour" runat="server" Text="时" />
                        <asp:TextBox ID="txtLimitMinute" runat="server" Width="24px" /><asp:Label ID="lbLimitMinute" runat="server" Text="分" />
                        <asp:Button ID="btnSubmit" runat="server" Text="提交到此环节" CommandName="Submit" CssClass="imgbtn" />
                    </td>
                </tr>
            </table>
        </ItemTemplate>
    </asp:DataList>
    <div>
        <asp:CheckBox ID="cbSMC" runat="server" Text="发送手机短信提醒" />
        <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email提醒" /><br />
        <asp:Label ID="TipInfo" runat="server" ForeColor="Red" />
    </div>
    </form>
    <script type="text/javascript"><%= aijs %></script>
</body>
</html>
