<%@ WebService Language="C#" Class="ForcaDeVendasWS.ServiceSincronizarDadosIniciais" %>
