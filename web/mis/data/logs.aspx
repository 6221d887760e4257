<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mis_data_logs.aspx.cs" Inherits="mis_data_logs" %>
