<%@ Page Language="C#" AutoEventWireup="true" Inherits="ECOWebMenu" %>
<%@ Import NameSpace="norviNia.Core" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>左侧菜单页</title>

    <script language="javascript" type="text/javascript">
        // Load CSS File
        function LoadCss(attrtitle, path) {
            if (typeof (Theme) != "undefiend") {
                path = eval("Theme." + path);
                path = GetUrl(path);
                if (path == null)
                    return;
                var cssNode = document.createElement('link');
                cssNode.setAttribute('rel', 'stylesheet');
                cssNode.setAttribute('type', 'text/css');
                if (attrtitle != "") {
                    cssNode.setAttribute('title', attrtitle);
                }
                cssNode.setAttribute('href', path);
                document.getElementsByTagName("head")[0].appendChild(cssNode);
            }
            else {
                var customize0Node = document.getElementById("customize0");
                var t = document.createTextNode("@import url(\"" + path + "\");");
                customize0Node.appendChild(t);
            }
        }      
    </script>
</head>
<body scroll="no" onload="SetInfo();">
    <form id="form1" runat="server">
    <div class="BorderDiv">
        <div class="LeftDiv1" style="display: <%=draftLinkAttr %>">
        </div>
        <div id="leftNav" style="overflow: auto;height:100%;">
        </div>
    </div>
    <asp:HiddenField runat="server" ID="hidSetClick" Value="0" />
    <script language="javascript" type="text/javascript">
         LoadCss("","MainForm/Menu.css");
      </script>
    </form>
</body>
</html>
