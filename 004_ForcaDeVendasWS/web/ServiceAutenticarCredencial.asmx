<%@ WebService Language="C#" Class="ForcaDeVendasWS.ServiceAutenticarCredencial" %>
