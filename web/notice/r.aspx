<%@ Language="C#" AutoEventWireup="true" CodeBehind="r.aspx.cs" Inherits="notice_r"  %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd" >
<html>
<head runat="server">
    <title><%= pageTitle %></title>
    <script src="../Js/ModalDialog.js" type="text/javascript"></script>
    <script language="javascript">

        <% if (attachHtml.Length > 0) { %>
        // 通过创建link，打开该link的方法下载附件。
        function dlattach(fid) {

            var url = "getf.aspx?o=" + fid;
            var tmplk = document.createElement("<a href='" + url + "' target='_blank'>foo</a>");
            // 创建的link必须加入文档节点后才能点击
            window.document.appendChild(tmplk);
            tmplk.click();
            // 无论打开了几次下载框，关闭自身就行了
            window.close();
        }
        <% }%>
        function viewAttach(fid, ext, bAuto) {
            if (bAuto) {
                return;
            }
            divLoading.style.display = "block";
            fvattach.location.href = "getf.aspx?o=" + fid;
            // getf answers with a download, which loads nothing into the frame: the cover goes once it is under way
            setTimeout(function () { divLoading.style.display = "none"; }, 1000);
        }
    </script>
    <style type="text/css">
        .viewframe {
            width: 100%;
            height: 100%;
        }
    </style>
</head>
<body style="position: relative;">
    <div id="divLoading" style="display: none; position: absolute; left: 0; top: 0; width: 100%; height: 100%;">
        <table width="100%" height="100%">
            <tr>
                <td align="center">
                    <h3>正在打开查看器，请稍候...</h3>
                </td>
            </tr>
        </table>
    </div>
    <form id="form1" runat="server">

        <div style="width: 100%;">
            <div id="viewcell" style="width: 100%; clear: both;">
                <table class="viewcnttb" cellpadding="0" cellspacing="0" border="1">
                    <tr class="viewcntrow">
                        <td align="center">
                            <asp:Label ID="lbTitle" runat="server" Text="标题"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="center">
                            <div id="cntdiv">
                                <%= cntHtml %>
                            </div>
                        </td>
                    </tr>
                    <% if (attachHtml != "") {%>
                    <!-- 如果没有附件，就不显示附件区域 -->
                    <tr>
                        <td>
                            <div id="attdiv">
                                <%= attachHtml %>
                            </div>
                        </td>
                    </tr>
                    <% } %>
                </table>
            </div>
            <% if (attachHtml != "") {%>
            <div style="width: 100%; height: 200%; background-image: url('null.htm'); pointer-events: none;"></div>
            <% } %>
            <iframe id="fvattach" src="about:blank" style="width: 100%; height: 100%; border: 0;" onload="divLoading.style.display = 'none';" class="viewframe" name="fvattach"></iframe>
        </div>
    </form>
</body>
</html>
