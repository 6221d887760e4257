<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="wkagent.aspx.cs" Inherits="CurWork_wkagent" %>
