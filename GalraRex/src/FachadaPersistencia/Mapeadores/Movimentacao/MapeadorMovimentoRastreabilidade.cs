/*
 * Records and reverses the movements of traceability records tied to one document item, and checks
 * whether a product keeps such records. ObterRastreabilidadesItem takes an item and a movement
 * kind and reads back the records that item moved, with each movement's signed quantity in
 * QuantidadeAtual. LancarMovimentos takes such a list and, for each record, inserts a movement,
 * links it to the item and adds the quantity to the record's saldo. Every statement is built
 * through ObtenhaComando from MapeadorAbstrato.
 */
using System;
using System.Collections.Generic;
using GalraRex.DominioProblema.Enumeradores;
using GalraRex.DominioProblema.Logistica;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica;

namespace GalraRex.FachadaPersistencia.Mapeadores.Movimentacao
{
    /// <summary>
    /// Movements of traceability records (tb_rastreabilidade_movimento, signed quantities), each tied to
    /// the document item it came from (tb_rastreabilidade_movimento_documento); a movement changes the
    /// record's saldo by its quantity.
    /// </summary>
    public class MapeadorMovimentoRastreabilidade : MapeadorAbstrato
    {
        /// <summary>The records moved by one document item in movements of this kind, with the moved quantity as QuantidadeAtual.</summary>
        public List<IRastreabilidade> ObterRastreabilidadesItem(long codigoItem, ETipoMovimento tipo)
        {
            // Stays empty when the item has no movement of that kind, and is returned that way.
            var lista = new List<IRastreabilidade>();
            // The LEFT JOIN keeps records that have no lot row. A record with several lot rows, or
            // moved several times by the same item in this kind, comes back once per matching row.
            using (var comando = ObtenhaComando(
                "SELECT r.pk_rastreabilidade, r.identificador, r.fk_produto, r.quantidade_inicial, r.saldo, r.data_entrada, m.quantidade, " +
                "l.numero_lote, l.peso_liquido, l.peso_bruto FROM tb_rastreabilidade_movimento_documento d " +
                "INNER JOIN tb_rastreabilidade_movimento m ON m.pk_rastreabilidade_movimento = d.fk_rastreabilidade_movimento " +
                "INNER JOIN tb_rastreabilidade r ON r.pk_rastreabilidade = m.fk_rastreabilidade " +
                "LEFT JOIN tb_rastreabilidade_lote l ON l.fk_rastreabilidade = r.pk_rastreabilidade " +
                "WHERE d.fk_apontamento_produto = @item AND m.tipo_movimento = @tipo"))
            {
                // The enum is bound as its int value, the same way LancarMovimentos writes
                // tipo_movimento.
                var cursor = comando.AdicioneParametro("item", codigoItem).AdicioneParametro("tipo", (int)tipo).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    // Read once so the record and its lot carry the same key in Codigo and
                    // CodigoVinculoRast.
                    var codigo = cursor.ObtenhaLongo("pk_rastreabilidade");
                    // A Lote object is always built, even when the LEFT JOIN found no lot row for
                    // this record.
                    lista.Add(new Rastreabilidade
                    {
                        Codigo = codigo,
                        Identificador = cursor.ObtenhaString("identificador"),
                        CodigoProduto = cursor.ObtenhaString("fk_produto"),
                        QuantidadeInicial = cursor.ObtenhaDecimal("quantidade_inicial"),
                        Saldo = cursor.ObtenhaDecimal("saldo"),
                        DataEntrada = cursor.ObtenhaData("data_entrada"),
                        QuantidadeAtual = cursor.ObtenhaDecimal("quantidade"),
                        Lote = new RastreabilidadeLote
                        {
                            CodigoVinculoRast = codigo,
                            NumeroLote = cursor.ObtenhaString("numero_lote"),
                            PesoLiquido = cursor.ObtenhaDecimal("peso_liquido"),
                            PesoBruto = cursor.ObtenhaDecimal("peso_bruto")
                        }
                    });
                }
            }
            return lista;
        }

        /// <summary>Posts one movement per record with the signed quantity given (fator 1) or its reverse (fator -1).</summary>
        public Retorno LancarMovimentos(List<IRastreabilidade> rastreabilidades, long codigoItem, ETipoMovimento tipo, int fator)
        {
            // An exception in any statement ends the loop and becomes a failed Retorno carrying
            // its message. Rows already written for earlier records are not undone in this method.
            // A null list fails the same way, because the foreach throws inside the try.
            try
            {
                // An empty list writes nothing and still returns success.
                foreach (var item in rastreabilidades)
                {
                    // Example: QuantidadeAtual 5 with fator -1 gives -5, so the movement is stored
                    // as -5 and the saldo drops by 5. Passing a list read by
                    // ObterRastreabilidadesItem with fator -1 therefore reverses each saldo change
                    // it read.
                    var quantidade = item.QuantidadeAtual * fator;
                    long movimento;
                    // Must run first, because RETURNING yields the new movement key that the link
                    // row below needs.
                    using (var comando = ObtenhaComando("INSERT INTO tb_rastreabilidade_movimento (fk_rastreabilidade, tipo_movimento, quantidade, data_movimento) " +
                                                        "VALUES (@rast, @tipo, @quantidade, now()) RETURNING pk_rastreabilidade_movimento"))
                        movimento = Convert.ToInt64(comando.AdicioneParametro("rast", item.Codigo).AdicioneParametro("tipo", (int)tipo)
                                                           .AdicioneParametro("quantidade", quantidade).ObtenhaValorUnico());
                    // This link row is what ObterRastreabilidadesItem joins on to find the
                    // movement again for the item.
                    using (var comando = ObtenhaComando("INSERT INTO tb_rastreabilidade_movimento_documento (fk_rastreabilidade_movimento, fk_apontamento_produto) VALUES (@mov, @item)"))
                        comando.AdicioneParametro("mov", movimento).AdicioneParametro("item", codigoItem).Execute();
                    // The saldo is updated in SQL by adding to its stored value, so the record is
                    // not read first and a negative quantity lowers it.
                    using (var comando = ObtenhaComando("UPDATE tb_rastreabilidade SET saldo = saldo + @quantidade WHERE pk_rastreabilidade = @rast"))
                        comando.AdicioneParametro("quantidade", quantidade).AdicioneParametro("rast", item.Codigo).Execute();
                }
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>Whether the product keeps traceability records (produto.controla_rastreabilidade).</summary>
        public Retorno VerificarProdutoRastreabilidade(string codigoProduto)
        {
            // coalesce turns a NULL flag into false, so a product with no setting counts as not
            // keeping records.
            using (var comando = ObtenhaComando("SELECT coalesce(controla_rastreabilidade, false) FROM produto WHERE codigo = @produto"))
            {
                var valor = comando.AdicioneParametro("produto", codigoProduto).ObtenhaValorUnico();
                // Only a boxed bool true passes. Any other result, including false, gives a
                // failure naming the product code.
                return valor is bool && (bool)valor ? new Retorno(true) : new Retorno(false, "Produto " + codigoProduto + " não controla rastreabilidade.");
            }
        }
    }
}
