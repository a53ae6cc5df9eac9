/*
 * Reads and writes rows of tb_pcp_eng_produto_intermediario as IProdutoAcabado objects.
 * CodigoNoMovimento carries the row key pk_id, Codigo the product reference and CodigoVinculoCT
 * the work-centre link. Writes build raw SQL column and value fragments from the object and pass
 * them to the inherited CriarRegistro, EditarRegistro or DestruirRegistro, then replace the
 * returned message with a fixed success or failure text. Reads build a SELECT that joins the
 * product, unit and optional secondary-unit tables, and each row goes through
 * PreencherDominioProblema, which also derives the total cost. Criar, Editar and the status,
 * existence and bulk-delete methods catch exceptions and return them as a failed Retorno.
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
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    class MapeadorEngProdPI : MapeadorCRUD<IProdutoAcabado>
    {
        /// <summary>
        /// Only the table name and key column are configured here. CriarRegistro, EditarRegistro
        /// and DestruirRegistro below receive just columns, values or a key, never the table.
        /// </summary>
        public MapeadorEngProdPI() : base()
        {
            this.Tabela = "tb_pcp_eng_produto_intermediario";
            this.CampoIdentificador = "pk_id";
        }

        #region IMapeador<Cad_Produto_Acabado_Industria> Membros

        /// <summary>
        /// Inserts one row. The five names in campos and the five entries in valores must stay in
        /// the same order, because they are matched by position. UnidadeProducao must be non-null,
        /// since its Codigo is read without a check.
        /// </summary>
        public override Retorno Criar(IProdutoAcabado objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            campos.Append("fk_produtoacabado, fk_unidade, fk_centrotrabalho, quantidade, utilizar_custo_medio ");
            // Single quotes are doubled, so a code such as O'B stays inside one SQL literal as
            // 'O''B'. A null Codigo is written as an empty quoted string.
            valores.Append("'" + (objeto.Codigo ?? "").Replace("'", "''") + "', ");
            valores.Append(objeto.UnidadeProducao.Codigo.ToString() + ", ");
            valores.Append(objeto.CodigoVinculoCT.ToString() + ", ");
            // Decimal.ToString uses the current culture. Under a comma-decimal culture 2,5 is
            // rewritten to 2.5 so the SQL receives a numeric literal.
            valores.Append(objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            // bool.ToString yields True or False, which is stored quoted. PreencherDominioProblema
            // reads the column back with ObtenhaBoleano.
            valores.Append("'" + objeto.UtilizarCustoMedio.ToString() + "'");
            try
            {
                ret = base.CriarRegistro(campos.ToString(), valores.ToString());
                // On failure the base message is kept after the prefix so the cause reaches the
                // caller. On success it is overwritten with a fixed text.
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + ret.Mensagem;
                else
                    ret.Mensagem = "Cadastro salvo!";

                return ret;
            }
            catch (Exception ex)
            {
                // An exception from CriarRegistro lands here while ret is still the freshly built
                // Retorno. Only the exception text is reported, without the prefix used for a
                // failed status.
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        /// <summary>
        /// Rewrites all five mapped columns of the row identified by CodigoNoMovimento, using the
        /// same quoting, decimal-separator and boolean rules as Criar. The object therefore needs
        /// that key, as filled by the read methods.
        /// </summary>
        public override Retorno Editar(IProdutoAcabado objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder where = new StringBuilder();

            campos.Append(" quantidade = " + objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            campos.Append(" fk_unidade = " + objeto.UnidadeProducao.Codigo.ToString() + ", ");
            campos.Append(" fk_centrotrabalho = " + objeto.CodigoVinculoCT.ToString() + ", ");
            campos.Append(" fk_produtoacabado = '" + (objeto.Codigo ?? "").Replace("'", "''") + "', ");
            campos.Append(" utilizar_custo_medio = '" + objeto.UtilizarCustoMedio.ToString() + "'");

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
        /// Loads one item by its pk_id. Here codigo is the pk_id of tb_pcp_produto_acabado and the
        /// unit comes from that record's fk_unidade_producao, whereas ObterProdutoIntermediario
        /// takes both straight from the intermediate row.
        /// </summary>
        public IProdutoAcabado ObterProdutoIntermediarioPorCodigo(long codigoPI)
        {
            StringBuilder sql = new StringBuilder();
            IProdutoAcabado produtoIntermediario = new ProdutoAcabado();
            sql.Append("select pi.pk_id as codigo_na_eng, pa.pk_id as codigo, pa.fk_produto, pd.descricao as nome, pi.quantidade, pa.codigo_personalizado, ");
            sql.Append(" pa.fk_unidade_producao as fk_unidade, un.descricao as nome_unidade, un.unidade As sigla, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            sql.Append("pi.fk_centrotrabalho, pd.custo as custo_unitario, pd.custo_medio as custo_medio_unitario, pi.utilizar_custo_medio ");
            sql.Append(" FROM tb_pcp_eng_produto_intermediario pi");
            sql.Append(" INNER JOIN tb_pcp_produto_acabado pa ON pa.pk_id = pi.fk_produtoacabado ");
            sql.Append(" INNER JOIN produto pd ON pd.codigo = pa.fk_produto ");
            // Both secondary-unit joins are LEFT, so a product without a secondary unit still
            // yields a row, and coalesce turns the missing conversion factor into 1.
            sql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = pa.fk_produto ");
            sql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pa.fk_unidade_producao ");
            sql.Append(" WHERE pi.pk_id = " + codigoPI.ToString());
            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            // When no row matches, the blank ProdutoAcabado created above is returned instead of
            // null. When several rows match, only the first is mapped.
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                produtoIntermediario = this.PreencherDominioProblema(cursor);
            }

            return produtoIntermediario;
        }

        /// <summary>
        /// Lists every item whose fk_centrotrabalho equals the given code, ordered by pk_id. An
        /// empty list means nothing matched.
        /// </summary>
        public List<IProdutoAcabado> ObterProdutoIntermediario(long codigoEngCT)
        {
            StringBuilder sql = new StringBuilder();
            List<IProdutoAcabado> lstProdutoIntermediario = new List<IProdutoAcabado>();

            sql.Append("select pi.pk_id as codigo_na_eng, pi.fk_produtoacabado as codigo, pd.descricao as nome, pi.quantidade, ");
            sql.Append(" pi.fk_unidade as fk_unidade, un.descricao as nome_unidade, un.unidade As sigla, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            sql.Append("pi.fk_centrotrabalho, pd.custo as custo_unitario, pd.custo_medio as custo_medio_unitario, pi.utilizar_custo_medio ");
            sql.Append(" FROM tb_pcp_eng_produto_intermediario pi");
            sql.Append(" INNER JOIN produto pd ON pd.codigo = pi.fk_produtoacabado ");
            sql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = pi.fk_produtoacabado ");
            sql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pi.fk_unidade ");
            sql.Append(" WHERE pi.fk_centrotrabalho = " + codigoEngCT.ToString());
            sql.Append(" ORDER BY pi.pk_id ASC ");

            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            // Proximo both advances and reports whether a row exists, so this loop needs no
            // ExisteProximo check like the single-row reads use.
            while (cursor.Proximo())
            {
                lstProdutoIntermediario.Add(this.PreencherDominioProblema(cursor));
            }

            return lstProdutoIntermediario;
        }

        /// <summary>
        /// Builds a new entity from the current cursor row. Every alias read here (codigo,
        /// codigo_na_eng, fk_centrotrabalho, quantidade, nome, the unit columns, both costs and
        /// utilizar_custo_medio) must appear in the calling query.
        /// </summary>
        protected override IProdutoAcabado PreencherDominioProblema(ICursor cursor)
        {
            IProdutoAcabado produtoIntermediario = new ProdutoAcabado();

            produtoIntermediario.Codigo = cursor.ObtenhaString("codigo");
            produtoIntermediario.CodigoNoMovimento = cursor.ObtenhaLongo("codigo_na_eng");
            produtoIntermediario.CodigoVinculoCT = cursor.ObtenhaLongo("fk_centrotrabalho");
            produtoIntermediario.Quantidade = cursor.ObtenhaDecimal("quantidade");
            produtoIntermediario.Nome = cursor.ObtenhaString("nome");

            produtoIntermediario.UnidadeProducao = new UnidadeMedida()
            {
                Codigo = cursor.ObtenhaLongo("fk_unidade"),
                Nome = cursor.ObtenhaString("nome_unidade"),
                Sigla = cursor.ObtenhaString("sigla"),
                FatorConversao = cursor.ObtenhaDecimal("fator_conversao")
            };

            produtoIntermediario.CustoUnitario = cursor.ObtenhaDecimal("custo_unitario");
            produtoIntermediario.CustoMedioUnitario = cursor.ObtenhaDecimal("custo_medio_unitario");
            produtoIntermediario.UtilizarCustoMedio = cursor.ObtenhaBoleano("utilizar_custo_medio");
            // Total cost uses the average unit cost when UtilizarCustoMedio is set and the plain
            // unit cost otherwise. For example, quantity 3 with custo 10 and custo_medio 12 gives
            // 36 with the flag on and 30 with it off.
            produtoIntermediario.CustoTotal = produtoIntermediario.Quantidade * (produtoIntermediario.UtilizarCustoMedio ? produtoIntermediario.CustoMedioUnitario : produtoIntermediario.CustoUnitario);

            return produtoIntermediario;
        }

        /// <summary>
        /// Deletes by pk_id and only rewrites the message. There is no try block, so an exception
        /// from DestruirRegistro reaches the caller.
        /// </summary>
        public Retorno ExcluirPIEng(long Codigo)
        {
            Retorno ret = base.DestruirRegistro(Codigo);

            if (ret.Status)
                ret.Mensagem = "Cadastro excluido!";
            else
                ret.Mensagem = "Não foi possível excluir o cadastro!" + ret.Mensagem;

            return ret;
        }

        /// <summary>
        /// Writes the integer value of the enum into the status column. On success the returned
        /// Retorno carries no message.
        /// </summary>
        public Retorno AtualizarStatusOPProdutoIntermediario(EStatus status, long codigoPItermediario)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("UPDATE tb_pcp_eng_produto_intermediario SET status = " + (int)status + " ");
            sql.AppendLine(" WHERE pk_id = " + codigoPItermediario.ToString());

            try
            {
                // Status is true only when at least one row was updated, so an unknown pk_id comes
                // back as a failure without an exception.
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
        /// Checks by CodigoNoMovimento alone; the other fields of pi are ignored.
        /// </summary>
        public Retorno VerificarExistencia(IProdutoAcabado pi)
        {
            Retorno Ret = new Retorno();
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select pk_id from tb_pcp_eng_produto_intermediario ");
            sql.AppendLine(" WHERE pk_id = " + pi.CodigoNoMovimento.ToString() + " ");
            try
            {
                ICursor cur = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
                if (cur.ExisteProximo())
                {
                    cur.Proximo();
                    // A found pk_id counts as existing only when it is above zero.
                    return new Retorno
                    {
                        Status = cur.ObtenhaLongo("pk_id") > 0
                    };
                }
            }
            catch (Exception ex)
            {
                return new Retorno
                {
                    Status = false,
                    Mensagem = ex.Message
                };
            }

            // With no matching row, the Retorno built at the start is returned as constructed,
            // without a message.
            return Ret;
        }

        /// <summary>
        /// Deletes each item by CodigoNoMovimento; an empty list counts as success. The first failed
        /// deletion decides the final status and message.
        /// </summary>
        public Retorno ExcluirPIsEng(List<IProdutoAcabado> PIs)
        {
            Retorno Ret = new Retorno(true);
            if (PIs.Count == 0) return new Retorno(true);
            try
            {
                foreach (IProdutoAcabado pi in PIs)
                {
                    Retorno retornoExclusao = base.DestruirRegistro(pi.CodigoNoMovimento);
                    // Ret starts successful, so each result is taken while all earlier deletions
                    // succeeded. After the first failure that result is kept and later ones are
                    // ignored, yet the loop still deletes the remaining items. With results ok,
                    // fail A, fail B, the final message carries A's text.
                    if (Ret.Status)
                        Ret = retornoExclusao;
                }
            }
            catch (Exception ex)
            {
                // An exception skips the remaining items. Deletions already done are not undone
                // here.
                Ret.Mensagem = "Não foi possível excluir o cadastro!" + ex.Message;
                Ret.Status = false;
                return Ret;
            }

            if (Ret.Status)
                Ret.Mensagem = "Cadastro excluido!";
            else
                Ret.Mensagem = "Não foi possível excluir o cadastro!" + Ret.Mensagem;

            return Ret;
        }
        #endregion
    }
}
