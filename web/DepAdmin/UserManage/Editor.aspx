<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Editor.aspx.cs" Inherits="UserManage_Editor" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>无标题页</title>
    <link href="../../Css/Main.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        // The tab of the page shown in MyFrame is marked (TabOn, the others TabOff).
        function SetTabSelect(page) {
            var links = document.getElementsByTagName("a");
            for (var i = 0; i < links.length; i++) {
                links[i].parentNode.className = links[i].getAttribute("href").split("?")[0] == page ? "TabOn" : "TabOff";
            }
        }
        function OnTabClick() {
            SetTabSelect(window.event.currentTarget.getAttribute("href").split("?")[0]);
        }
        // MyFrame (scrolling="no") takes the height of the page it shows.
        window.onload = function () {
            var f = document.getElementById("MyFrame");
            f.onload = function () { f.style.height = f.contentWindow.document.documentElement.scrollHeight + "px"; };
            f.onload();
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" border="0" cellpadding="0" cellspacing="0" class="SubTabList">
            <tr>
                <td class="TabOn">
                    <a href="UserInfo/Edit.aspx?USEROID=<%=HttpUtility.HtmlAttributeEncode(strUSEROID.ToString()) %>&retUrl=<%=HttpUtility.HtmlAttributeEncode(retUrl) %>" class="white" target="MyFrame" onclick="OnTabClick()">用户信息</a>
                </td>
                <td class="Tabon">
                    <a href="UserPost/Main.aspx?USEROID=<%=HttpUtility.HtmlAttributeEncode(strUSEROID.ToString()) %>&retUrl=<%=HttpUtility.HtmlAttributeEncode(retUrl) %>" 
                        class="white" target="MyFrame" onclick="OnTabClick()">所属岗位</a>
                </td>
            </tr>
            <tr>
                <td colspan="2" class="TabPageTop">
                    <iframe name="MyFrame" id="MyFrame" frameborder="0" src="<%=HttpUtility.HtmlAttributeEncode(strCurTabPage)%>?USEROID=<%=HttpUtility.HtmlAttributeEncode(strUSEROID.ToString())%>&retUrl=<%=HttpUtility.HtmlAttributeEncode(retUrl) %>" width="100%" scrolling="no"></iframe>
                    
                </td>
            </tr>
        </table>
               
    </form>
</body>
</html>
