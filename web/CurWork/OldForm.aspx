<%@ Page Language="C#" ValidateRequest="false" CodeBehind="OldForm.aspx.cs" Inherits="CurWork_oldform" %>

<%@ Import Namespace="norviNia.Core.Engine" %>
<%@ Import Namespace="norviNia.Web.Common.SysBizInfo" %>
<%@ Import Namespace="norviNia.Web.DataEntity" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>表单</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../Js/util.js" type="text/javascript"></script>
    <script src="../Js/ModalDialog.js" type="text/javascript"></script>
    <script type="text/javascript">
    function setfrmreadonly()
    {
        try
        {
            if ('<%=HttpUtility.JavaScriptStringEncode(Request.QueryString["cansave"])%>'!='0'){
            window.frames["barfrm"]._setFrameReadonly_Bar(true);
            window.frames["cntfrm"]._setFrameReadonly(true);
            }
        }
        catch(ex)
        {
            
        }
    }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%; height: 100%">
        <tr>
            <td style="height: 25px; background-image: url(../Images/imgOp/toolbar2.jpg);">
                <iframe id="barfrm" name="barfrm" src="<%=barurl%>" frameborder="0" width="100%"
                    height="100%" allowtransparency="true" marginheight="0" marginwidth="0" scrolling="no"></iframe>
            </td>
        </tr>
        <tr>
            <td>
                <iframe id="cntfrm" name="cntfrm" src="<%=cnturl%>" frameborder="0" width="100%"
                    height="100%" marginheight="0" marginwidth="0" scrolling="auto"></iframe>
            </td>
        </tr>
    </table>
    </form>
</body>
<script type="text/javascript">
setfrmreadonly();
</script>
</html>
