/*
 * Supports bulk engineering changes for components. It loads the items for a component type and
 * code through FachadaCadastros and turns a component-type display name into ETipoComponente, then
 * into an EConsultaIndustria value with its key data type. An edited DTO list is saved only after
 * it passes validation. No state is kept between calls, and every facade call uses a fresh
 * FachadaCadastros.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorAlteracaoEngenharia
    {
        public List<DtoAlteracaoEngenharia> ObterItensParaAlteracaoEngenharia(ETipoComponente eTipo, string codigoComponente)
        {
            return new FachadaCadastros().ObterItensParaAlteracaoEgenharias(eTipo, codigoComponente);
        }
        /// <summary>
        /// Matches the exact display text, accents and case included; any other string, including
        /// an empty one, falls back to CentroTrabalho rather than failing.
        /// </summary>
        public ETipoComponente ObterETipoComponentePeloNome(string nome)
        {
            switch (nome)
            {
                case "Centro de Trabalho":
                    return ETipoComponente.CentroTrabalho;
                case "Estação de Trabalho":
                    return ETipoComponente.EstacaoTrabalho;
                case "Máquina":
                    return ETipoComponente.Maquina;
                case "Matéria Prima":
                    return ETipoComponente.MateriaPrima;
                case "Produto Intermediário":
                    return ETipoComponente.ProdutoIntermediario;
                case "Refugo":
                    return ETipoComponente.Refugo;
                default:
                    return ETipoComponente.CentroTrabalho;
            }
        }

        /// <summary>
        /// Values without a case fall back to CentroTrabalho, the same fallback the name lookup
        /// above uses.
        /// </summary>
        public EConsultaIndustria ObterEConsultaIndustriaPeloTipoComponente(ETipoComponente eTipo)
        {
            switch (eTipo)
            {
                case ETipoComponente.CentroTrabalho:
                    return EConsultaIndustria.CentroTrabalho;
                case ETipoComponente.EstacaoTrabalho:
                    return EConsultaIndustria.EstacaoTrabalho;
                case ETipoComponente.Maquina:
                    return EConsultaIndustria.Maquina;
                case ETipoComponente.MateriaPrima:
                    return EConsultaIndustria.MateriaPrima;
                case ETipoComponente.ProdutoIntermediario:
                    return EConsultaIndustria.ProdutoAcabado;
                case ETipoComponente.Refugo:
                    return EConsultaIndustria.Refugo;
                default:
                    return EConsultaIndustria.CentroTrabalho;
            }
        }
        /// <summary>
        /// EstacaoTrabalho, Maquina and CentroTrabalho are keyed by integers; every other
        /// consultation type, ProdutoAcabado included, is treated as String.
        /// </summary>
        public ETipoDeDado ObterTipoDeDado(EConsultaIndustria eConsulta)
        {
            switch (eConsulta)
            {
                case EConsultaIndustria.EstacaoTrabalho:
                case EConsultaIndustria.Maquina:
                case EConsultaIndustria.CentroTrabalho:
                    return ETipoDeDado.Inteiro;
            }

            return ETipoDeDado.String;
        }
        public Retorno Salvar(List<DtoAlteracaoEngenharia> dtos)
        {
            // Validation runs first so that an invalid list never reaches
            // AlterarEngenhariasEmMassa; the failing Retorno is handed back unchanged, with its
            // message.
            Retorno res = Validar(dtos);
            if (res.Status)
                return new FachadaCadastros().AlterarEngenhariasEmMassa(dtos);
            else
                return res;
        }
        public Retorno Validar(List<DtoAlteracaoEngenharia> dtos)
        {
            Retorno res = new Retorno();
            // Stops at the first bad DTO, so only one message is reported even if several rows are
            // wrong; an empty list skips the loop and returns Retorno(true).
            foreach (DtoAlteracaoEngenharia dto in dtos)
            {
                if (dto.CodigoDaEngenharia == 0)
                {
                    res.Status = false;
                    res.Mensagem = "Código da engenharia não informado!";
                    return res;
                }
                if (dto.CodigoComponene == "")
                {
                    res.Status = false;
                    res.Mensagem = "Código do componente não informado!";
                    return res;
                }
            }
            return new Retorno(true);
        }
    }
}
