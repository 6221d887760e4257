<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="oldformsave.aspx.cs" Inherits="CurWork_oldformsave" %>
