/*
 * Answers the middleware lookups the services need by creating a new mapper for each call and
 * returning its result unchanged, with null where a mapper finds no row. The one rule decided here
 * is HouveAlteracoesDadosConfiguracao, which reuses ObterConfiguracao and compares its change date
 * with the one the device holds.
 */
using System.Collections.Generic;
using ForcaDeVendas.DominioProblema.DTO;
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.DominioProblema.Mobilidade;
using ForcaDeVendas.FachadaPersistencia.Persistencia;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas
{
    /// <summary>The middleware's queries the services make: devices, settings, sellers, visits and no-sale reasons.</summary>
    public class FachadaConsultaGenerica
    {
        public Aparelho LocalizePorChaveAutenticacao(string chaveAutenticacao)
        {
            return new MapeadorAparelho().LocalizePorChaveAutenticacao(chaveAutenticacao);
        }

        public Configuracao ObterConfiguracao(long codigoEmpresa)
        {
            return new MapeadorConfiguracao().ObtenhaPorEmpresa(codigoEmpresa);
        }

        public Configuracao ObterConfiguracaoPorEmpresaEDefinicaoVendedor(long codigoEmpresa, long codigoVendedor)
        {
            // Null when the seller has no definition in that company, even if the company has
            // settings.
            return new MapeadorConfiguracao().ObtenhaPorEmpresaEDefinicaoVendedor(codigoEmpresa, codigoVendedor);
        }

        /// <summary>Whether the company's settings changed after the date the device has (Empresa.DataAlteracao).</summary>
        public bool HouveAlteracoesDadosConfiguracao(Empresa empresa)
        {
            var configuracao = ObterConfiguracao(empresa.Codigo);
            // A company with no settings row counts as unchanged. Otherwise only a strictly later
            // date counts: settings changed at 10:05 against a device's 10:00 give true, and equal
            // times give false.
            return configuracao != null && configuracao.DataAlteracao > empresa.DataAlteracao;
        }

        public Vendedor LocalizeVendedorComDadosDeAutenticacao(long codigoVendedor)
        {
            return new MapeadorVendedor().Localize(codigoVendedor);
        }

        public Vendedor ObtenhaUsuarioVendedor(Vendedor vendedor)
        {
            // Only the seller's Codigo is read; the result is a newly loaded object, what
            // LocalizeVendedorComDadosDeAutenticacao gives for that code.
            return new MapeadorVendedor().Localize(vendedor.Codigo);
        }

        public List<Vendedor> ObtenhaEquipeVendedor(long codigoVendedor)
        {
            return new MapeadorVendedor().ObtenhaEquipe(codigoVendedor);
        }

        public List<AgendaVisita> ObtenhaAgendaVisitasPorVendedor(long codigoVendedor)
        {
            return new MapeadorRegistrosMbl().ObtenhaAgendaVisitasPorVendedor(codigoVendedor);
        }

        public List<DTOCodigoDescricao> ObterTodosMotivosNaoVenda()
        {
            return new MapeadorFonteDados().ObtenhaMotivosNaoVenda();
        }
    }
}
