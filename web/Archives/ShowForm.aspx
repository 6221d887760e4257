<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowForm.aspx.cs" Inherits="Archives_ShowForm" %>
