<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetDoc.aspx.cs" Inherits="CurWork_GetDoc" %>
