<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowDepArcDocAndAttach.aspx.cs" Inherits="Archives_ShowDepArcDocAndAttach" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>归档查看</title>
    <script type="text/javascript">
    // Shows the form of the given tab and hides the others.
    function ShowForm(index, count) {
        for (var i = 0; i < count; i++) {
            document.getElementById("ifam" + i).style.display = i == index ? "" : "none";
            document.getElementById("btnShowForm" + i).className = i == index ? "FormTabon" : "FormTabno";
        }
        document.getElementById("txtCurForm").value = index;
    }

    // Opens the flow diagram of the business.
    function ShowProcImg(procOID) {
        window.open("../docxs/viewimg.aspx?procimg=" + procOID, "", "width=800,height=600,resizable=yes,scrollbars=yes");
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="3" cellspacing="0">
            <tr>
                <td>业务主题：<asp:Label ID="labSecrecyLevel" runat="server" ForeColor="Red"></asp:Label><asp:Label ID="labSubject" runat="server"></asp:Label></td>
                <td>归档分类：<asp:Label ID="lbCatalog" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td>业务类型：<asp:HyperLink ID="labBizCharacter" runat="server"></asp:HyperLink></td>
                <td>部门业务分类：<asp:Label ID="labDeptCatalogOID" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td>发起人：<asp:Label ID="lbBeginner" runat="server"></asp:Label></td>
                <td>发起时间：<asp:Label ID="lbBeginTime" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td>结束人：<asp:Label ID="lbEnder" runat="server"></asp:Label></td>
                <td>结束时间：<asp:Label ID="lbEndTime" runat="server"></asp:Label></td>
            </tr>
            <tr id="trWorkFormTool" runat="server">
                <td id="tdFormTitle" runat="server"></td>
                <td><asp:Label ID="labFormName" runat="server"></asp:Label></td>
            </tr>
            <tr id="trWorkForm" runat="server">
                <td id="tdForm" runat="server" colspan="2"></td>
            </tr>
            <tr>
                <td colspan="2">
                    <iframe id="attaches" src="../docxs/procattches.aspx?proc=<%=Poid %>&view=1&down=1&arcsave=<%=arcsave %>" width="100%" height="160" frameborder="0"></iframe>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
