<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowForm.aspx.cs" Inherits="CurWork_ShowForm" %>
