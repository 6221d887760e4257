<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="viewtext.aspx.cs" Inherits="docxs_viewtext" ValidateRequest="false" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%=pageTitle%></title>
    <script type="text/javascript">
    function wrapOrNot()
    {
        var oWrap;
        if(document.getElementById("chkWrap").checked)
        {
            oWrap = "on";
        }
        else
        {
            oWrap = "off";
        }
        var iframe = document.getElementById("iframe1");
        if(iframe!=null)
        {
            iframe.contentWindow.document.getElementsByTagName ("textarea")[0].wrap = oWrap;
        }
        else        
            document.getElementsByTagName ("textarea")[0].wrap = oWrap;
    }

    function getDocFont()
    {
        var iframe = document.getElementById("iframe1");
        if(iframe!=null)
        {
            return new Array(iframe.contentWindow.document.getElementsByTagName ("textarea")[0].style.fontSize,
                iframe.contentWindow.document.getElementsByTagName ("textarea")[0].style.fontFamily,
               iframe.contentWindow.document.getElementsByTagName ("textarea")[0].style.backgroundColor,
               iframe.contentWindow.document.getElementsByTagName ("textarea")[0].style.color);
        }
    }

    function onStopViewStatus()
    {
        document.getElementById("waitmsg").src='viewtxtovr.vm';
    }

    function layoutctrl()
    {
        var frm, tda, tdw, tdh, tdz;
        frm = document.getElementById("form1");
        if(frm!=null)
        {   
            tda=document.getElementById("documarea");
            if(tda!=null)
            {
                tda.style.width=frm.parentElement.clientWidth;
                tda.style.height=frm.parentElement.clientHeight;
            }
            var iframe = document.getElementById("iframe1");
            if(iframe!=null)
            {
                if(frm.clientWidth)
                    iframe.style.width=frm.clientWidth;
                if(frm.clientHeight)
                    iframe.style.height=frm.clientHeight-30;

                tdw = document.getElementById("waitmsg");
                if(tdw!=null)
                {
                    tdw.style.width=frm.parentElement.clientWidth-tdw.offsetLeft;
                    tdh = document.getElementById("cnttd");
                    if(tdh!=null)
                    {
                        tdw.style.height=tdh.offsetHeight-tdw.offsetTop-20;
                    }
                }


            }
            else
            {
                tdz=document.getElementById("cnttd");
                if(tdz!=null)
                {
                    if(frm.clientHeight)
                        tdz.style.height=frm.clientHeight;
                }
            }

            if(takenote)
            {
                var noteareaheight = parseInt(tda.style.height) - frm.offsetTop - 80;
                if(window.diffHeight) noteareaheight -= window.diffHeight;
                document.getElementById("noteframe").style.height = noteareaheight;
                if(window.calWidth)
                {
                    var noteareawidth = parseInt(tda.style.width) - window.calWidth;
                    document.getElementById("noteframe").style.width = noteareawidth;
                }
                
            }

        }

    }
    </script>
    <style type="text/css">
        .txtarea { width: 100%; height: 100%;}
    </style>
</head>
<body scroll="no" style="padding: 0px; margin: 0px;">
    <form id="form1" runat="server">
    <table cellpadding="0" cellspacing="0" border="0" style="width: 100%; height: 100%; border: 0px;">
        <%if (!justcnt)
        {
        if(isPubFile){
        %>
        <tr>
            <td style="height:25px; font-size: 10.5pt;">
                <div style="float: left; font-size: 10.5pt; overflow:hidden; padding-top: 3px; padding-left: 3px;">
                    <%=norviNia.Utility.BaseHelper.WebReplaceForInnerText(attachFileTitle.Substring(0, attachFileTitle.LastIndexOf(".")))%>(<%=fileTime%>)
                </div>
                <div style="float: right; font-size: 9pt; overflow: hidden;">
                <%if(fileKeyWords!=""){%>
                    (关键字: <%=norviNia.Utility.BaseHelper.WebReplaceForInnerText(fileKeyWords)%>)
                <%}%>
                    (浏览次数: <%=vwtimes%>/下载次数: <%=dltimes%>)
                </div>
            </td>
        </tr>
        <%}else{%>
        <tr>
            <td style="height: 25px; font-size: 9pt;">
                <div style="float: left; font-size: 10.5pt; overflow: hidden; padding-top: 3px; padding-left: 3px;">
                    <%=norviNia.Utility.BaseHelper.WebReplaceForInnerText(attachFileTitle)%>
                </div>
                <div style="float: right; font-size: 9pt; padding-right: 3px; overflow: hidden;">
                    <asp:Button ID="btnSave" runat="server" Text="保 存" onclick="btnSave_Click" Visible="False" />&nbsp;<input id="chkWrap" type="checkbox" onclick="wrapOrNot()" checked /><label for="chkWrap">自动换行</label>
                </div>
            </td>
        </tr>
        <%}}%>
        <tr>
            <td id="cnttd">
                <asp:TextBox id="txtContent" runat="server" ReadOnly="True" 
                    style='overflow-y:scroll; overflow-x:scroll;' Width="100%" 
                    Height="100%" TextMode="MultiLine"></asp:TextBox>
            </td>
        </tr>
    </table>
    </form>
</body>
<script type="text/javascript">
layoutctrl();
</script>
</html>
