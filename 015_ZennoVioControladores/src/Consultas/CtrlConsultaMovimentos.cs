/*
 * Supplies the search screen for movement records such as production orders, lots and maintenance
 * orders. It provides field and criterion lists for the combos, grid headers and a window title,
 * and runs the search through FachadaApontamentos rather than the registration facade.
 */
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.Utilitarios;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Consultas
{
    public class CtrlConsultaMovimentos
    {

        #region Combos

        /// <summary>
        /// Only OrdemProducao gets four fields, adding Cód. Produto and Status; every other type
        /// gets Número and Código.
        /// </summary>
        public List<string> PreencherComboCampos(EConsultaIndustria eConsulta)
        {
            List<string> lItens = new List<string>();

            switch (eConsulta)
            {
                case EConsultaIndustria.OrdemProducao:
                    lItens.Add("Número");
                    lItens.Add("Cód. Produto");
                    lItens.Add("Código");
                    lItens.Add("Status");
                    break;
                default:
                    lItens.Add("Número");
                    lItens.Add("Código");
                    break;
            }
            return lItens;
        }


        /// <summary>
        /// Takes no type: the same seven criteria, in the same order as CtrlConsultaCadastros, are
        /// offered for every movement search.
        /// </summary>
        public List<string> PreencherComboCriterio()
        {
            List<string> lItens = new List<string>();
            lItens.Add("Contém");
            lItens.Add("Inicia Com");
            lItens.Add("Termina Com");
            lItens.Add("Maior que");
            lItens.Add("Menor que");
            lItens.Add("Igual");
            lItens.Add("Diferente de");
            return lItens;
        }
        #endregion Combos

        #region Grid

        /// <summary>
        /// Returns Código, Número, Status whatever type is passed, so the grid layout is the same
        /// for all movement searches.
        /// </summary>
        public List<string> PreencherGridPesquisa(EConsultaIndustria eCadastro)
        {
            List<string> lCampos = new List<string>();
            lCampos.Add("Código");
            lCampos.Add("Número");
            lCampos.Add("Status");
            return lCampos;
        }

        #endregion Grid



        /// <summary>
        /// Each search creates its own FachadaApontamentos and returns that facade's result list
        /// unchanged.
        /// </summary>
        public List<RetornoConsulta> Consultar(FiltrosConsulta filtro)
        {
            FachadaApontamentos fC = new FachadaApontamentos();
            return fC.Consultar(filtro);
        }

        #region Metodos Consulta
        /// <summary>
        /// Types without a case get the generic Consulta Movimento caption.
        /// </summary>
        public string ObterTituloTela(EConsultaIndustria eConsulta)
        {
            switch (eConsulta)
            {
                case EConsultaIndustria.OrdemProducao:
                    return "Consulta Ordem de Produção";
                case EConsultaIndustria.Apontamento:
                    return "Consulta Apontamento";
                case EConsultaIndustria.Lote:
                    return "Consulta Lote de Produção";
                case EConsultaIndustria.SolicitacaoProducao:
                    return "Consulta Solicitação de Produção";
                case EConsultaIndustria.OrdemManutencao:
                    return "Consulta Ordem de Manutenção";
                default:
                    return "Consulta Movimento";
            }
        }
        #endregion


    }
}
