<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="asyncutl_utl.aspx.cs" Inherits="asyncutl_utl" %>
<html><body><form id="form1" runat="server"></form></body></html>
