<%@ WebService Language="C#" Class="ForcaDeVendasWS.ServiceReceberDadosSincronizacao" %>
