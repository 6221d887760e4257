<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WorkFormReName.aspx.cs" Inherits="CurWork_WorkFormReName" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>表单重命名</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/CurWork/Include_Script0.js"></script>
</head>
<body>
    <form id="form1" runat="server">
      <asp:TextBox CssClass="inputbox" ID="txtFormName" runat="server" Width="98%"></asp:TextBox>
    <br />
       请拟新表单名: <asp:Label CssClass="statisticslabel" ID="labMsg" runat="server" ForeColor="Red"></asp:Label>
    <br />
    </form>
</body>
</html>
