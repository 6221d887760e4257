<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SingleZedGraph.aspx.cs" Inherits="WorkInfoTotal_SingleZedGraph" %>
<%@ Register Assembly="ZedGraph.Web" Namespace="ZedGraph.Web" TagPrefix="cc1" %>
<cc1:ZedGraphWeb ID="ZedGraphWeb1" runat="server" Height="500" Width="800" RenderMode="RawImage" MinBarGap="1" />
