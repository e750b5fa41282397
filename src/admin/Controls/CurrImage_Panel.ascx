<%@ Control Language="C#" Inherits="Admin_Controls_CurrImage_Panel" %>
<div class="CurrImage"><b><%= Title %></b><br /><%= Tips %></div>
