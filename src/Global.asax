<%@ Application Codebehind="Global.asax.cs" Inherits="JALNORIO.MvcApplication" Language="C#" %>
