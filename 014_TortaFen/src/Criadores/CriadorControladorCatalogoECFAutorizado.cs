/*
 * Static factory that creates a ControladorCatalogoECFAutorizado for the given screen and returns
 * it through its controller interface.
 */
using TortaFen.Controladores;
using TortaFen.Interfaces;
using SabreFramework.Apresentacao.Interfaces;

namespace TortaFen.Criadores
{
    public class CriadorControladorCatalogoECFAutorizado
    {
        public static IControladorCatalogoECFAutorizado CrieCtrlECFAutorizado(ITela tela)
        {
            return new ControladorCatalogoECFAutorizado(tela);
        }
    }
}
