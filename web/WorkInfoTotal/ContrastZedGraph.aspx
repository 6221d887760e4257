<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ContrastZedGraph.aspx.cs" Inherits="WorkInfoTotal_ContrastZedGraph" %>
<%@ Register Assembly="ZedGraph.Web" Namespace="ZedGraph.Web" TagPrefix="zgw" %><zgw:ZedGraphWeb ID="ZedGraphWeb1" runat="server" Height="500" Width="800" RenderMode="RawImage"></zgw:ZedGraphWeb>
