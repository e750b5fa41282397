<%@ Control Language="C#" Inherits="Admin_Controls_CurrTool_Panel" %>
<div class="CurrTool">当前位置：<%= Title %></div>
