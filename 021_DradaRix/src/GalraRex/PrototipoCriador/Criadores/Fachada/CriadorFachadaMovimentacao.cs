/*
 * Static entry point that returns the IFachadaMovimentacao implementation through
 * CriadorAbstrato's generic Crie.
 */
using GalraRex.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Utilitarios.Criadores;

namespace GalraRex.PrototipoCriador.Criadores.Fachada
{
    public class CriadorFachadaMovimentacao : CriadorAbstrato
    {
        public static IFachadaMovimentacao CrieFachadaMovimentacao()
        {
            return Crie<IFachadaMovimentacao>();
        }
    }
}
