/*
 * Stores and lists the consumption items of one maintenance order in tb_chf_om_item_consumo. The
 * order key is fixed when the mapper is built and kept in CodigoOM. Criar writes that key as the
 * foreign key, and it also scopes VerificaExistenciaOM and ObterListaOMItemConsumo. The list query
 * joins the consumption product, product and unit tables. PreencherDominioProblema expects exactly
 * the column names and aliases that query produces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorOMItemConsumo : MapeadorCRUD<OMItemConsumo>
    {
        /// <summary>
        /// This field is public and mutable, so changing it retargets inserts, checks and listings
        /// at once.
        /// </summary>
        public long CodigoOM;

        public MapeadorOMItemConsumo(long codigoOM)
        {
            Tabela = "tb_chf_om_item_consumo";
            CampoIdentificador = "pk_id";

            CodigoOM = codigoOM;
        }

        public override Retorno Criar(OMItemConsumo objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder strCampos = new StringBuilder();
            StringBuilder strValores = new StringBuilder();

            strCampos.Append("quantidade, status, fk_produtoconsumo, fk_ordemmanutencao, fk_unidade ");
            // Invariant culture keeps the decimal point, so 2.5 is written as 2.5 rather than 2,5,
            // which would split into an extra value in the list.
            strValores.Append(objeto.Quantidade.ToString(CultureInfo.InvariantCulture) + ", ");
            strValores.Append(((int)objeto.Status).ToString() +  ", ");
            strValores.Append(objeto.CodigoConsumo.ToString() + ", ");
            // The order key comes from the mapper, not from objeto.CodigoOM.
            strValores.Append(CodigoOM.ToString() + ", ");
            strValores.Append(objeto.CodigoUnidade);

            try
            {
                retorno = CriarRegistro(strCampos.ToString(), strValores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o registro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Registro salvo!";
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

        public override Retorno Editar(OMItemConsumo objeto)
        {
            // Consumption items can only be created; Editar always throws.
            throw new NotSupportedException();
        }

        protected override OMItemConsumo PreencherDominioProblema(ICursor cursor)
        {
            OMItemConsumo omItemConsu = new OMItemConsumo();

            // codigo is pc.pk_id as aliased by the list query, so this holds the consumption
            // product's key; the item's own pk_id is not read.
            omItemConsu.CodigoConsumo = cursor.ObtenhaLongo("codigo");
            omItemConsu.Nome = cursor.ObtenhaString("descricao");
            omItemConsu.Quantidade = cursor.ObtenhaDecimal("quantidade");
            omItemConsu.CodigoOM = cursor.ObtenhaLongo("fk_ordemmanutencao");
            omItemConsu.Status = (ZennoVio.DominioProblema.Enumeradores.EStatus)cursor.ObtenhaInteiro("status");
            omItemConsu.CodigoUnidade = cursor.ObtenhaLongo("fk_unidade");
            omItemConsu.Sigla = cursor.ObtenhaString("unidade");
            omItemConsu.Produto.Codigo = cursor.ObtenhaString("fk_produto");
            // Nome and Produto.Nome both come from the same product description column.
            omItemConsu.Produto.Nome = cursor.ObtenhaString("descricao");

            return omItemConsu;
        }

        public bool VerificaExistenciaOM(long codigoItem)
        {
            StringBuilder strSql = new StringBuilder();
            // A row appears only when both the item key and the order match. There is no try/catch
            // here, so query errors reach the caller.
            strSql.Append("select coalesce(pk_id, 0) as id ");
            strSql.Append("FROM tb_chf_om_item_consumo ");
            strSql.Append("WHERE pk_id = " + codigoItem.ToString());
            strSql.Append(" AND fk_ordemmanutencao = " + CodigoOM.ToString());

            ICursor cursor = ObtenhaComando(strSql.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
            {
                // ExisteProximo only checks; Proximo must still be called to move onto the row
                // before reading it.
                cursor.Proximo();
                return cursor.ObtenhaLongo("id") > 0;
            }

            return false;
        }

        public List<OMItemConsumo> ObterListaOMItemConsumo()
        {
            StringBuilder strSql = new StringBuilder();
            List<OMItemConsumo> listaOM_Consumo = new List<OMItemConsumo>();

            strSql.AppendLine("SELECT pc.pk_id as codigo, p.descricao, ic.quantidade, fk_ordemmanutencao, ic.status, ic.fk_unidade, un.unidade, pc.fk_produto ");
            // The LEFT JOINs keep items whose consumption product, product or unit is missing;
            // those columns are then NULL in the result.
            strSql.AppendLine("FROM tb_chf_om_item_consumo ic LEFT JOIN tb_pcp_produto_consumo pc ON ic.fk_produtoconsumo = pc.pk_id");
            strSql.AppendLine("LEFT JOIN produto p on pc.fk_produto = p.codigo LEFT JOIN cadastro_unidades un ON ic.fk_unidade = un.codigo");
            strSql.AppendLine(" WHERE fk_ordemmanutencao = " + CodigoOM.ToString());

            try
            {
                ICursor cursor = ObtenhaComando(strSql.ToString()).ObtenhaCursor();

                while (cursor.Proximo())
                    listaOM_Consumo.Add(PreencherDominioProblema(cursor));
            }
            catch
            {
                throw;
            }

            return listaOM_Consumo;
        }
    }
}
