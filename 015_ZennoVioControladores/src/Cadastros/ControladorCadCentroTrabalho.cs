/*
 * Validates work-centre (CentroTrabalho) records and forwards them to FachadaCadastros for insert,
 * update and delete. It also supplies the lists for the editing screen's combo boxes. Salvar and
 * Excluir both call ValidarDados first and reach the facade only when the returned Status is true.
 * ValidarDados writes into the Retorno held in the retorno field and returns that same object, so
 * one validation result is shared by reference with the next. Each facade or mapper call uses a
 * new object for that single call.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.FachadaPersistencia.Mapeadores.Cadastros;
using ZennoVio.Utilitarios;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadCentroTrabalho : IControladorCadastros<CentroTrabalho>
    {
        /// <summary>
        /// Shared result object. ValidarDados always writes Status into it but sets Mensagem only
        /// on failure, so after a success Mensagem still holds whatever text the instance last
        /// carried.
        /// </summary>
        private Retorno retorno = new Retorno();

        /// <summary>
        /// Three stages run in order, each only if the previous Status is true: field validation, a
        /// facade check on whether this code may be deleted, then the delete itself. The Retorno of
        /// the first stage that fails is the one returned.
        /// </summary>
        public Retorno Excluir(CentroTrabalho objeto)
        {
            retorno = ValidarDados(objeto, ETipoCRUD.Excluir);
            if(retorno.Status)
                retorno = new FachadaCadastros().ValidarExclusaoCentroTrabalho(objeto.Codigo);
            if (retorno.Status)
                retorno = new FachadaCadastros().ExcluirCadCentroTrabalho(objeto);
            return retorno;
        }

        public Retorno Salvar(CentroTrabalho objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);
            if (retorno.Status)
            {
                // Any type that passes validation other than Inserir takes the update path,
                // including Excluir with a nonzero Codigo. The facade result is returned directly,
                // so the retorno field keeps the validation object.
                if (eTipoCRUD == ETipoCRUD.Inserir)
                    return new FachadaCadastros().CriarCadCentroTrabalho(objeto);
                else
                    return new FachadaCadastros().AlterarCadCentroTrabalho(objeto);
            }
            else
                return retorno;
        }

        public Retorno ValidarDados(CentroTrabalho objeto, ETipoCRUD eTipoCRUD)
        {
            // The checks run in order, so Alterar with Codigo 0 and an empty Nome gets the "não
            // existe" message. Codigo 0 is accepted on Inserir, and the Nome check is skipped for
            // Excluir. A null Nome is not equal to "" and passes.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alterar || eTipoCRUD == ETipoCRUD.Excluir))
            {
                retorno.Status = false;
                retorno.Mensagem = "O Centro de Trabalho não existe!";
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

        public CentroTrabalho ObterCentroTrabalho(long codigoCentro)
        {
            return new FachadaCadastros().ObterCentroTrabalho(codigoCentro);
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

        public List<string> PreencherComboTipoComponente()
        {
            // Two fixed entries, built as a new list on each call.
            return new List<string>()
            {
                "Estação Trabalho",
                "Máquina"
            };
        }

        /// <summary>
        /// Unlinks a workstation from its work centre by passing the entity to the facade. No
        /// validation runs here.
        /// </summary>
        public Retorno ExcluirVinculoCentroTrabalhoET(EstacaoTrabalho estacao)
        {
            return new FachadaCadastros().ExcluirVinculoCentroTrabalhoET(estacao);
        }

        /// <summary>
        /// Same as the workstation unlink, for a machine. The facade's Retorno comes back
        /// unchanged.
        /// </summary>
        public Retorno ExcluirVinculoCentroTrabalhoMaquina(Maquina maquina)
        {
            return new FachadaCadastros().ExcluirVinculoCentroTrabalhoMaquina(maquina);
        }
    }
}
