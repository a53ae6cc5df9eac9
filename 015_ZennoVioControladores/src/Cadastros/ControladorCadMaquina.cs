/*
 * Validates machine (Maquina) records and forwards them to FachadaCadastros. It also manages the
 * links between a machine and its controls and builds the control list for the combo box. Excluir
 * and Salvar run ValidarDados first and reach the facade only when Status is true. Salvar stores
 * the facade's Retorno in the shared retorno field, so a later ValidarDados on the same instance
 * writes its Status into that object.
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
    public class ControladorCadMaquina : IControladorCadastros<Maquina>
    {
        /// <summary>
        /// Shared result object. It is mutated by ValidarDados and replaced by facade results in
        /// Excluir and Salvar.
        /// </summary>
        private Retorno retorno = new Retorno();

        public Retorno Excluir(Maquina objeto)
        {
            // With Codigo 0 the delete stops here, and the failed validation Retorno is returned.
            retorno = ValidarDados(objeto, ETipoCRUD.Excluir);
            if(retorno.Status)
                retorno = new FachadaCadastros().ExcluirCadMaquina(objeto);
            return retorno;
        }

        /// <summary>
        /// Removes one machine-control link by the two codes, with no validation at this level.
        /// </summary>
        public Retorno ExcluirVinculoControleMaquina(long codigoMaquina, long codigoControle)
        {
            return new FachadaCadastros().ExcluirVinculoControleMaquina(codigoMaquina, codigoControle);
        }

        public Retorno Salvar(Maquina objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);
            if (retorno.Status)
            {
                // Any type that passes validation other than Inserir, including Excluir with a
                // nonzero Codigo, goes to the update call.
                if (eTipoCRUD == ETipoCRUD.Inserir)
                    retorno = new FachadaCadastros().CriarCadMaquina(objeto);
                else 
                    retorno = new FachadaCadastros().AlterarCadMaquina(objeto);
            }
            return retorno;
        }

        public Retorno ValidarDados(Maquina objeto, ETipoCRUD eTipoCRUD)
        {
            // Codigo 0 is rejected only for Alterar and Excluir, and an empty Nome only for
            // Inserir and Alterar. The code check is tested first. A null Nome passes because it
            // is not equal to "".
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alterar || eTipoCRUD == ETipoCRUD.Excluir))
            {
                retorno.Status = false;
                retorno.Mensagem = "A Maquina não existe!";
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
        /// Returns the controls linked to the machine, as IControle, straight from the facade.
        /// </summary>
        public List<IControle> ObterControlesMaquina(long codigoMaquina)
        {
            return new FachadaCadastros().ObterControlesMaquina(codigoMaquina); ;
        }

        public Maquina ObterMaquina(long codigoMaquina)
        {
            return new FachadaCadastros().ObterMaquina(codigoMaquina);
        }
    }
}
