<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="getmoduleinfo.aspx.cs" Inherits="eco_getmoduleinfo" %>
