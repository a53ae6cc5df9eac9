<%@ WebService Language="C#" Class="ForcaDeVendasWS.ServiceEnviarDadosSincronizacao" %>
