<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Common_utl.aspx.cs" Inherits="Common_utl" %>
