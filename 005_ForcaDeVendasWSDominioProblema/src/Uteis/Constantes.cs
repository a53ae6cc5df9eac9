/*
 * Holds a fixed access token and a settable, process-wide authentication key.
 */
namespace ForcaDeVendasWS.DominioProblema.Uteis
{
    public class Constantes
    {
        public const string TokenAcesso = "TOKEN_ACESSO_PLACEHOLDER";
        public static string ChaveAutenticacao { get; set; }
    }
}
