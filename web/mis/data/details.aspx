<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="details.aspx.cs" Inherits="mis_data_details" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%=pageTitle %></title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../../Js/util.js" type="text/javascript"></script>
    <script src="../../JS/MyDateControl.js" type="text/javascript"></script>
    <script src="../../Js/CurWork/Include_Script0.js" type="text/javascript"></script>
    <script type="text/javascript">
    var recOID=parseInt('<%=recOID%>',10);
    // 保存 is disabled once the form is on its way, so that its name is posted with it
    function onok(){
        setTimeout(function () { document.all.btnOK.disabled = true; }, 0);
        return true;
    }
    
    function oncancel(){
        window.returnValue=false;
        window.close();
        return false;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%; height: 100%;">
        <tr>
            <td>
                <div style="width: 100%; height: 100%; padding: 5px; overflow: auto; text-align: center;">
                    <table id="htmltbCard" runat="server" border="0" cellpadding="4" cellspacing="0"
                        class="inputTable2">
                        <tr>
                            <td>
                                &nbsp;
                            </td>
                        </tr>
                    </table>
                </div>
            </td>
        </tr>
        <tr>
            <td style="height: 30px; text-align: center; background-color: #EEEEEE;">
                <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" OnClientClick="return onok();" Text=" 保 存 " OnClick="btnOK_Click" />
                <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" OnClientClick="return oncancel();" Text=" 取 消 " />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
