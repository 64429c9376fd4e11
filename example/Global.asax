<%@ Application Inherits="AlveZa.Example.Global" %>
