/*
 * Stores a production order's machine steps in tb_chf_op_maquina and passes their controls on to
 * MapeadorOPMaquinaControle. Criar and Editar write the step row, and on success
 * ManterVinculoControles gives each control the step row key as CodigoDeVinculo and creates the
 * control only when its link is missing. Reads join the catalogue tb_pcp_maquina, and
 * PreencherDominioProblema loads each machine's controls with another query. CustosAtualizados
 * chooses whether the by-work-center list reads the catalogue production cost or the cost saved on
 * the step. AtualizarStatusOperacao writes only two stored status values.
 */
using System.Collections.Generic;
using System.Text;
using SabreFramework.Persistencia.Interfaces;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using System;
using DomProb = ZennoVio.DominioProblema;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorOPMaquina : MapeadorCRUD<DomProb.Interfaces.IMaquina>
    {
        private long CodigoOP { get; set; }
        /// <summary>
        /// When true, ObterOPMaquinaPorCT reads the catalogue machine's custo_producao instead of
        /// the cost saved on the step row.
        /// </summary>
        private bool CustosAtualizados { get; set; }

        public MapeadorOPMaquina(long codigoOP, bool custosAtualizados = false)
        {
            this.Tabela = "tb_chf_op_maquina";
            this.CampoIdentificador = "pk_id";
            this.CodigoOP = codigoOP;
            this.CustosAtualizados = custosAtualizados;
        }

        public override Retorno Criar(DomProb.Interfaces.IMaquina objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The values built below must follow this column order, with the last value closing
            // the list.
            campos.Append(" fk_maquina, fk_centrotrabalho, sequencia_ct, tempo, custo_operacao, status ");

            valores.Append(objeto.Codigo.ToString() + ", ");
            valores.Append(objeto.CodigoVinculoCTrabalho.ToString() + ", ");
            valores.Append(objeto.SequenciaCTrabalho.ToString() + ", ");
            // Null becomes an empty string, and single quotes are doubled so the value stays one
            // SQL literal.
            valores.Append("'" + (objeto.TempoProducao ?? "").Replace("'", "''") + "', ");
            // The culture's decimal comma is turned into a point. Example: "8,75" is written as
            // 8.75.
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
                    // The key must be set before ManterVinculoControles, because every control's
                    // CodigoDeVinculo is copied from it.
                    objeto.CodigoNoMovimento = retorno.CodigoRegistro;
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
        /// Updates the step row whose key is in CodigoNoMovimento. On success, only missing control
        /// links are added; existing links are neither removed nor changed.
        /// </summary>
        public override Retorno Editar(DomProb.Interfaces.IMaquina objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();

            campos.Append("fk_maquina = '" + objeto.Codigo.ToString() + "', ");
            campos.Append("custo_operacao = " + objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
            campos.Append("fk_centrotrabalho = " + ((int)objeto.CodigoVinculoCTrabalho).ToString() + ", ");
            campos.Append("sequencia_ct = " + objeto.SequenciaCTrabalho.ToString() + ", ");
            campos.Append("tempo = '" + (objeto.TempoProducao ?? "").Replace("'", "''") + "', ");
            campos.Append("status = " + ((int)objeto.Status).ToString());

            try
            {
                retorno = this.EditarRegistro(campos.ToString(), objeto.CodigoNoMovimento, false, false);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;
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

        /// <summary>
        /// Any exception ends the read and returns the machines filled so far, which may be none.
        /// </summary>
        public List<DomProb.Interfaces.IMaquina> ObterOPMaquinaPorCT(long codigoCT)
        {
            List<DomProb.Interfaces.IMaquina> OpMaquinas = new List<DomProb.Interfaces.IMaquina>();

            StringBuilder sql = new StringBuilder();

            // codigo_na_op is the step row key and codigo is the catalogue machine key.
            // PreencherDominioProblema reads them under these names.
            sql.AppendLine("select opm.pk_id as codigo_na_op, opm.fk_maquina as codigo, opm.fk_centrotrabalho, opm.tempo, ");
            // Both choices are named custo_operacao, so the reader handles either one the same
            // way.
            sql.AppendLine(CustosAtualizados ? "m.custo_producao as custo_operacao," : "opm.custo_operacao,");
            sql.AppendLine(" m.nome, m.tipo_maquina, m.operadores_simultaneos, opm.sequencia_ct, opm.status ");
            sql.AppendLine(" from tb_chf_op_maquina opm ");
            sql.AppendLine(" inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            sql.AppendLine(" where opm.fk_centrotrabalho = " + codigoCT.ToString());
            sql.AppendLine(" order by opm.sequencia_ct asc ");

            try
            {
                ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();

                while (cursor.Proximo())
                {
                    OpMaquinas.Add(this.PreencherDominioProblema(cursor));
                }
            }
            catch
            {
                return OpMaquinas;
            }

            return OpMaquinas;
        }

        /// <summary>
        /// The argument is matched against opm.pk_id, the step row key. On no match or any
        /// exception, an empty Maquina is returned instead of null.
        /// </summary>
        public DomProb.Interfaces.IMaquina ObterOPMaquinaPorCodigo(long codigoMaquina)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select opm.pk_id as codigo_na_op, opm.fk_maquina as codigo, opm.custo_operacao, opm.fk_centrotrabalho, opm.tempo, ");
            sql.AppendLine(" m.nome, m.tipo_maquina, m.operadores_simultaneos, opm.sequencia_ct, opm.status ");
            sql.AppendLine(" from tb_chf_op_maquina opm ");
            sql.AppendLine(" inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            sql.AppendLine(" where opm.pk_id = " + codigoMaquina.ToString());

            try
            {
                ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();

                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    return this.PreencherDominioProblema(cursor);
                }
            }
            catch
            {
                return new DomProb.Entidades.Maquina();
            }

            return new DomProb.Entidades.Maquina();
        }

        /// <summary>
        /// An exception while reading returns the Maquina filled up to that point. For example, a
        /// failure while loading controls leaves the scalar fields set but Controles unset.
        /// </summary>
        protected override DomProb.Interfaces.IMaquina PreencherDominioProblema(ICursor cursor)
        {
            DomProb.Entidades.Maquina Maquina = new DomProb.Entidades.Maquina();

            try
            {
                Maquina.Codigo = cursor.ObtenhaLongo("codigo");
                Maquina.CodigoNoMovimento = cursor.ObtenhaLongo("codigo_na_op");
                Maquina.CodigoVinculoCTrabalho = cursor.ObtenhaLongo("fk_centrotrabalho");
                Maquina.Nome = cursor.ObtenhaString("nome");
                Maquina.eTipoMaquina = (DomProb.Enumeradores.ETipoMaquina)cursor.ObtenhaInteiro("tipo_maquina");
                Maquina.CustoOperacao = cursor.ObtenhaDecimal("custo_operacao");
                Maquina.TempoProducao = cursor.ObtenhaString("tempo");
                Maquina.QtdOperadoresSimultaneos = cursor.ObtenhaInteiro("operadores_simultaneos");
                Maquina.SequenciaCTrabalho = cursor.ObtenhaInteiro("sequencia_ct");
                Maquina.Status = (DomProb.Enumeradores.EStatus)cursor.ObtenhaInteiro("status");

                // Controls are looked up by the step row key, the same value
                // ManterVinculoControles stores in each control's CodigoDeVinculo.
                Maquina.Controles = new MapeadorOPMaquinaControle(this.CodigoOP).ObterListaDeControlesMaquina(cursor.ObtenhaLongo("codigo_na_op"));
            }
            catch
            {
                return Maquina;
            }

            return Maquina;
        }

        /// <summary>
        /// Status comes unchanged from DestruirRegistro; only the message is set here.
        /// </summary>
        public Retorno Destruir(long Codigo)
        {
            Retorno retorno = new Retorno();

            retorno = this.DestruirRegistro(Codigo);

            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

            return retorno;
        }

        private void ManterVinculoControles(DomProb.Interfaces.IMaquina maquina)
        {
            // Controles must not be null; an empty list links nothing.
            if (maquina.Controles.Count > 0)
            {
                foreach (var controle in maquina.Controles)
                {
                    MapeadorOPMaquinaControle mapOpPCont = new MapeadorOPMaquinaControle(CodigoOP);

                    // This must be set before the existence check, because both
                    // VerificarSeExisteVinculo and Criar read it.
                    controle.CodigoDeVinculo = maquina.CodigoNoMovimento;

                    if (!mapOpPCont.VerificarSeExisteVinculo(controle))
                        mapOpPCont.Criar(controle);
                }
            }
        }

        public Retorno AtualizarStatusOperacao(DomProb.Enumeradores.EStatus status, long codigoMaq)
        {
            // Only two values are stored: PAUSADO becomes 1 and every other EStatus becomes 2.
            // Reads cast the stored integer back to EStatus, so a machine read afterwards holds
            // (EStatus)1 or (EStatus)2.
            int statusSave = status == DomProb.Enumeradores.EStatus.PAUSADO ? 1 : 2;

            StringBuilder sql = new StringBuilder();

            sql.AppendLine("UPDATE tb_chf_op_maquina SET status = " + statusSave.ToString() + " ");
            sql.AppendLine(" WHERE pk_id = " + codigoMaq.ToString());

            try
            {
                int linhasAf = this.ObtenhaComando(sql.ToString()).Execute();

                // Status is true only when a row with that pk_id was updated.
                return new Retorno { Status = linhasAf > 0 };
            }
            catch (Exception ex)
            {
                return new Retorno { Status = false, Mensagem = ex.Message };
            }
        }
    }
}
