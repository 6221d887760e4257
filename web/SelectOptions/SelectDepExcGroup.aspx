<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectDepExcGroup.aspx.cs" Inherits="SelectOptions_SelectDepExcGroup" %>
