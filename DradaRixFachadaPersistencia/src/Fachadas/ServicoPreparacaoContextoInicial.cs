using DradaRix.FachadaPersistencia.Mapeadores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.DominioProblema.Constantes;
using SabreFramework.Seguranca.Contexto;

namespace DradaRix.FachadaPersistencia.Fachadas
{
    /// <summary>
    /// Run once the company (by its code) and the credential are in the main context and the
    /// connection is chosen: puts the logged company as read from empresas in the session
    /// (EmpresaLogada) and the company's legacy parameters (ParametroLegado).
    /// </summary>
    [InterfaceReferencia(typeof(IServicoPreparacaoContextoInicial))]
    public class ServicoPreparacaoContextoInicial : IServicoPreparacaoContextoInicial
    {
        public void InicieContextoAplicacao()
        {
            var sessao = ContextoPrincipal.Principal.Sessao;
            var chaveEmpresa = ConstantesSabre.ObtenhaInstancia().EmpresaLogada;
            var mapeador = new MapeadorEmpresa();
            var empresa = mapeador.Consultar(sessao.ObtenhaItem<IEmpresa>(chaveEmpresa).Codigo);
            if (empresa != null)
                sessao.AdicioneItem(chaveEmpresa, empresa);
            sessao.AdicioneItem("ParametroLegado", mapeador.ObtenhaParametroLegado(sessao.ObtenhaItem<IEmpresa>(chaveEmpresa).Codigo));
        }
    }
}
