<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="oldformcnt.aspx.cs" Inherits="CurWork_oldformcnt" %>
