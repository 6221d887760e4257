<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="attachtypes.aspx.cs" Inherits="docxs_attachtypes" %>
