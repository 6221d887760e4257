<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DownLoad.aspx.cs" Inherits="DownLoad" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>ECOS下载-【协作门户】</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <table>
            <tr>
              <td style="font-size: 10pt;">
                  <a target="_blank" href="DownLoad/ECOSSetup_<%= ecosver %>.zip" >norviNia Studio <%= ecosver %> Setup</a><img alt="" border="0" src="Images/download.gif" />
                  <%= setupsz %>
                  （含主程序及所有模块）
              </td>
            </tr>
            <tr>
              <td style="font-size: 10pt;">
                  <a target="_blank" href="DownLoad/ECOSMiniSetup_<%= ecosver %>.zip" >norviNia Studio <%= ecosver %> Mini-Setup</a><img alt="" border="0" src="Images/download.gif" />
                  <%= minisetupsz %>
                  （仅主程序，相关模块按需自动加载）
              </td>
            </tr>
            <% if (netsp2sz != "") { %>
            <tr>
              <td style="font-size: 10pt;">
                <a target="_blank" href="DownLoad/NetFx20SP2_x86.exe">.NET Framework 2.0</a><%= netsp2sz %>(本地下载)
              </td>
            </tr>
            <% } %>
            <% if (xpie8sz != "") { %>
            <tr>
              <td style="font-size: 10pt;">
                <a target="_blank" href="DownLoad/IE8-WindowsXP-x86-CHS.exe">用于 Windows XP 的 Internet Explorer 8.0</a><%= xpie8sz %>
              </td>
            </tr>
            <% } %>
            <%= moredlhtml %>
        </table>
    </div>
    </form>
</body>
</html>
