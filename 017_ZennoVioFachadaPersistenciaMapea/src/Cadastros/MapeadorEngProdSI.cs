/*
 * Reads and writes rows of tb_pcp_eng_produto_similar as IProdutoAcabado objects.
 * CodigoNoMovimento carries the row key pk_id, Codigo the product reference and CodigoVinculoEng
 * the engineering link. Criar and Editar turn the object into SQL fragments for the inherited
 * CriarRegistro and EditarRegistro, then replace the returned message with fixed texts. Lists are
 * read by fk_engenharia and single items by pk_id, and each row is mapped by
 * PreencherDominioProblema, which fills identity, name and unit but no cost fields. Deletion goes
 * through DestruirRegistro one key at a time, while status updates and existence checks run their
 * own SQL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.Utilitarios;
using SabreFramework.Persistencia.Interfaces;
using GalraRex.FachadaPersistencia.Mapeadores;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    class MapeadorEngProdSI : MapeadorCRUD<IProdutoAcabado>
    {
        private long CodigoEngenharia { get; set; }

        public MapeadorEngProdSI(long codigoEng) : base()
        {
            // CriarRegistro, EditarRegistro and DestruirRegistro below receive only columns,
            // values or a key, so the table and key column set here are their only target.
            this.Tabela = "tb_pcp_eng_produto_similar";
            this.CampoIdentificador = "pk_id";
        }

        #region IMapeador<Cad_Produto_Acabado_Industria> Membros

        /// <summary>
        /// Inserts a row with the three columns listed in campos, and valores must follow the same
        /// order. Unlike the intermediate-product mapper, the unit code is written as a quoted
        /// literal and CodigoVinculoEng is appended unquoted.
        /// </summary>
        public override Retorno Criar(IProdutoAcabado objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            campos.Append("fk_produtoacabado, fk_unidade, fk_engenharia  ");
            // Single quotes are doubled so the code stays one SQL literal. A null Codigo becomes
            // an empty quoted string.
            valores.Append("'" + (objeto.Codigo ?? "").Replace("'", "''") + "', ");
            valores.Append("'" + objeto.UnidadeProducao.Codigo.ToString() + "', ");
            valores.Append(objeto.CodigoVinculoEng);
            try
            {
                ret = base.CriarRegistro(campos.ToString(), valores.ToString());
                // A failed status keeps the base message after the prefix. Success replaces it
                // with a fixed text.
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + ret.Mensagem;
                else
                    ret.Mensagem = "Cadastro salvo!";

                return ret;
            }
            catch (Exception ex)
            {
                // The exception text replaces the message with no prefix, and Status is forced to
                // false.
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        /// <summary>
        /// Updates fk_engenharia and fk_produtoacabado of the row whose pk_id is CodigoNoMovimento;
        /// the engineering link is taken from CodigoVinculoEng.
        /// </summary>
        public override Retorno Editar(IProdutoAcabado objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder where = new StringBuilder();

            campos.Append(" fk_engenharia = " + objeto.CodigoVinculoEng.ToString() + ", ");
            campos.Append(" fk_produtoacabado = '" + (objeto.Codigo ?? "").Replace("'", "''") + "', ");
            try
            {
                ret = base.EditarRegistro(campos.ToString(), objeto.CodigoNoMovimento);
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível Alterar o cadastro! " + ret.Mensagem;
                else
                    ret.Mensagem = "Cadastro Alterado!";

                return ret;
            }
            catch (Exception ex)
            {
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        /// <summary>
        /// Loads one item by pk_id, resolving codigo through tb_pcp_produto_acabado and the unit
        /// through its fk_unidade_producao. When nothing matches, a blank ProdutoAcabado is
        /// returned rather than null; when several rows match, only the first is mapped.
        /// </summary>
        public IProdutoAcabado ObterProdutoSimilarPorCodigo(long codigoPS)
        {
            StringBuilder sql = new StringBuilder();
            IProdutoAcabado produtoSimilar = new ProdutoAcabado();

            sql.Append("select ps.pk_id as codigo_na_eng, pa.pk_id as codigo, pa.fk_produto, pd.descricao as nome, ");
            sql.Append(" pa.fk_unidade_producao as fk_unidade, un.descricao as nome_unidade, un.unidade As sigla, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            sql.Append(" ps.fk_centrotrabalho, pd.custo as custo_unitario, pd.custo_medio as custo_medio_unitario ");
            sql.Append(" FROM tb_pcp_eng_produto_similar ps");
            sql.Append(" INNER JOIN tb_pcp_produto_acabado pa ON pa.pk_id = ps.fk_produtoacabado ");
            sql.Append(" INNER JOIN produto pd ON pd.codigo = pa.fk_produto ");
            // The LEFT joins keep products that have no secondary unit, and coalesce then reports
            // a conversion factor of 1.
            sql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = pa.fk_produto ");
            sql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pa.fk_unidade_producao ");
            sql.Append(" WHERE ps.pk_id = " + codigoPS.ToString());
            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                produtoSimilar = this.PreencherDominioProblema(cursor);
            }

            return produtoSimilar;
        }

        /// <summary>
        /// Lists the items linked to the given engineering code through fk_engenharia, ordered by
        /// pk_id. Here codigo and the unit come straight from the similar-product row. Returns an
        /// empty list when nothing matches.
        /// </summary>
        public List<IProdutoAcabado> ObterProdutoSimilar(long codigoEng)
        {
            StringBuilder sql = new StringBuilder();
            List<IProdutoAcabado> lstProdutoSimilar = new List<IProdutoAcabado>();

            sql.Append("select ps.pk_id as codigo_na_eng, ps.fk_produtoacabado as codigo, pd.descricao as nome, ");
            sql.Append(" ps.fk_unidade as fk_unidade, un.descricao as nome_unidade, un.unidade As sigla, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            sql.Append(" pd.custo as custo_unitario, pd.custo_medio as custo_medio_unitario ");
            sql.Append(" FROM tb_pcp_eng_produto_similar ps");
            sql.Append(" INNER JOIN produto pd ON pd.codigo = ps.fk_produtoacabado ");
            sql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = ps.fk_produtoacabado ");
            sql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = ps.fk_unidade ");
            sql.Append(" WHERE ps.fk_engenharia = " + codigoEng.ToString());
            sql.Append(" ORDER BY ps.pk_id ASC ");
            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            // Proximo advances and tests in one call, so the loop ends after the last row.
            while (cursor.Proximo())
            {
                lstProdutoSimilar.Add(this.PreencherDominioProblema(cursor));
            }

            return lstProdutoSimilar;
        }

        /// <summary>
        /// Maps identity, name and unit from the current row. The unit sigla is stored both in
        /// UnidadeSigla and in UnidadeProducao.Sigla. The cost columns selected by the queries are
        /// not read here.
        /// </summary>
        protected override IProdutoAcabado PreencherDominioProblema(ICursor cursor)
        {
            IProdutoAcabado produtoSimilar = new ProdutoAcabado();

            produtoSimilar.Codigo = cursor.ObtenhaString("codigo");
            produtoSimilar.CodigoNoMovimento = cursor.ObtenhaLongo("codigo_na_eng");
            produtoSimilar.Nome = cursor.ObtenhaString("nome");
            produtoSimilar.UnidadeSigla = cursor.ObtenhaString("sigla");

            produtoSimilar.UnidadeProducao = new UnidadeMedida()
            {
                Codigo = cursor.ObtenhaLongo("fk_unidade"),
                Nome = cursor.ObtenhaString("nome_unidade"),
                Sigla = cursor.ObtenhaString("sigla"),
                FatorConversao = cursor.ObtenhaDecimal("fator_conversao")
            };

            return produtoSimilar;
        }

        /// <summary>
        /// Deletes one row by pk_id with no try block, so exceptions reach the caller. A failed
        /// status gets the fixed prefix before the base message.
        /// </summary>
        public Retorno ExcluirPSEng(long Codigo)
        {
            Retorno ret = base.DestruirRegistro(Codigo);

            if (ret.Status)
                ret.Mensagem = "Cadastro excluido!";
            else
                ret.Mensagem = "Não foi possível excluir o cadastro!" + ret.Mensagem;

            return ret;
        }

        /// <summary>
        /// Writes the enum's integer value to status for the given pk_id. Success means at least
        /// one row changed, and an exception becomes a failed Retorno carrying its message.
        /// </summary>
        public Retorno AtualizarStatusOPProdutoSimilar(EStatus status, long codigoPSsimilar)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("UPDATE tb_pcp_eng_produto_similar SET status = " + (int)status + " ");
            sql.AppendLine(" WHERE pk_id = " + codigoPSsimilar.ToString());

            try
            {
                int rowAfected = this.ObtenhaComando(sql.ToString()).Execute();

                return new Retorno
                {
                    Status = rowAfected > 0
                };
            }
            catch (Exception ex)
            {
                return new Retorno
                {
                    Status = false,
                    Mensagem = ex.Message
                };
            }
        }

        /// <summary>
        /// Returns true only when a row with this pk_id exists and its coalesced id is above zero;
        /// no row yields false. Unlike the other checks, exceptions are not caught here.
        /// </summary>
        public bool VerificarExistenciaPDSimilar(long codigoSimilar)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("select coalesce(pk_id, 0) as id ");
            sql.Append("FROM tb_pcp_eng_produto_similar ");
            sql.Append("WHERE pk_id = " + codigoSimilar.ToString());

            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                return (cursor.ObtenhaLongo("id") > 0);
            }
            else
                return false;
        }

        /// <summary>
        /// An empty list succeeds; otherwise every row is deleted and the first failed
        /// DestruirRegistro result sets the final status; an exception stops the remaining deletions.
        /// </summary>
        public Retorno ExcluirPSsEng(List<IProdutoAcabado> PSs)
        {
            Retorno Ret = new Retorno(true);
            if (PSs.Count == 0) return new Retorno(true);
            try
            {
                foreach (IProdutoAcabado ps in PSs)
                {
                    Retorno retornoExclusao = base.DestruirRegistro(ps.CodigoNoMovimento);
                    // After the first failure Ret.Status is false, so later results no longer
                    // replace it, yet each remaining item is still deleted.
                    if (Ret.Status)
                        Ret = retornoExclusao;
                }
            }
            catch (Exception ex)
            {
                // Ret is whichever result was last stored, so its status and message are
                // overwritten with the exception text.
                Ret.Mensagem = "Não foi possível excluir o cadastro!" + ex.Message;
                Ret.Status = false;
                return Ret;
            }

            // The final message is rebuilt from the stored result: a fixed success text, or the
            // failure prefix joined to the first failed deletion's message.
            if (Ret.Status)
                Ret.Mensagem = "Cadastro excluido!";
            else
                Ret.Mensagem = "Não foi possível excluir o cadastro!" + Ret.Mensagem;

            return Ret;
        }
        #endregion
    }
}
