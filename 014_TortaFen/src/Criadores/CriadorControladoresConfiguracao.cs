/*
 * Static factories that build the configuration controllers, each around the screen it will drive,
 * and return them as their interface types.
 */
using TortaFen.Controladores;
using TortaFen.Criadores;
using TortaFen.Interfaces;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Distribuicao;
using SabreFramework.DominioProblema.Sistema;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Utilitarios;
using TortaFen.DominioDoProblema;
using SabreFramework.Enumeradores.Apresentacao;
using SabreFramework.DominioProblema.Interfaces;

namespace TortaFen.Criadores
{
    public class CriadorControladoresConfiguracao
    {

        public static IControladorCatalogoBancoDeDados CrieCtrlBancoDeDados(ITela tela)
        {
            return new ControladorCatalogoBancoDeDados(tela);
        }

        public static IControladorConfiguracaoPropriedades CrieControladorCofiguracaoPropriedades(ITela tela)
        {
            // Uses the single-argument constructor, so no EhControladorPadrao flag is passed to
            // the base class.
            return new ControladorConfiguracaoPropriedades(tela);
        }

        public static IControladorPainelParametroAplicacao CrieControladorPainelParametroAplicacao(ITela tela)
        {
            // The new controller has no parameter yet, so the first value added through it creates
            // one.
            return new ControladorPainelParametroAplicacao(tela);
        }

        public static IControladorEmailConfiguracao CrieControladorEmailConfiguracao(IEmailConfiguracao tela)
        {
            // The screen is handed to the controller, which keeps it in its _controlador field.
            return (IControladorEmailConfiguracao)new ControladorEmailConfiguracao(tela);
        }

        
    }
}
