<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selfromsomeposts.aspx.cs" Inherits="common_selfromsomeposts" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>根据岗位选择人员</title>
    <base target="_self" />
    <script type="text/javascript" src="../js/util.js"></script>
    <link type="text/css" rel="stylesheet" href="../css/grid.css" />
    <script type="text/javascript">
    function retandclose(val)
    {
        window.returnValue = val;
        window.close();
    }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <table width="100%">
        <tr>
            <td>
                <div style="width: 500px;height:300px;overflow-y: auto; font-size: 12px; color: #000000;background:white; border: 1px solid #F0F0F0;">
                    <%= dsHtmlString %>
                </div>
            </td>
        </tr>
        <tr>
            <td style="height: 30px;" align="center">
                <asp:Button CssClass="imgbtn" ID="btnOK" runat="server" Width="50" Text="确  定" OnClick="btnOK_Click" />&nbsp;&nbsp;
                <input type="button" class="imgbtn" id="btnCancel"  value="取  消" style="width: 50px;" onclick="retandclose(null)" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
