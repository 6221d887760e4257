<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonalOfficeLang.aspx.cs" Inherits="PersonalAssistant_PersonalOfficeLang" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>个人信息</title>
</head>
<body scroll="no">
    <form id="form1" runat="server">
                    <asp:GridView ID="CtrlGrid" runat="server" CssClass="GVBody" style="margin-top:0px;"
                        Width="90%" AllowSorting="False" CellSpacing="1" CellPadding="3" BorderWidth="0px"
                        AutoGenerateColumns="False" AllowPaging="True" ShowFooter="True" PageSize="15"
                        OnRowCancelingEdit="CtrlGrid_RowCancelingEdit" OnRowEditing="CtrlGrid_RowEditing"
                        OnRowDataBound="CtrlGrid_RowDataBound" OnRowDeleting="CtrlGrid_RowDeleting"
                        OnRowUpdating="CtrlGrid_RowUpdating" OnPageIndexChanging="CtrlGrid_PageIndexChanging">
                        <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                        <FooterStyle CssClass="TableRowAlert" />
                        <RowStyle CssClass="GVRow" ForeColor="#003399" HorizontalAlign="Center" />
                        <HeaderStyle CssClass="GVHeader" />
                        <PagerStyle CssClass="TableRowAlert" HorizontalAlign="Center" />
                    </asp:GridView>
                    <asp:Label ID="Label2" runat="server" ForeColor="Red" Width="90%"></asp:Label>
                    <asp:Button ID="btnAdd" runat="server" Text="添加" Width="0px" OnClick="btnAdd_Click" />
                    <asp:Button ID="btnClear" runat="server" Text="清空" Width="0px" OnClick="btnClear_Click" />
    </form>
     <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
     </script>
</body>
</html>
