<%@ Page Language="C#" AutoEventWireup="true" Inherits="eval_default" CodeBehind="default.aspx.cs" %>
