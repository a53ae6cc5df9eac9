/*
 * Screen-side class that keeps the screen passed to its constructor in _controlador, cast to
 * IControladorEmailConfiguracao.
 */
using TortaFen.Interfaces;
using SabreFramework.Apresentacao.Interfaces;

namespace TortaFen.Controladores
{
    internal class ControladorEmailConfiguracao : IEmailConfiguracao, ITela
    {
        private IControladorEmailConfiguracao _controlador;
        public ControladorEmailConfiguracao(IEmailConfiguracao tela)
        {
            _controlador = (IControladorEmailConfiguracao) tela;
        }
    }
}
