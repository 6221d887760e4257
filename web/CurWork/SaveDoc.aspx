<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SaveDoc.aspx.cs" Inherits="CurWork_SaveDoc" %>
