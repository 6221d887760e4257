<%@ Page Language="C#" AutoEventWireup="true" Inherits="Frame" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>主框架</title>
    <script type="text/javascript">
    if(top.location==window.location){var ilgname="ilg"+new Date().getTime();window.name=ilgname;window.open("about:blank",ilgname,"",true);}
    </script>
</head>
      <frameset id="thisFrame" cols="140,*" frameborder="0" framespacing="0" bordercolor="#2C73AB" >
		<frame id="LeftFrame" name="LeftFrame" src='Menu.aspx?Flag=<%= flag %>' scrolling="auto">
		<frame id="MainFrame" name="MainFrame" src="<%= mainURL %>" scrolling="auto" frameborder="0" style="border:solid 0px #ACACAC;">
	  </frameset>
</html>
