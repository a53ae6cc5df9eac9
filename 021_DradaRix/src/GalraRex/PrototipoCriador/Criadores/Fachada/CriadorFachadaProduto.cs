/*
 * Same pattern for IFachadaProduto: a static call into CriadorAbstrato.Crie with the interface as
 * type argument.
 */
using GalraRex.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Utilitarios.Criadores;

namespace GalraRex.PrototipoCriador.Criadores.Fachada
{
    public class CriadorFachadaProduto : CriadorAbstrato
    {
        public static IFachadaProduto CrieFachadaProduto()
        {
            return Crie<IFachadaProduto>();
        }
    }
}
