<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeleteOnlineUser.aspx.cs" Inherits="OnlineUser_DeleteOnlineUser" %>
