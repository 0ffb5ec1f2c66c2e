<%@ Application Codebehind="Global.asax.cs" Inherits="SyreBex.MvcApplication" Language="C#" %>
