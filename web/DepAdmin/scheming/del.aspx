<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="del.aspx.cs" Inherits="DepAdmin_scheming_del" %>
