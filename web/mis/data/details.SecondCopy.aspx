<%@ page language="C#" autoeventwireup="true" codebehind="details.aspx.cs" inherits="mis_data_details" enableviewstatemac="true" debug="false" enableeventvalidation="true" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%=pageTitle %></title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../../Js/util.js" type="text/javascript"></script>
    <script src="../../JS/MyDateControl.js" type="text/javascript"></script>
    <script type="text/javascript">
    var recOID=parseInt('<%=recOID%>',10);
    var firsttimewantclose = true;

    window.onload =function(){
        var r = document.getElementById('htmltbCard').rows;
        for(var i=0;i<r.length;i++){
            r[i].cells[r[i].cells.length-1].setAttribute("__lastcol","1");
        }
    }
    //--------------------------------------------
    function onok(){
    }
    function oncancel(){
        window.close();
        return false;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%;">
        <tr>
            <td>
                <div style="width: 100%; height: 100%; padding: 5px; overflow: auto; text-align: center;">
                    <table id="htmltbCard" runat="server" border="0" class="inputTable2" cellpadding="4" cellspacing="0">
                        <tr>
                            <td>&nbsp;</td>
                        </tr>
                    </table>
                </div>
            </td>
        </tr>
        <tr>
            <td style="height: 30px; text-align: center;">
                <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" OnClientClick="return onok();" Text=" 保 存 " OnClick="btnOK_Click" />
                <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" OnClientClick="return oncancel();" Text=" 取 消 " />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
