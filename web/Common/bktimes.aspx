<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="common_bktimes.cs" Inherits="common_bktimes" %>
