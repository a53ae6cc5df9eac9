/*
 * Writes the link row that marks a product line of an apontamento as finished product, and reads
 * the data printed on a finished-product label. Both work against
 * tb_chf_apontamento_produto_acabado. Criar inserts into it, and the label query inner-joins it,
 * so only lines with such a link are found.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;
using System;
using System.Linq;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoProdutoAcabado : MapeadorCRUD<ApontamentoProdutoAcabado>
    {
        public MapeadorApontamentoProdutoAcabado()
        {
            Tabela = "tb_chf_apontamento_produto_acabado";
            CampoIdentificador = "pk_id";
        }

        /// <summary>
        /// Inserts the link with the line's key and the finished-product code. On failure,
        /// CriarRegistro's message is prefixed; any exception becomes Status false with its
        /// message.
        /// </summary>
        public override Retorno Criar(ApontamentoProdutoAcabado objeto)
        {
            var retorno = new Retorno();

            var campos = new StringBuilder();
            var valores = new StringBuilder();
            campos.Append("fk_apontamentoproduto, fk_produto_acabado");

            valores.Append(objeto.CodigoVinculoApontamento.ToString() + ", ");
            // Unlike the intermediário and matéria-prima mappers, this code is written as text:
            // quotes are doubled, and a null code gives ''.
            valores.Append("'" + objeto.CodigoVinculoProdutoAcabado?.Replace("'", "''") + "'");

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                //VALIDAÇÕES
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro salvo!";
                }
                return retorno;
            }
            catch (Exception e)
            {
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Fills a label DTO from the first row found for an apontamento number. With no row, or on
        /// an exception, the DTO comes back with whatever was set, possibly nothing.
        /// </summary>
        public DtoEtiquetaProdutoAcabado ObterDadosParaEtiqueta(string codigoApontamento, long codigoEmpresa)
        {
            var sql = new StringBuilder();
            var dadosEtiqueta = new DtoEtiquetaProdutoAcabado();

            sql.AppendLine(" select tca.pk_id as codigo, tca.data_apontamento as data, tcap.quantidade , op.numero as numero_op, emp.nome as  nome_empresa, ");
            sql.AppendLine(" tcap.fk_produto as codigo_produto, pd.descricao as nome_produto, rast.identificador, trl.numero_lote, trl.peso_liquido, trl.peso_bruto  ");
            sql.AppendLine(" from tb_chf_apontamento tca  ");
            sql.AppendLine(" inner join tb_chf_ordem_producao op on op.pk_id = tca.fk_ordemproducao ");
            sql.AppendLine(" inner join tb_chf_apontamento_produto tcap on tca.pk_id = tcap.fk_apontamento   ");
            sql.AppendLine(" inner join produto pd on pd.codigo = tcap.fk_produto  ");
            // The company join has no link to the other tables, so it only adds the given
            // company's name to every row. An unknown codigoEmpresa leaves no rows at all.
            sql.AppendLine(" inner join empresas emp on emp.codigo = " + codigoEmpresa.ToString());
            sql.AppendLine(" inner join tb_chf_apontamento_produto_acabado tcapa on tcap.pk_id = tcapa.fk_apontamentoproduto  ");
            // These are left joins, so a line without traceability or lot still yields a row, with
            // those columns null.
            sql.AppendLine(" left join tb_rastreabilidade_movimento_documento trmd on trmd.fk_apontamento_produto = tcap.pk_id  ");
            sql.AppendLine(" left join tb_rastreabilidade_movimento trm on trm.pk_rastreabilidade_movimento = trmd.fk_rastreabilidade_movimento  ");
            sql.AppendLine(" left join tb_rastreabilidade rast on rast.pk_rastreabilidade = trm.fk_rastreabilidade  ");
            sql.AppendLine(" left join tb_rastreabilidade_lote trl on trl.fk_rastreabilidade = rast.pk_rastreabilidade ");

            // Matches the apontamento's numero, not its pk_id.
            sql.AppendLine(" where tca.numero = '" + codigoApontamento?.Replace("'", "''") + "' ");
            sql.AppendLine(" group by tca.pk_id , tca.data_apontamento , tca.hora_apontamento , tcap.quantidade , op.numero,emp.nome, ");
            sql.AppendLine(" tcap.fk_produto, pd.descricao , rast.identificador, trl.numero_lote, trl.peso_liquido, trl.peso_bruto  ");
            // Ordering is by apontamento only. When the apontamento has several finished lines or
            // lots, which of the rows sharing that pk_id is read first is not fixed.
            sql.AppendLine(" order by tca.pk_id asc  ");

            try
            {
                var cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    // The product code is used as the barcode value.
                    dadosEtiqueta.CodBarras = cursor.ObtenhaString("codigo_produto");
                    dadosEtiqueta.Descricao = cursor.ObtenhaString("nome_produto");
                    dadosEtiqueta.Quantidade = cursor.ObtenhaDecimal("quantidade");
                    dadosEtiqueta.IdRastreabilidade = cursor.ObtenhaString("identificador");
                    dadosEtiqueta.NumeroOP = cursor.ObtenhaString("numero_op");
                    dadosEtiqueta.NumeroLote = cursor.ObtenhaString("numero_lote");
                    dadosEtiqueta.PesoBruto = cursor.ObtenhaDecimal("peso_bruto");
                    dadosEtiqueta.PesoLiquido = cursor.ObtenhaDecimal("peso_liquido");
                    dadosEtiqueta.Marca = cursor.ObtenhaString("nome_empresa");
                    // The date is formatted as a short date in the process's current culture.
                    dadosEtiqueta.DataEmissao = cursor.ObtenhaData("data").ToShortDateString();
                }
            }
            catch
            {
                return dadosEtiqueta;
            }

            return dadosEtiqueta;

        }
    }
}
