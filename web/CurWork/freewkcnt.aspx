<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="freewkcnt.aspx.cs" Inherits="CurWork_freewkcnt" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>自由流程工作内容</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../Js/util.js" type="text/javascript"></script>
    <script type="text/javascript">
    function onsave()
    {
        return confirm("确定保存吗？");
    }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <table cellpadding="0" cellspacing="0" border="0" width="100%">
        <tr>
            <td>
                <div id="titlebar" style="float: left; overflow: hidden; padding-left: 5px;">
                    <asp:ImageButton ID="imgbtnSave" runat="server" BorderStyle="None" ImageUrl="~/images/works/btn_save.gif" AlternateText="保存" ToolTip="保存" OnClientClick="return onsave()" OnClick="imgbtnSave_Click" />
                </div>
            </td>
        </tr>
        <tr>
            <td>
                <asp:TextBox CssClass="inputboxnobd" ID="txtContent" runat="server" Width="100%" Height="100%" TextMode="MultiLine"></asp:TextBox>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
