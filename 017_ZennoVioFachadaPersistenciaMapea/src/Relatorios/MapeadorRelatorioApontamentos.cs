/*
 * Builds read-only lists of recorded apontamento rows for reports. Each public report method
 * concatenates its numeric arguments into a SELECT that joins tb_chf_apontamento to one or more
 * link tables and left joins funcionario for the responsible person's name. It runs the query
 * through ObtenhaComando and ObtenhaCursor and copies every result row into a new DTO. The class
 * declares no fields of its own, so the report methods depend only on their arguments and can be
 * called in any order. Each call returns a new list, which is empty when no row matches.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Relatórios;
using SabreFramework.DominioProblema;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Relatorios
{
    /// <summary>
    /// Derives from MapeadorCRUD with itself as the type argument, so the overrides below take and
    /// return MapeadorRelatorioApontamentos rather than a separate domain type.
    /// </summary>
    public class MapeadorRelatorioApontamentos : MapeadorCRUD<MapeadorRelatorioApontamentos>
    {
        /// <summary>
        /// Sets the table and key column on the base mapper. The report methods below do not read
        /// these settings and name every table directly in their own SQL.
        /// </summary>
        public MapeadorRelatorioApontamentos()
        {
            this.Tabela = "tb_chf_apontamento";
            this.CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(MapeadorRelatorioApontamentos objeto)
        {
            throw new NotImplementedException();
        }

        public override Retorno Editar(MapeadorRelatorioApontamentos objeto)
        {
            throw new NotImplementedException();
        }

        protected override MapeadorRelatorioApontamentos PreencherDominioProblema(ICursor cursor)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Lists the apontamentos linked to one order through tb_chf_apontamento_producao, one DTO
        /// per row. Rows come in whatever order the database returns, because the query has no
        /// ORDER BY. For codigoOP = 12 the filter ends in "where fk_ordemproducao = 12".
        /// </summary>
        public List<DTORelatorioApontamentoProducao> ObterRelatorioApontamentoOP(long codigoOP)
        {
            StringBuilder SQL = new StringBuilder();
            List<DTORelatorioApontamentoProducao> retorno = new List<DTORelatorioApontamentoProducao>();
            SQL.Append("select fk_funcionario, f.nome, data_apontamento, hora_apontamento, observacao, quantidade_aprovada, status_operacao ");
            // The right join keeps every tb_chf_apontamento_producao row even when no apontamento
            // matches. Such a row would carry null in every apt column.
            SQL.Append("from tb_chf_apontamento apt right join tb_chf_apontamento_producao aptOP on apt.pk_id = aptOP.fk_apontamento ");
            // The left join keeps apontamentos whose fk_funcionario has no funcionario row. For
            // those rows the nome column comes back null.
            SQL.Append("left join funcionario f on apt.fk_funcionario = f.codigo where fk_ordemproducao = " + codigoOP.ToString());

            // The loop reads the cursor forward once, building one DTO per row, and stops when
            // Proximo reports no further row.
            ICursor cursor = this.ObtenhaComando(SQL.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                DTORelatorioApontamentoProducao apontamento = new DTORelatorioApontamentoProducao();
                apontamento.Responsavel = cursor.ObtenhaLongo("fk_funcionario");
                apontamento.NomeResponsavel = cursor.ObtenhaString("nome");
                apontamento.DataApontamento = cursor.ObtenhaData("data_apontamento");
                // Only the time of day is kept. For example, a stored value read as 14:05:30
                // becomes a TimeSpan of 14 h 5 min 30 s, and the date part is dropped.
                apontamento.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
                apontamento.Observacao = cursor.ObtenhaString("observacao");
                apontamento.QuantidadeAprovada = cursor.ObtenhaDecimal("quantidade_aprovada");
                // The integer is cast straight to EStatus. C# does not check a cast value against
                // the enum, so a number with no named member still becomes an EStatus.
                apontamento.status = (EStatus)cursor.ObtenhaInteiro("status_operacao");
                retorno.Add(apontamento);
            }
            return retorno;
        }

        /// <summary>
        /// Has the same shape as ObterRelatorioApontamentoOP but goes through
        /// tb_chf_apontamento_centrotrabalho and filters on both keys. It selects no quantity
        /// column. For codigoCT = 3 and codigoOP = 12 the filter reads "where fk_centrotrabalho = 3
        /// and fk_ordemproducao = 12".
        /// </summary>
        public List<DTORelatorioApontamentoCT> ObterRelatorioApontamentoCT(long codigoCT, long codigoOP)
        {
            StringBuilder SQL = new StringBuilder();
            List<DTORelatorioApontamentoCT> retorno = new List<DTORelatorioApontamentoCT>();
            SQL.Append("select fk_funcionario, f.nome, data_apontamento, hora_apontamento, observacao, status_operacao ");
            SQL.Append("from tb_chf_apontamento apt right join tb_chf_apontamento_centrotrabalho aptCT on apt.pk_id = aptCT.fk_apontamento ");
            SQL.Append("left join funcionario f on apt.fk_funcionario = f.codigo where fk_centrotrabalho = " + codigoCT.ToString() +
    " and fk_ordemproducao = " + codigoOP.ToString());

            ICursor cursor = this.ObtenhaComando(SQL.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                DTORelatorioApontamentoCT apontamento = new DTORelatorioApontamentoCT();
                // Only this report fills Codigo. It copies the codigoCT argument instead of
                // reading a column, so every DTO in the returned list carries the same value.
                apontamento.Codigo = codigoCT;
                apontamento.Responsavel = cursor.ObtenhaLongo("fk_funcionario");
                apontamento.NomeResponsavel = cursor.ObtenhaString("nome");
                apontamento.DataApontamento = cursor.ObtenhaData("data_apontamento");
                apontamento.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
                apontamento.Observacao = cursor.ObtenhaString("observacao");
                apontamento.Status = (EStatus)cursor.ObtenhaInteiro("status_operacao");
                retorno.Add(apontamento);
            }
            return retorno;
        }

        /// <summary>
        /// Reads apontamentos through tb_chf_apontamento_maquina, filtered by fk_maquina and
        /// fk_ordemproducao. Like the centrotrabalho report it has no quantity column, and it fills
        /// the lowercase status property, as the OP report does.
        /// </summary>
        public List<DTORelatorioApontamentoMaquina> ObterRelatorioApontamentoMaquina(long codigoM, long codigoOP)
        {
            StringBuilder SQL = new StringBuilder();
            List<DTORelatorioApontamentoMaquina> retorno = new List<DTORelatorioApontamentoMaquina>();
            SQL.Append("select fk_funcionario, f.nome, data_apontamento, hora_apontamento, observacao, status_operacao ");
            SQL.Append("from tb_chf_apontamento apt right join tb_chf_apontamento_maquina aptM on apt.pk_id = aptM.fk_apontamento ");
            SQL.Append("left join funcionario f on apt.fk_funcionario = f.codigo where fk_maquina = " + codigoM.ToString() +
    " and fk_ordemproducao = " + codigoOP.ToString());

            ICursor cursor = this.ObtenhaComando(SQL.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                DTORelatorioApontamentoMaquina apontamento = new DTORelatorioApontamentoMaquina();
                apontamento.Responsavel = cursor.ObtenhaLongo("fk_funcionario");
                apontamento.NomeResponsavel = cursor.ObtenhaString("nome");
                apontamento.DataApontamento = cursor.ObtenhaData("data_apontamento");
                apontamento.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
                apontamento.Observacao = cursor.ObtenhaString("observacao");
                apontamento.status = (EStatus)cursor.ObtenhaInteiro("status_operacao");
                retorno.Add(apontamento);
            }
            return retorno;
        }


        /// <summary>
        /// Reads apontamentos through tb_chf_apontamento_estacaotrabalho, filtered by
        /// fk_estacaotrabalho and fk_ordemproducao. Its columns and DTO filling match the
        /// centrotrabalho report, except that Codigo is not set.
        /// </summary>
        public List<DTORelatorioApontamentoEstacao> ObterRelatorioApontamentoEstacao(long codigoE, long codigoOP)
        {
            StringBuilder SQL = new StringBuilder();
            List<DTORelatorioApontamentoEstacao> retorno = new List<DTORelatorioApontamentoEstacao>();
            SQL.Append("select fk_funcionario, f.nome, data_apontamento, hora_apontamento, observacao, status_operacao ");
            SQL.Append("from tb_chf_apontamento apt right join tb_chf_apontamento_estacaotrabalho aptE on apt.pk_id = aptE.fk_apontamento ");
            SQL.Append("left join funcionario f on apt.fk_funcionario = f.codigo where fk_estacaotrabalho = " + codigoE.ToString() +
    " and fk_ordemproducao = " + codigoOP.ToString());

            ICursor cursor = this.ObtenhaComando(SQL.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                DTORelatorioApontamentoEstacao apontamento = new DTORelatorioApontamentoEstacao();
                apontamento.Responsavel = cursor.ObtenhaLongo("fk_funcionario");
                apontamento.NomeResponsavel = cursor.ObtenhaString("nome");
                apontamento.DataApontamento = cursor.ObtenhaData("data_apontamento");
                apontamento.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
                apontamento.Observacao = cursor.ObtenhaString("observacao");
                apontamento.Status = (EStatus)cursor.ObtenhaInteiro("status_operacao");
                retorno.Add(apontamento);
            }
            return retorno;
        }

        /// <summary>
        /// Walks two link levels. It goes from tb_chf_apontamento to tb_chf_apontamento_produto,
        /// then to tb_chf_apontamento_materia_prima through fk_apontamentoproduto, filtered by
        /// fk_materia_prima and the order. Unlike the single-link reports, it also reads a
        /// quantidade column into Quantidade.
        /// </summary>
        public List<DTORelatorioApontamentoMP> ObterRelatorioApontamentoMP(long codigoMP, long codigoOP)
        {
            StringBuilder SQL = new StringBuilder();
            List<DTORelatorioApontamentoMP> retorno = new List<DTORelatorioApontamentoMP>();
            SQL.Append("select fk_funcionario, f.nome, data_apontamento, hora_apontamento, observacao, quantidade, status_operacao ");
            SQL.Append("from tb_chf_apontamento apt right join tb_chf_apontamento_produto aptP on apt.pk_id = aptP.fk_apontamento ");
            // With chained right joins, all rows of the last joined table,
            // tb_chf_apontamento_materia_prima, are kept. A row with no matching produto or
            // apontamento would come back with nulls in those tables' columns.
            SQL.Append("right join tb_chf_apontamento_materia_prima aptMP on aptP.pk_id = aptMP.fk_apontamentoproduto ");
            SQL.Append("left join funcionario f on apt.fk_funcionario = f.codigo where fk_materia_prima = " + codigoMP.ToString() +
    " and fk_ordemproducao = " + codigoOP.ToString());

            ICursor cursor = this.ObtenhaComando(SQL.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                DTORelatorioApontamentoMP apontamento = new DTORelatorioApontamentoMP();
                apontamento.Responsavel = cursor.ObtenhaLongo("fk_funcionario");
                apontamento.NomeResponsavel = cursor.ObtenhaString("nome");
                apontamento.DataApontamento = cursor.ObtenhaData("data_apontamento");
                apontamento.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
                apontamento.Observacao = cursor.ObtenhaString("observacao");
                apontamento.Quantidade = cursor.ObtenhaDecimal("quantidade");
                apontamento.Status = (EStatus)cursor.ObtenhaInteiro("status_operacao");
                retorno.Add(apontamento);
            }
            return retorno;
        }

        /// <summary>
        /// Has the same two-level join as the materia prima report, ending at
        /// tb_chf_apontamento_produto_acabado, and reads the same columns including quantidade.
        /// </summary>
        public List<DTORelatorioApontamentoProdutoAcabado> ObterRelatorioApontamentoProdutoAcabado(long codigoP, long codigoOP)
        {
            StringBuilder SQL = new StringBuilder();
            List<DTORelatorioApontamentoProdutoAcabado> retorno = new List<DTORelatorioApontamentoProdutoAcabado>();
            SQL.Append("select fk_funcionario, f.nome, data_apontamento, hora_apontamento, observacao, quantidade, status_operacao ");
            SQL.Append("from tb_chf_apontamento apt right join tb_chf_apontamento_produto aptP on apt.pk_id = aptP.fk_apontamento ");
            SQL.Append("right join tb_chf_apontamento_produto_acabado aptPA on aptP.pk_id = aptPA.fk_apontamentoproduto ");
            // The product code is written inside quotes, so fk_produto_acabado is compared with a
            // text literal, for example '42', while fk_ordemproducao is compared with a bare
            // number. For codigoP = 42 and codigoOP = 12 the filter reads "where
            // fk_produto_acabado = '42' and fk_ordemproducao = 12".
            SQL.Append("left join funcionario f on apt.fk_funcionario = f.codigo where fk_produto_acabado = '" + codigoP.ToString() + "'" +
    " and fk_ordemproducao = " + codigoOP.ToString());

            ICursor cursor = this.ObtenhaComando(SQL.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                DTORelatorioApontamentoProdutoAcabado apontamento = new DTORelatorioApontamentoProdutoAcabado();
                apontamento.Responsavel = cursor.ObtenhaLongo("fk_funcionario");
                apontamento.NomeResponsavel = cursor.ObtenhaString("nome");
                apontamento.DataApontamento = cursor.ObtenhaData("data_apontamento");
                apontamento.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
                apontamento.Observacao = cursor.ObtenhaString("observacao");
                apontamento.Quantidade = cursor.ObtenhaDecimal("quantidade");
                apontamento.Status = (EStatus)cursor.ObtenhaInteiro("status_operacao");
                retorno.Add(apontamento);
            }
            return retorno;
        }

        /// <summary>
        /// Has the same two-level join and columns as the produto acabado report, ending at
        /// tb_chf_apontamento_produto_intermediario. Here the product code is compared as a bare
        /// number.
        /// </summary>
        public List<DTORelatorioApontamentoProdutoIntermediario> ObterRelatorioApontamentoProdutoIntermediario(long codigoP, long codigoOP)
        {
            StringBuilder SQL = new StringBuilder();
            List<DTORelatorioApontamentoProdutoIntermediario> retorno = new List<DTORelatorioApontamentoProdutoIntermediario>();
            SQL.Append("select fk_funcionario, f.nome, data_apontamento, hora_apontamento, observacao, quantidade, status_operacao ");
            SQL.Append("from tb_chf_apontamento apt right join tb_chf_apontamento_produto aptP on apt.pk_id = aptP.fk_apontamento ");
            // The alias aptPA names the intermediario table in this query. No selected column is
            // qualified with it, so the alias only serves the join condition.
            SQL.Append("right join tb_chf_apontamento_produto_intermediario aptPA on aptP.pk_id = aptPA.fk_apontamentoproduto ");
            SQL.Append("left join funcionario f on apt.fk_funcionario = f.codigo where fk_produto_intermediario = " + codigoP.ToString() +
    " and fk_ordemproducao = " + codigoOP.ToString());

            ICursor cursor = this.ObtenhaComando(SQL.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                DTORelatorioApontamentoProdutoIntermediario apontamento = new DTORelatorioApontamentoProdutoIntermediario();
                apontamento.Responsavel = cursor.ObtenhaLongo("fk_funcionario");
                apontamento.NomeResponsavel = cursor.ObtenhaString("nome");
                apontamento.DataApontamento = cursor.ObtenhaData("data_apontamento");
                apontamento.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
                apontamento.Observacao = cursor.ObtenhaString("observacao");
                apontamento.Quantidade = cursor.ObtenhaDecimal("quantidade");
                apontamento.Status = (EStatus)cursor.ObtenhaInteiro("status_operacao");
                retorno.Add(apontamento);
            }
            return retorno;
        }

        /// <summary>
        /// Uses the two-level join ending at tb_chf_apontamento_refugo, filtered by fk_refugo and
        /// the order. It is the only report that also reads tipo_tratamento. For codigoP = 7 and
        /// codigoOP = 12 the filter reads "where fk_refugo = 7 and fk_ordemproducao = 12".
        /// </summary>
        public List<DTORelatorioApontamentoRefugo> ObterRelatorioApontamentoRefugo(long codigoP, long codigoOP)
        {
            StringBuilder SQL = new StringBuilder();
            List<DTORelatorioApontamentoRefugo> retorno = new List<DTORelatorioApontamentoRefugo>();
            // Here quantidade is qualified with aptPA, the tb_chf_apontamento_refugo alias, so the
            // value comes from that table. The result column is still named quantidade, which is
            // the name ObtenhaDecimal reads below.
            SQL.Append("select fk_funcionario, f.nome, data_apontamento, hora_apontamento, observacao, aptPA.quantidade, status_operacao, tipo_tratamento ");
            SQL.Append("from tb_chf_apontamento apt right join tb_chf_apontamento_produto aptP on apt.pk_id = aptP.fk_apontamento ");
            SQL.Append("right join tb_chf_apontamento_refugo aptPA on aptP.pk_id = aptPA.fk_apontamentoproduto ");
            SQL.Append("left join funcionario f on apt.fk_funcionario = f.codigo where fk_refugo = " + codigoP.ToString() +
    " and fk_ordemproducao = " + codigoOP.ToString());

            ICursor cursor = this.ObtenhaComando(SQL.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                DTORelatorioApontamentoRefugo apontamento = new DTORelatorioApontamentoRefugo();
                apontamento.Responsavel = cursor.ObtenhaLongo("fk_funcionario");
                apontamento.NomeResponsavel = cursor.ObtenhaString("nome");
                apontamento.DataApontamento = cursor.ObtenhaData("data_apontamento");
                apontamento.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
                apontamento.Observacao = cursor.ObtenhaString("observacao");
                apontamento.Quantidade = cursor.ObtenhaDecimal("quantidade");
                apontamento.Status = (EStatus)cursor.ObtenhaInteiro("status_operacao");
                // tipo_tratamento is cast to ETipoTratamento without a range check, the same way
                // status_operacao is cast to EStatus on the line above.
                apontamento.TipoTratamento = (ETipoTratamento)cursor.ObtenhaInteiro("tipo_tratamento");
                retorno.Add(apontamento);
            }
            return retorno;
        }

    }
}
