<%@ WebService Language="C#" Class="ForcaDeVendasWS.ServiceSincronizarAutenticacao" %>
