<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="oldformprtcnt.aspx.cs" Inherits="CurWork_oldformprtcnt" %>
