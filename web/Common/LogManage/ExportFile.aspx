<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExportFile.aspx.cs" Inherits="LogManage_ExportFile" %>
