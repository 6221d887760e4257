<%@ Control Language="C#" AutoEventWireup="true" Inherits="Common_UcCalendar_AspnetCalendar" Culture="auto" meta:resourcekey="UserControlResource1" UICulture="auto" CodeFile="AspnetCalendar.ascx.cs" %>

<style type="text/css">
    .inputborder {zoom:120%;}
</style>

<script src="/export/home/webuser/EC_Console/JS/Calendar.js" type="text/javascript"></script>



<script src="/export/home/webuser/EC_Console/JS/ENG_USER.js" type="text/javascript"></script>

<nobr>
	<input id="txtYear" class="inputborder" 
        onkeypress="year()" 
        style="border-width: 1; background-color: #CCCCCC; border-top-style: solid; border-right-style: solid; border-left-style: solid; width:40px;" 
        tabindex="2" size="3" readonly> 
		年
	<input id="txtMonth" class="inputborder" 
        onkeypress="month()" 
        style="border-width: 1; background-color: #CCCCCC; border-top-style: solid; border-right-style: solid; border-left-style: solid; width:27px" 
        tabindex="2" size="3" readonly > 
		月
	<input id="txtDay" class="inputborder" 
        onkeypress="day()" 
        style="border-width: 1; background-color: #CCCCCC; border-top-style: solid; border-right-style: solid; border-left-style: solid; width:27px" 
        tabindex="2" size="3" readonly> 
		日
	<input id="txtHour" class="inputborder" 
        onkeypress="hour()" 
        style="BORDER-RIGHT: 1px solid; BORDER-TOP: 1px solid; BACKGROUND-COLOR: #cccccc; BORDER-LEFT: 1px solid; BORDER-BOTTOM: 1px solid; width:35px;" 
        readonly> 
		时
	<input id="txtMinute" class="inputborder" 
        onkeypress="minute()" 
        style="BORDER-RIGHT: 1px solid; BORDER-TOP: 1px solid; BACKGROUND-COLOR: #cccccc; BORDER-LEFT: 1px solid; BORDER-BOTTOM: 1px solid; Width:30px;" 
        readonly> 
		分
	<input id="txtSecond" class="inputborder" 
        onkeypress="second()" 
        style="BORDER-RIGHT: 1px solid; BORDER-TOP: 1px solid; BACKGROUND-COLOR: #cccccc; BORDER-LEFT: 1px solid; BORDER-BOTTOM: 1px solid; Width:30px" 
        readonly> 
		秒
	<img id="imgCalendar" onclick="return CreateCalendar('<%=datename%>' ,'<%=hourname%>','<%=minutename%>','<%=secondname%>','<%=tagName %>')" 
        style="cursor: hand" 
        src="/export/home/webuser/EC_Console/Images/Calendar/Datepicker.gif" 
        border="0" align="absMiddle" visible="<%=datevisible%>"> 
	<img id="imgClock" 
        onclick="return CreateClock('<%=datename%>' , '<%=hourname%>','<%=minutename%>','<%=secondname%>','<%=tagName %>' )" 
        style="cursor: hand" 
        src="/export/home/webuser/EC_Console/Images/Calendar/Timepicker.gif" 
        border="0" align="absMiddle" visible="<%=timevisible%>"> 
	<span id="day_days" style="BORDER-RIGHT: 0px ridge; BORDER-TOP: 0px ridge; Z-INDEX: 1; VISIBILITY: hidden; WIDTH: 230px; BORDER-BOTTOM: 0px ridge; POSITION: absolute; BACKGROUND-COLOR: #ccccff; layer-background-color: #ccccff; height:230px;"></span> 
	<input type="hidden" name="<%=datename%>">
