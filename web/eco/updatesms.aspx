<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="updatesms.aspx.cs" Inherits="eco_updatesms" %>
