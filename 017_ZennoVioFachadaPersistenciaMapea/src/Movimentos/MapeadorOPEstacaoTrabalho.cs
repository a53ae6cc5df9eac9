/*
 * Stores a production order's workstation steps in tb_chf_op_estacao_trabalho and passes their
 * controls on to MapeadorOPEstTrabControle. Criar and Editar write the step row. On success,
 * ManterVinculoControles copies the step row key into each control's CodigoDeVinculo and creates
 * the control's settings and link rows when no link exists yet. On reading,
 * PreencherDominioProblema opens a control mapper for every step row and loads that step's
 * controls, so each loaded step costs one more query.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;
using DomProb = ZennoVio.DominioProblema;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorOPEstacaoTrabalho : MapeadorCRUD<DomProb.Interfaces.IEstacaoTrabalho>
    {
        private long CodigoOP { get; set; }
        /// <summary>
        /// When true, ObterEstTrabPorCentroTrabalho reads the current cost from the catalogue
        /// workstation instead of the cost saved on the step row. ObterEstacaoTrabalhoOPPorCodigo
        /// always reads the saved cost.
        /// </summary>
        private bool CustosAtualizados { get; set; }

        public MapeadorOPEstacaoTrabalho(long codigoOP, bool custosAtualizados = false)
        {
            this.Tabela = "tb_chf_op_estacao_trabalho";
            this.CampoIdentificador = "pk_id";
            this.CodigoOP = codigoOP;
            this.CustosAtualizados = custosAtualizados;
        }

        public override Retorno Criar(DomProb.Interfaces.IEstacaoTrabalho objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            campos.Append("fk_estacaotrabalho, fk_centrotrabalho, sequencia_ct, tempo, custo_operacao, status ");

            valores.Append("'" + objeto.Codigo.ToString() + "', ");
            valores.Append(objeto.CodigoVinculoCTrabalho.ToString() + ", ");
            valores.Append(objeto.SequenciaCTrabalho.ToString() + ", ");
            // Null becomes an empty string, and each single quote is doubled so the value stays
            // one SQL string literal: O'1 becomes 'O''1'.
            valores.Append("'" + (objeto.TempoProducao ?? "").Replace("'", "''") + "', ");
            // decimal.ToString follows the current culture, so the comma is replaced to give a SQL
            // decimal point. Example: "12,50" becomes 12.50.
            valores.Append(objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
            valores.Append((int)objeto.Status);

            try
            {
                retorno = this.CriarRegistro(campos.ToString(), valores.ToString(), false, false);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro salvo!";
                    // The step row key must be set before ManterVinculoControles, because each
                    // control's CodigoDeVinculo is copied from it.
                    objeto.CodigoNoMovimento = retorno.CodigoRegistro;

                    // The results of the control inserts are not checked. The returned Retorno
                    // reflects only the step insert.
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

        /// <summary>
        /// Updates the row whose key is in CodigoNoMovimento, so the object must come from Criar or
        /// a read. On success, only controls not yet linked are added; controls missing from the
        /// list keep their links.
        /// </summary>
        public override Retorno Editar(DomProb.Interfaces.IEstacaoTrabalho objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();

            campos.Append("fk_estacaotrabalho  = " + objeto.Codigo.ToString() + ", ");
            campos.Append("custo_operacao = " + objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
            campos.Append("fk_centrotrabalho = " + objeto.CodigoVinculoCTrabalho.ToString() + ", ");
            campos.Append("sequencia_ct = " + objeto.SequenciaCTrabalho.ToString() + ", ");
            campos.Append("tempo = '" + (objeto.TempoProducao ?? "").Replace("'", "''") + "', ");
            campos.Append("status = " + ((int)objeto.Status).ToString());

            try
            {
                retorno = this.EditarRegistro(campos.ToString(), objeto.CodigoNoMovimento, false, false);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    ManterVinculoControles(objeto);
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

        private void ManterVinculoControles(DomProb.Interfaces.IEstacaoTrabalho estacao)
        {
            // Controles must not be null; an empty list links nothing.
            if (estacao.Controles.Count > 0)
            {
                foreach (var controle in estacao.Controles)
                {
                    // Each control mapper gets this order's key, so every settings row created
                    // here carries the same fk_ordemproducao.
                    MapeadorOPEstTrabControle mapOpPCont = new MapeadorOPEstTrabControle(CodigoOP);

                    // This is set before the existence check, because both
                    // VerificarSeExisteVinculo and Criar read it.
                    controle.CodigoDeVinculo = estacao.CodigoNoMovimento;

                    // The check pairs the step key with the control's current CodigoNoMovimento.
                    // When no such link exists, Criar inserts a new settings row and links that
                    // row.
                    if (!mapOpPCont.VerificarSeExisteVinculo(controle))
                        mapOpPCont.Criar(controle);
                }
            }
        }

        /// <summary>
        /// Returns the step rows of one work-center link, ordered by sequencia_ct, each with its
        /// controls loaded.
        /// </summary>
        public List<DomProb.Interfaces.IEstacaoTrabalho> ObterEstTrabPorCentroTrabalho(long codigoCT)
        {
            List<DomProb.Interfaces.IEstacaoTrabalho> estacoesTrab = new List<DomProb.Interfaces.IEstacaoTrabalho>();

            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select ope.pk_id, ee.nome, ope.fk_centrotrabalho, ");
            // Both choices are read under the name custo_operacao, so PreencherDominioProblema
            // reads either one the same way.
            sql.AppendLine(CustosAtualizados ? "ee.custo_operacao, " : "ope.custo_operacao, ");
            sql.AppendLine(" ope.fk_estacaotrabalho, ope.sequencia_ct, ope.tempo, ope.status ");
            sql.AppendLine(" FROM tb_chf_op_estacao_trabalho ope ");
            sql.AppendLine(" INNER JOIN tb_pcp_estacao_trabalho ee ON ope.fk_estacaotrabalho = ee.pk_id ");
            sql.AppendLine(" WHERE ope.fk_centrotrabalho = " + codigoCT.ToString());
            sql.AppendLine(" ORDER BY ope.sequencia_ct ASC ");

            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
                estacoesTrab.Add(this.PreencherDominioProblema(cursor));

            return estacoesTrab;
        }

        /// <summary>
        /// Returns an empty EstacaoTrabalho instead of null, both when no row matches and when any
        /// exception occurs.
        /// </summary>
        public DomProb.Interfaces.IEstacaoTrabalho ObterEstacaoTrabalhoOPPorCodigo(long codigoET)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select ope.pk_id, ee.nome, ope.custo_operacao, ope.fk_centrotrabalho, ");
            sql.AppendLine(" ope.fk_estacaotrabalho, ope.sequencia_ct, ope.tempo, ope.status ");
            sql.AppendLine(" FROM tb_chf_op_estacao_trabalho ope ");
            sql.AppendLine(" INNER JOIN tb_pcp_estacao_trabalho ee ON ope.fk_estacaotrabalho = ee.pk_id ");
            sql.AppendLine(" WHERE ope.pk_id = " + codigoET.ToString());

            try
            {
                ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();

                // ExisteProximo only tests for a row; Proximo then moves onto it so the columns
                // can be read.
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    return this.PreencherDominioProblema(cursor);
                }
            }
            catch
            {
                return new DomProb.Entidades.EstacaoTrabalho();
            }

            return new DomProb.Entidades.EstacaoTrabalho();
        }

        protected override DomProb.Interfaces.IEstacaoTrabalho PreencherDominioProblema(ICursor cursor)
        {
            DomProb.Entidades.EstacaoTrabalho Estacao = new DomProb.Entidades.EstacaoTrabalho();

            Estacao.Codigo = cursor.ObtenhaLongo("fk_estacaotrabalho");
            Estacao.CodigoNoMovimento = cursor.ObtenhaLongo("pk_id");
            Estacao.CodigoVinculoCTrabalho = cursor.ObtenhaLongo("fk_centrotrabalho");
            Estacao.Nome = cursor.ObtenhaString("nome");
            Estacao.CustoOperacao = cursor.ObtenhaDecimal("custo_operacao");
            Estacao.SequenciaCTrabalho = cursor.ObtenhaInteiro("sequencia_ct");
            Estacao.TempoProducao = cursor.ObtenhaString("tempo");
            Estacao.Status = (DomProb.Enumeradores.EStatus)cursor.ObtenhaInteiro("status");

            // The step's own pk_id is the key the link table stores, so this loads exactly the
            // controls linked to this step.
            Estacao.Controles = new MapeadorOPEstTrabControle(CodigoOP).ObterListaDeControlesOPEstacaoTrabalho(cursor.ObtenhaLongo("pk_id"));

            return Estacao;
        }

        /// <summary>
        /// Stores the integer value of the EStatus. Status is true only when a row with that pk_id
        /// was updated; a failure carries the exception message.
        /// </summary>
        public Retorno AtualizarStatusOperacao(DomProb.Enumeradores.EStatus status, long codigoET)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("UPDATE tb_chf_op_estacao_trabalho SET status = " + ((int)status).ToString() + " ");
            sql.AppendLine(" WHERE pk_id = " + codigoET.ToString());

            try
            {
                int linhasAf = this.ObtenhaComando(sql.ToString()).Execute();

                return new Retorno { Status = linhasAf > 0 };
            }
            catch (Exception ex)
            {
                return new Retorno { Status = false, Mensagem = ex.Message };
            }
        }
    }
}
