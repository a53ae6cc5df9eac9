/*
 * Stores the machines placed in a work center of a product engineering, together with the checks
 * tied to each machine. Criar and Editar write the tb_pcp_eng_maquina row and then, through
 * ManterVinculoControles, hand every attached check to a MapeadorEngProdMaquinaControle built with
 * this mapper's engineering code. Reads join the engineering row to the machine catalog and load
 * each machine's checks with a further query. ExcluirMaquinaPorCodigoEngCentro clears a whole work
 * center, removing dependent rows before the machines themselves.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorEngProdMaquina : MapeadorCRUD<IMaquina>
    {
        /// <summary>Passed to the check mapper so the machine's checks are saved under the same engineering.</summary>
        private long CodigoEngenharia { get; set; }

        /// <summary>
        /// The engineering code defaults to 0, which is enough for reading. A mapper that saves
        /// checks needs the real code, since it is written to each new check row.
        /// </summary>
        public MapeadorEngProdMaquina(long codigoEng = 0)
        {
            Tabela = "tb_pcp_eng_maquina";
            this.CampoIdentificador = "pk_id";
            CodigoEngenharia = codigoEng;
        }

        #region Criar
        /// <summary>
        /// On success CodigoNoMovimento receives the new engineering-machine key before the checks
        /// are linked, so the links point at this row. ManterVinculoControles returns nothing, so
        /// the returned Retorno reflects only the machine insert.
        /// </summary>
        public override Retorno Criar(IMaquina objeto)
        {
            Retorno resultado = new Retorno();
            StringBuilder camposAInserir = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            camposAInserir.Append(" fk_maquina, custo_producao, fk_centrotrabalho, tempo_producao, sequencia_ct ");

            valores.Append(objeto.Codigo + ", ");
            // Swaps a decimal comma for a point so the SQL literal parses whatever the current
            // culture; for example, 12,5 becomes 12.5.
            valores.Append(objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
            valores.Append(objeto.CodigoVinculoCTrabalho + ", ");
            // The text value is quoted, with any single quote doubled. A null TempoProducao
            // concatenates as an empty string, so '' is stored.
            valores.Append("'" + objeto.TempoProducao?.Replace("'", "''") + "', ");
            valores.Append(objeto.SequenciaCTrabalho);

            try
            {
                resultado = CriarRegistro(camposAInserir.ToString(), valores.ToString());
                if (!resultado.Status)
                    resultado.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + resultado.Mensagem;
                else
                {
                    resultado.Mensagem = "Cadastro salvo!";
                    objeto.CodigoNoMovimento = resultado.CodigoRegistro;
                    // Requires Controles to be non-null, since ManterVinculoControles reads its
                    // Count.
                    ManterVinculoControles(objeto);
                }
                return resultado;
            }
            catch (Exception ex)
            {
                resultado.Mensagem = ex.Message;
                resultado.Status = false;
                return resultado;
            }
        }
        #endregion

        #region Editar
        /// <summary>
        /// Updates the row keyed by CodigoNoMovimento, the engineering-machine key, not by the
        /// catalog machine Codigo. Checks are linked only after a successful update; checks already
        /// linked stay, and nothing is unlinked here.
        /// </summary>
        public override Retorno Editar(IMaquina objeto)
        {
            Retorno resultado = new Retorno();
            StringBuilder query = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            query.Append("fk_maquina = '" + objeto.Codigo + "', ");
            query.Append("custo_producao = " + objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
            query.Append("fk_centrotrabalho = " + (int)objeto.CodigoVinculoCTrabalho + ", ");
            query.Append("tempo_producao = '" + objeto.TempoProducao?.Replace("'", "''") + "', ");
            query.Append("sequencia_ct = " + objeto.SequenciaCTrabalho);

            try
            {
                resultado = EditarRegistro(query.ToString(), objeto.CodigoNoMovimento);
                if (!resultado.Status)
                    resultado.Mensagem = "Não foi possível Alterar o cadastro! " + resultado.Mensagem;
                else
                {
                    ManterVinculoControles(objeto);
                    resultado.Mensagem = "Cadastro alterado!";
                }
                return resultado;
            }
            catch (Exception ex)
            {
                resultado.Mensagem = ex.Message;
                resultado.Status = false;
                return resultado;
            }
        }

        #endregion

        #region Obter Engenharia

        /// <summary>
        /// Returns the machines of one work center in ascending sequencia_ct order. The cost comes
        /// from the catalog row m, while time and sequence come from the engineering row em. On any
        /// exception the list built so far is returned.
        /// </summary>
        public List<IMaquina> ObterEngMaquinaPorCT(long codigoCT)
        {
            List<IMaquina> maquinas = new List<IMaquina>();
            StringBuilder query = new StringBuilder();
            query.AppendLine(" SELECT em.pk_id as codigo_na_eng, em.fk_maquina as codigo, m.custo_producao, em.fk_centrotrabalho, em.tempo_producao, ");
            query.AppendLine(" m.nome, m.tipo_maquina, m.operadores_simultaneos, em.sequencia_ct ");
            query.AppendLine(" FROM tb_pcp_eng_maquina em ");
            query.AppendLine(" INNER JOIN tb_pcp_maquina m ON m.pk_id = em.fk_maquina ");
            query.AppendLine(" WHERE em.fk_centrotrabalho = " + codigoCT);
            query.AppendLine(" ORDER BY em.sequencia_ct ASC");

            try
            {
                ICursor cursor = ObtenhaComando(query.ToString()).ObtenhaCursor();

                while (cursor.Proximo())
                    maquinas.Add(this.PreencherDominioProblema(cursor));
            }
            catch
            {
                return maquinas;
            }

            return maquinas;
        }

        /// <summary>
        /// The argument is matched against em.pk_id, the engineering-machine key. When no row
        /// matches or the query throws, a new empty Maquina is returned instead of null.
        /// </summary>
        public IMaquina ObterEngMaquinaPorCodigo(long codigoMaquina)
        {
            IMaquina maquina = new Maquina();
            StringBuilder query = new StringBuilder();
            query.AppendLine("select em.pk_id as codigo_na_eng, em.fk_maquina as codigo, m.custo_producao, em.fk_centrotrabalho, em.tempo_producao, ");
            query.AppendLine("m.nome, m.tipo_maquina, m.operadores_simultaneos, em.sequencia_ct ");
            query.AppendLine("from tb_pcp_eng_maquina em ");
            query.AppendLine("inner join tb_pcp_maquina m on m.pk_id = em.fk_maquina ");
            query.AppendLine("where em.pk_id = " + codigoMaquina);

            try
            {
                ICursor cursor = ObtenhaComando(query.ToString()).ObtenhaCursor();

                if (cursor.ExisteProximo())
                {
                    // ExisteProximo only tests for a row; Proximo moves onto it before the fields
                    // are read.
                    cursor.Proximo();
                    return this.PreencherDominioProblema(cursor);
                }
            }
            catch
            {
                return maquina;
            }

            return maquina;
        }

        protected override IMaquina PreencherDominioProblema(ICursor cursor)
        {
            IMaquina maquina = new Maquina();

            maquina.Codigo = cursor.ObtenhaLongo("codigo");
            maquina.CodigoNoMovimento = cursor.ObtenhaLongo("codigo_na_eng");
            maquina.CodigoVinculoCTrabalho = cursor.ObtenhaLongo("fk_centrotrabalho");
            maquina.Nome = cursor.ObtenhaString("nome");
            maquina.eTipoMaquina = (DominioProblema.Enumeradores.ETipoMaquina)cursor.ObtenhaInteiro("tipo_maquina");
            maquina.CustoOperacao = cursor.ObtenhaDecimal("custo_producao");
            maquina.TempoProducao = cursor.ObtenhaString("tempo_producao");
            maquina.QtdOperadoresSimultaneos = cursor.ObtenhaInteiro("operadores_simultaneos");
            maquina.SequenciaCTrabalho = cursor.ObtenhaInteiro("sequencia_ct");
            // Runs one extra query per machine, so a work center with 5 machines costs 1 + 5
            // queries. Engineering code 0 is passed because loading the checks does not write
            // fk_engenharia.
            maquina.Controles = new MapeadorEngProdMaquinaControle(0).ObterListaDeControlesMaquina(maquina.CodigoNoMovimento);

            return maquina;
        }

        #endregion

        /// <summary>
        /// Deletes, through the base class, the tb_pcp_eng_maquina row whose pk_id is Codigo. On
        /// failure the base message is appended after the fixed text.
        /// </summary>
        public Retorno Destruir(long Codigo)
        {
            Retorno resultado = new Retorno();

            resultado = base.DestruirRegistro(Codigo);
            if (resultado.Status)
                resultado.Mensagem = "Cadastro excluido!";
            else
                resultado.Mensagem = "Não foi possível excluir o cadastro!" + resultado.Mensagem;

            return resultado;
        }

        /// <summary>
        /// For each check, sets the link key and calls Criar only when no link exists yet; the
        /// Retorno from Criar is not inspected. A fresh check mapper carrying this mapper's
        /// CodigoEngenharia is made per check. An empty list does nothing.
        /// </summary>
        private void ManterVinculoControles(IMaquina maquina)
        {
            if (maquina.Controles.Count > 0)
            {
                foreach (var item in maquina.Controles)
                {
                    MapeadorEngProdMaquinaControle mapeadorMC = new MapeadorEngProdMaquinaControle(CodigoEngenharia);
                    // The link key is the eng-machine key, which loading reads the checks by.
                    item.CodigoDeVinculo = maquina.CodigoNoMovimento;

                    if (!mapeadorMC.VerificarSeExisteVinculo(item))
                        mapeadorMC.Criar(item);
                }
            }
        }

        /// <summary>
        /// Runs three separate DELETE statements in order: labor-machine rows, then machine-check
        /// links, then the engineering machines. The first two find their rows through a subquery
        /// on tb_pcp_eng_maquina, so they must run while those machine rows still exist. An
        /// exception at any step returns a failed Retorno carrying its message.
        /// </summary>
        public Retorno ExcluirMaquinaPorCodigoEngCentro(long CodigoCentro)
        {
            StringBuilder query = new StringBuilder();
            try
            {
                query.Append("DELETE FROM tb_pcp_eng_mao_obra_maquina WHERE fk_eng_maquina IN (SELECT pk_id FROM tb_pcp_eng_maquina WHERE fk_centrotrabalho = " + CodigoCentro + ")");

                ObtenhaComando(query.ToString()).Execute();
                query.Clear();

                query.Append("DELETE FROM tb_pcp_eng_maquina_tb_pcp_eng_controle WHERE engmaquinapk_id IN (SELECT pk_id FROM tb_pcp_eng_maquina WHERE fk_centrotrabalho = " + CodigoCentro + ")");

                ObtenhaComando(query.ToString()).Execute();
                query.Clear();

                query.Append("DELETE FROM tb_pcp_eng_maquina WHERE fk_centrotrabalho = " + CodigoCentro);

                ObtenhaComando(query.ToString()).Execute();
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }
    }
}
