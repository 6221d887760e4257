<%@ Application Inherits="ASP.global_asax" Language="C#" %>
