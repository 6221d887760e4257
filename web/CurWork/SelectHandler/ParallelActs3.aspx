<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectHandler_ParallelActs3.aspx.cs" Inherits="CurWork_SelectHandler_ParallelActs3" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>并行提交</title>
    <link type="text/css" rel="stylesheet" href="../../Css/Main.css" />
    <link type="text/css" rel="stylesheet" href="../../common/msrmenu.css" />
    <script type="text/javascript" src="../../common/msrmenu.js"></script>
    <script type="text/javascript">
    var insbfrm = parseInt("<%=insbfrm %>", 10) == 1;
    var isDynamic = parseInt("<%=isDynamic %>", 10) == 1;
    var sTblorviewName = "ParallelActs"; //临时
	var sWorkitemFlag = "1";
	var sAppCode = "P2P";

	var openorderseq = "2,";    //保存当前执行的操作序列
    var routetaskflag = "%";//在TaskRoute.mdb里面相应数据模型的标识
    var obj;

	bLoadData = false;
    var enableAllCovering = "<%=NewAssistant.nEnableAllCovering %>";
  
    function client_onunload()
    {
        var obj = new Object();

        if (document.getElementById("TipInfo") == null)
        {
            obj.tipinfo = "";                     // 保存页面中提示信息,以便在 form_unlod 重载中再设置上去
        }
        else
        {
           obj.tipinfo = TipInfo.innerText;
           obj.element = TipInfo;
        }
       
        window.AppReturnValue = obj;
  }
   
 </script>
</head>
<body>
    <form id="form1" runat="server">
    <script type="text/javascript" for="document" event="onstop()">
    <!--
        Cancel();
    // -->
    </script>

    <script type="text/javascript" for="window" event="onload()">
    <!--
        window_onload();
    // -->
    </script>

    <div class="divMain" style="OVERFLOW:auto; WIDTH: 100%; BORDER-RIGHT: #dbe6f2 0px solid; BORDER-TOP: #4971a9 0px solid; BORDER-LEFT: #9cbbe2 0px solid; LINE-HEIGHT: 150%; HEIGHT: 100%" >
        <table border="0" cellspacing="0" cellpadding="2" width="100%" height="100%">
            <tr>
                <td align="center">
                    <asp:CheckBox ID="chkSendSMS" runat="server" Text="发送手机短信提醒" />
                    <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email提醒" Checked="True" />                               
                </td>
            </tr>
            <tr class="TableRow">
                <td class="borderLinelight" align="center" valign="top">
                    <%=acthtml%>
                </td>
            </tr>
            <tr class="TableRowAlert" style="display: <%=submitTipsDisplay %>">
                <td>
                    <div style="width: 100%; padding: 2px; overflow: hidden; line-height: 16px;">
                        <strong>提示：</strong><%=submitTips %>
                        <a href="javascript:ShowProcImg(<%=procOID %>)">点击此处</a>查看流程运行图示。
                    </div>
                </td>
            </tr>
            <tr class="TableRow">
                <td align="center">
                  <asp:ImageButton ID="ParallelSubmit" runat="server" ImageUrl="~/Images/CurWork/提交.gif" AlternateText="提交" ToolTip="提交" OnClientClick="coverdoc()" OnClick="ParallelSubmit_Click" /><br />
                  <asp:Label ID="TipInfo" runat="server" ForeColor="red"></asp:Label>
                </td>
            </tr>
        </table>
    </div>
    </form>
</body>
</html>
