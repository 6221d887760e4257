<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="pubcat_main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
    <script type="text/javascript" src="../JS/MyDateControl.js"></script>
    <script type="text/javascript" src="../Js/Pager.js"></script>
    <script type="text/javascript" src="../js/util.js"></script>
    <link href="./pubcat.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    var windefw = parseInt("<%=windefw %>", 10);
    var windefh = parseInt("<%=windefh %>", 10);
    </script>
    <script type="text/javascript" src="./main.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <input id="catoid" name="catoid" type="hidden" value="<%=catoid %>" />
    <input id="catname" name="catname" type="hidden" value="<%=HttpUtility.HtmlEncode(catname) %>" />
    <input id="currentPageNumber" name="currentPageNumber" type="hidden" value="<%=currentPageNumber %>" />
    <div>
        <table>
            <tr>
                <td><%=NewAssistant.PublicFileRootText %></td>
            </tr>
            <tr>
                <td>
                                <asp:TextBox ID="txtSubject" runat="server" CssClass="inputbox" Width="200px"></asp:TextBox>
                                <span>附件名称：</span><asp:TextBox ID="txtAttachName" runat="server" CssClass="inputbox"></asp:TextBox>
                                <asp:Button ID="btnSearch" runat="server" CssClass="imgbtn" Height="22px" Text="搜 索" Font-Bold="true" OnClientClick="return onExec();" OnClick="btnSearch_Click" />
                </td>
            </tr>
        </table>
    </div>
    <div>
    <%=dsHtmlString %>
    </div>
    </form>
</body>
<script type="text/javascript">
layoutDivs();
</script>
</html>
