<%@ WebService Language="C#" Class="ForcaDeVendasWS.ServiceConferirAlteracoes" %>
