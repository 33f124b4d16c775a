<%@ WebHandler Language="C#" Class="AndroidSevice.AndroidSeviceHandler" %>
