<%@ Application Inherits="PelviLin.Global" %>
