<%@ WebService Language="C#" Class="ECOBPMService" %>
