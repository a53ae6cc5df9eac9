/*
 * Validates workstation (EstacaoTrabalho) records and forwards them to FachadaCadastros. It also
 * manages the links between a workstation and its controls and builds the control list for the
 * screen's combo box. Excluir and Salvar both run ValidarDados first, which writes into the shared
 * retorno field, and call the facade only when Status is true. The combo list is read through
 * MapeadorConsultaCadastrasIndustria directly rather than through the facade.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.FachadaPersistencia.Mapeadores.Cadastros;
using ZennoVio.Utilitarios;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadEstacaoTrabalho : IControladorCadastros<EstacaoTrabalho>
    {
        /// <summary>
        /// Shared result object. ValidarDados sets Status on it every time and sets Mensagem only
        /// on failure, so a success leaves the previous message text in place.
        /// </summary>
        private Retorno retorno = new Retorno();

        public Retorno Excluir(EstacaoTrabalho objeto)
        {
            // With Codigo 0 the delete never reaches the facade, and the validation Retorno comes
            // back with Status false and the "não existe" message.
            retorno = ValidarDados(objeto, ETipoCRUD.Excluir);
            if(retorno.Status)
                retorno = new FachadaCadastros().ExcluirCadEstacaoTrabalho(objeto);
            return retorno;
        }

        /// <summary>
        /// Removes the single control link identified by the pair of codes, with no validation at
        /// this level.
        /// </summary>
        public Retorno ExcluirVinculoControleET(long codigoEstacao, long codigoControle)
        {
            return new FachadaCadastros().ExcluirVinculoControleET(codigoEstacao, codigoControle);
        }

        public Retorno Salvar(EstacaoTrabalho objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);
            if (retorno.Status)
            {
                // Any passing type other than Inserir goes to the update path, including Excluir
                // with a nonzero Codigo. The facade result is returned directly, so the field
                // keeps the validation object.
                if (eTipoCRUD == ETipoCRUD.Inserir)
                    return new FachadaCadastros().CriarCadEstacaoTrabalho(objeto);
                else
                    return new FachadaCadastros().AlterarCadEstacaoTrabalho(objeto);
            }
            else
                return retorno;
        }

        public Retorno ValidarDados(EstacaoTrabalho objeto, ETipoCRUD eTipoCRUD)
        {
            // Codigo 0 is rejected only for Alterar and Excluir, and an empty Nome only for
            // Inserir and Alterar. The code check comes first, so it wins when both apply. A null
            // Nome passes.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alterar || eTipoCRUD == ETipoCRUD.Excluir))
            {
                retorno.Status = false;
                retorno.Mensagem = "A Estação de Trabalho não existe!";
                return retorno;
            }
            else if (objeto.Nome == "" && (eTipoCRUD == ETipoCRUD.Inserir || eTipoCRUD == ETipoCRUD.Alterar))
            {
                retorno.Status = false;
                retorno.Mensagem = "O nome não pode estar em branco!";
                return retorno;
            }
            else
            {
                retorno.Status = true;
                return retorno;
            }
        }

        public List<string> PreencherComboTipoControle()
        {
            List<string> lsControles = new List<string>();
            FiltrosConsulta filtro = new FiltrosConsulta();
            filtro.eConsulta = EConsultaIndustria.CadControle;
            filtro.Campo = "Código";
            filtro.TipoDeDado = ETipoDeDado.Integer;
            filtro.Criterio = ECriterioConsulta.Todos;
            filtro.Condicao = "0";
            List<RetornoConsulta> ltControle = new MapeadorConsultaCadastrasIndustria().ConsultarCadastros(filtro);

            foreach (var item in ltControle)
                lsControles.Add(item.Codigo + " | " + item.Nome);
            
            return lsControles;
        }

        public List<RetornoConsulta<TipoControle>> ConsultarControlePorTipo(int tipoControle)
        {
            FiltrosConsulta filtro = new FiltrosConsulta();
            filtro.eConsulta = EConsultaIndustria.CadControle;
            filtro.Campo = "Código";
            filtro.TipoDeDado = ETipoDeDado.Integer;
            filtro.Criterio = ECriterioConsulta.Todos;
            filtro.Condicao = "0";
            filtro.FiltroAdicional = " and fk_tipocontrole = " + tipoControle.ToString();
            return null;
        }

        /// <summary>
        /// Returns the controls linked to the workstation, as IControle, straight from the facade.
        /// </summary>
        public List<IControle> ObterControlesEstacao(long codigoEstacao)
        {
            return new FachadaCadastros().ObterControlesEstacao(codigoEstacao);
        }

        public EstacaoTrabalho ObterEstacaoTrabalho(long codigoEstacao)
        {
            return new FachadaCadastros().ObterEstacaoTrabalho(codigoEstacao);
        }
    }
}
