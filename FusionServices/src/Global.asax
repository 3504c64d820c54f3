<%@ Application Codebehind="Global.asax.cs" Inherits="FusionServices.Global" Language="C#" %>
