<%@ Page Language="C#" AutoEventWireup="true" Inherits="TipInfo" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>备忘提醒</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>您有 <%= countMemo %> 条备忘提醒：</div>
        <table id="Table5" runat="server" width="100%"></table>
    </form>
</body>
</html>
