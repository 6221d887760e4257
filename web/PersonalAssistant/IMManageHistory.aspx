<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="IMManageHistory.aspx.cs" Inherits="PersonalAssistant_IMManageHistory" %>
