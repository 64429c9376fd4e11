<%@ Page Language="C#" Inherits="AlveZa.Example.DefaultPage" %>
<html>
<body>
<h1>To do</h1>
<ul>
<% foreach (var item in Items) { %>
<li><%= HttpUtility.HtmlEncode(item.Text) %></li>
<% } %>
</ul>
</body>
</html>
