<%@ WebService Language="C#" Class="wsMain" %>
