/*
 * Maintains consumable products in tb_pcp_produto_consumo, each pairing a product from the general
 * produto table with a unit from cadastro_unidades and a custom code. Criar and Editar build
 * column and value text for the inherited record helpers, and deletion goes through the inherited
 * Destruir. All reads share one select that joins product and unit, and PreencherDominioProblema
 * turns each row into a ProdutoConsumo. The reads differ only in their filter and in where
 * quantidade comes from: a constant 0 for plain lookups, or the stored amount of a maintenance
 * link.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Relatórios;
using System.Collections.Generic;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadProdutoConsumo : MapeadorCRUD<ProdutoConsumo>
    {
        /// <summary>
        /// Names the table and key column that the inherited CriarRegistro, EditarRegistro and
        /// Destruir calls here rely on, since none of them is given a table.
        /// </summary>
        public MapeadorCadProdutoConsumo() : base()
        {
            Tabela = "tb_pcp_produto_consumo";
            CampoIdentificador = "pk_id";
        }

        /// <summary>
        /// Writes the custom code, the product's text code and the unit key, each as a quoted
        /// literal, escaping the two text values. On success the new key is copied to
        /// objeto.Codigo. A failure prefixes the reason with a fixed message, and a thrown error
        /// comes back as a failed Retorno. Produto and Unidade must be set, as their Codigo is read
        /// without a check.
        /// </summary>
        public override Retorno Criar(ProdutoConsumo objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            campos.Append("codigo_personalizado, fk_produto, fk_unidade ");
            valores.Append("'" + Escapar(objeto.CodigoPersonalizado) + "', ");
            valores.Append("'" + Escapar(objeto.Produto.Codigo) + "', ");
            valores.Append("'" + objeto.Unidade.Codigo.ToString() + "'");
            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status) retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    objeto.Codigo = retorno.CodigoRegistro;
                    retorno.Mensagem = "Cadastro salvo!";
                }

                return retorno;
            }
            catch (Exception erro)
            {
                retorno.Mensagem = erro.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Updates all three columns of the record keyed by objeto.Codigo, then copies back the key
        /// that EditarRegistro reports.
        /// </summary>
        public override Retorno Editar(ProdutoConsumo objeto)
        {

            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();

            campos.Append("codigo_personalizado = '" + Escapar(objeto.CodigoPersonalizado) + "', ");
            campos.Append("fk_produto = '" + Escapar(objeto.Produto.Codigo) + "', ");
            campos.Append("fk_unidade = '" + objeto.Unidade.Codigo.ToString() + "' ");
            try
            {
                retorno = EditarRegistro(campos.ToString(), objeto.Codigo);
                if (!retorno.Status) retorno.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    objeto.Codigo = retorno.CodigoRegistro;
                    retorno.Mensagem = "Cadastro alterado!";
                }

                return retorno;
            }
            catch (Exception erro)
            {
                retorno.Mensagem = erro.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Only the success message is replaced; a failed Destruir result is returned with its own
        /// message.
        /// </summary>
        public Retorno ExcluirCadProdutoConsumo(long codigoPC)
        {
            Retorno retorno = new Retorno();
            retorno = Destruir(codigoPC);
            if (retorno.Status) retorno.Mensagem = "Cadastro excluido!";
            return retorno;
        }

        /// <summary>
        /// Returns an empty ProdutoConsumo, not null, when no row has the key.
        /// </summary>
        public ProdutoConsumo ObterProdutoConsumoPorCodigo(long codigoPC)
        {
            ProdutoConsumo produto = new ProdutoConsumo();

            StringBuilder sql = new StringBuilder();
            sql.Append(" select r.pk_id, r.fk_produto, r.fk_unidade, u.descricao as nome_unidade, u.unidade as sigla, ");
            // quantidade is a constant 0 because the filler reads that column; only the
            // maintenance query supplies a real amount.
            sql.Append(" p.descricao as nome_produto, p.custo, p.custo_medio, r.codigo_personalizado, 0 as quantidade ");
            sql.Append(" from tb_pcp_produto_consumo r ");
            sql.Append(" inner join produto p on p.codigo = r.fk_produto ");
            sql.Append(" inner join cadastro_unidades u on u.codigo = fk_unidade ");
            sql.Append(" where pk_id = " + codigoPC.ToString());

            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.Proximo()) produto = PreencherDominioProblema(cursor);
            return produto;
        }

        /// <summary>
        /// Nome and Produto.Nome both come from the product's description. Custo and CustoMedio are
        /// the product's costs from produto, not values stored on the consumable.
        /// </summary>
        protected override ProdutoConsumo PreencherDominioProblema(ICursor cursor)
        {
            return new ProdutoConsumo
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome_produto"),
                Produto = new ProdutoERP()
                {
                    Codigo = cursor.ObtenhaString("fk_produto"),
                    Nome = cursor.ObtenhaString("nome_produto"),
                },
                Unidade = new UnidadeMedida()
                {
                    Codigo = cursor.ObtenhaLongo("fk_unidade"),
                    Nome = cursor.ObtenhaString("nome_unidade"),
                    Sigla = cursor.ObtenhaString("sigla"),
                },
                CodigoPersonalizado = cursor.ObtenhaString("codigo_personalizado"),
                Custo = cursor.ObtenhaDecimal("custo"),
                CustoMedio = cursor.ObtenhaDecimal("custo_medio"),
                Quantidade = cursor.ObtenhaDecimal("quantidade"),
            };
        }

        /// <summary>
        /// With no filter values every consumable is returned; otherwise only those whose pk_id
        /// appears in the quoted list from ObterFiltros.
        /// </summary>
        public List<ProdutoConsumo> ObterListaProdutoConsumo(FiltroRelatorio filtro)
        {
            List<ProdutoConsumo> lista = new List<ProdutoConsumo>();

            StringBuilder sql = new StringBuilder();
            sql.Append(" select r.pk_id, r.fk_produto, r.fk_unidade, u.descricao as nome_unidade, u.unidade as sigla, ");
            sql.Append(" p.descricao as nome_produto, p.custo, p.custo_medio, r.codigo_personalizado, 0 as quantidade ");
            sql.Append(" from tb_pcp_produto_consumo r ");
            sql.Append(" inner join produto p on p.codigo = r.fk_produto ");
            sql.Append(" inner join cadastro_unidades u on u.codigo = fk_unidade ");
            if (filtro.Valores.Count > 0) sql.Append("WHERE r.pk_id in (" + ObterFiltros(filtro) + ")");
            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            while (cursor.Proximo()) lista.Add(PreencherDominioProblema(cursor));
            return lista;
        }
        /// <summary>
        /// Lists the consumables tied to one maintenance record through
        /// tb_pcp_manutencao_tb_pcp_produto_consumo, taking quantidade from each link row. A
        /// consumable linked twice to the same maintenance appears twice, and a maintenance with no
        /// links gives an empty list.
        /// </summary>
        public List<ProdutoConsumo> ObterListaProdutoConsumoPorManutencao(long codigoManutencao)
        {
            List<ProdutoConsumo> lista = new List<ProdutoConsumo>();

            StringBuilder sql = new StringBuilder();
            sql.Append(" select r.pk_id, r.fk_produto, r.fk_unidade, u.descricao as nome_unidade, u.unidade as sigla, ");
            sql.Append(" p.descricao as nome_produto, p.custo, p.custo_medio, r.codigo_personalizado, mpc.quantidade ");
            sql.Append(" from tb_pcp_produto_consumo r ");
            sql.Append(" inner join tb_pcp_manutencao_tb_pcp_produto_consumo mpc on mpc.produto_consumopk_id = r.pk_id ");
            sql.Append(" inner join produto p on p.codigo = r.fk_produto ");
            sql.Append(" inner join cadastro_unidades u on u.codigo = fk_unidade ");
            sql.Append("WHERE mpc.manutencaopk_id = " + codigoManutencao.ToString());
            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            while (cursor.Proximo()) lista.Add(PreencherDominioProblema(cursor));
            return lista;
        }

        /// <summary>
        /// Builds the IN list for ObterListaProdutoConsumo: values 3 and 7 give  '3', '7', each
        /// escaped and quoted.
        /// </summary>
        private string ObterFiltros(FiltroRelatorio filtro)
        {
            StringBuilder sql = new StringBuilder();
            for (int i = 0; i < filtro.Valores.Count; i++)
            {
                if (i > 0) sql.Append(",");
                sql.Append(" '" + Escapar(filtro.Valores[i].ToString()) + "'");
            }
            return sql.ToString();
        }

        /// <summary>
        /// Doubles each single quote and maps null to an empty string, so a'b is written as a''b
        /// inside the quoted literal.
        /// </summary>
        private static string Escapar(string valor)
        {
            return (valor ?? string.Empty).Replace("'", "''");
        }
    }
}
