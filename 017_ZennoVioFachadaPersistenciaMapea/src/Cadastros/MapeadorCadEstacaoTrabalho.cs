/*
 * Stores work stations (name and operating cost) and their links to controls. Criar and Editar
 * save the station and then, for each control in Controles, create a link through
 * MapeadorCadEstTrabControle if none exists. Deleting a station is refused while a work center or
 * an operator still refers to it; otherwise its control links are removed before the station row.
 * Reading a station also loads its controls, which runs one more query for each station row.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadEstacaoTrabalho : MapeadorCRUD<EstacaoTrabalho>
    {
        public MapeadorCadEstacaoTrabalho()
        {
            this.Tabela = "tb_pcp_estacao_trabalho";
            this.CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(EstacaoTrabalho objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder nomeCampos = new StringBuilder();
            StringBuilder valoresCampos = new StringBuilder();

            nomeCampos.Append("nome, custo_operacao ");
            // A null name is saved as an empty string, and apostrophes are doubled so the value
            // stays a single SQL string.
            valoresCampos.Append("'" + (objeto.Nome ?? "").Replace("'", "''") + "', ");
            valoresCampos.Append(objeto.CustoOperacao.ToString().Replace(",","."));

            try
            {
                retorno = CriarRegistro(nomeCampos.ToString(), valoresCampos.ToString());

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro salvo!";
                    // The new key must be on the object before ManterVinculoControles runs,
                    // because each link takes estacao.Codigo as its CodigoDeVinculo.
                    objeto.Codigo = retorno.CodigoRegistro;

                    // Link creation has no effect on retorno. The result reports only the station
                    // insert.
                    ManterVinculoControles(objeto);
                }

                return retorno;
            }

            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        public override Retorno Editar(EstacaoTrabalho objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder nomeCampos = new StringBuilder();

            nomeCampos.Append("nome  = '" + (objeto.Nome ?? "").Replace("'", "''") + "',");
            nomeCampos.Append("custo_operacao = " + objeto.CustoOperacao.ToString().Replace(",", "."));

            try
            {
                // Control links are added only after the update succeeds.
                retorno = EditarRegistro(nomeCampos.ToString(), objeto.Codigo);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + retorno.Mensagem;

                else
                {
                    ManterVinculoControles(objeto);

                    retorno.CodigoRegistro = objeto.Codigo;
                    retorno.Mensagem = "Cadastro alterado!";
                }

                return retorno;
            }

            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;

                return retorno;

            }
        }

        /// <summary>
        /// Only adds links and never removes them. A control removed from Controles keeps its
        /// existing link.
        /// </summary>
        private void ManterVinculoControles(EstacaoTrabalho estacao)
        {
            if (estacao.Controles.Count > 0)
            {
                foreach (IControle controle in estacao.Controles)
                {
                    MapeadorCadEstTrabControle mapEngOPC = new MapeadorCadEstTrabControle();
                    // The station key is written onto each control object, which changes the
                    // caller's instances.
                    controle.CodigoDeVinculo = estacao.Codigo;
                    if (!mapEngOPC.VerificarSeExisteVinculo(controle))
                        mapEngOPC.Criar(controle);
                }
            }
        }

        /// <summary>
        /// Checks run in this order: usage validation first, then the control links are deleted,
        /// and only then the station row itself. Each failure returns early with a message
        /// explaining why.
        /// </summary>
        public Retorno Excluir(long codigoEstacao)
        {
            Retorno retorno = ValidarExclusaoEstacaoTrabalho(codigoEstacao);
            if (!retorno.Status)
                return retorno;

            retorno = new MapeadorCadEstTrabControle().Excluir(codigoEstacao);
            if (retorno.Status)
            {
                retorno = DestruirRegistro(codigoEstacao);
                // The success message is set only when DestruirRegistro succeeds.
                if (retorno.Status)
                    retorno.Mensagem = "Cadastro Exlcuído!";
                else
                    retorno.Mensagem = "Não foi possível excluir o cadastro. " + retorno.Mensagem;
            }
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro. " + retorno.Mensagem;

            return retorno;
        }

        protected override EstacaoTrabalho PreencherDominioProblema(ICursor cursor)
        {
            return new EstacaoTrabalho()
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),
                CustoOperacao = cursor.ObtenhaDecimal("custo_operacao"),
                Controles = new MapeadorCadEstTrabControle().ObterListaDeControlesEstacaoTrabalho(cursor.ObtenhaLongo("pk_id"))

            };
        }

        /// <summary>
        /// Returns the first reference found: a work center is checked first, then an operator. The
        /// message names the code of the blocking record, and true is returned only when neither
        /// check finds one.
        /// </summary>
        public Retorno ValidarExclusaoEstacaoTrabalho(long estacao)
        {
            Retorno retorno = new Retorno();
            ICursor cursor;

            StringBuilder sb = new StringBuilder();
            sb.Clear();
            sb.Append("select centro_trabalhopk_id from tb_pcp_centro_trabalho_tb_pcp_estacao_trabalho");
            sb.Append(" where estacao_trabalhopk_id = " + estacao.ToString());

            cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                retorno.Mensagem = "Esta Estação de trabalho está em uso no centro de trabalho código: " + cursor.ObtenhaLongo("centro_trabalhopk_id").ToString();
                retorno.Status = false; 
                return retorno;
            }

            cursor.Dispose();

            sb.Clear();
            sb.Append("select fk_operador from tb_pcp_operador_tb_pcp_estacao_trabalho");
            sb.Append(" where fk_estacaotrabalho = " + estacao.ToString());

            cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                retorno.Mensagem = "Esta Estação de trabalho está vinculada ao operador código: " + cursor.ObtenhaLongo("fk_operador").ToString();
                retorno.Status = false;
                return retorno;
            }

            return new Retorno(true);
        }
    }
}
