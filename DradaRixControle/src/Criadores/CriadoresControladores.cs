using DradaRix.Controle.Controladores;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.Controle.Interfaces.Controladores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.DominioProblema.Constantes;
using SabreFramework.Seguranca.Contexto;

namespace DradaRix.Controle.Criadores
{
    /// <summary>Cria os controladores das pesquisas de endereços e de pessoas.</summary>
    public class CriadorControladorPesquisa
    {
        public static IControladorPesquisaEndereco CrieControladorPesquisaEndereco(IPesquisaEndereco tela)
        {
            return new ControladorPesquisaEndereco(tela);
        }

        public static IControladorPesquisaPessoa CrieControladorPesquisaPessoa(IPesquisaPessoa tela)
        {
            return new ControladorPesquisaPessoa(tela);
        }
    }

    /// <summary>Cria os controladores das telas de configurações e de códigos de municípios.</summary>
    public class CriadorControladores
    {
        /// <summary>O controlador das configurações da empresa logada (item EmpresaLogada da sessão).</summary>
        public static IControladorConfiguracoes CrieControladorConfiguracoes(ITelaConfiguracoes tela)
        {
            var empresa = ContextoPrincipal.Principal.Sessao.ObtenhaItem<IEmpresa>(ConstantesSabre.ObtenhaInstancia().EmpresaLogada);
            return new ControladorConfiguracoes(tela, empresa.Codigo);
        }

        public static IControladorCodigosMunicipiosSetec CrieControladorCodigosMunicipiosSetec(ITelaCodigosMunicipiosSetec tela)
        {
            return new ControladorCodigosMunicipiosSetec(tela);
        }
    }
}
