/*
 * Inserts a consumption line for an apontamento into tb_chf_apontamento_produto_consumo. It uses
 * the same columns and value building as the main product-line mapper: parent apontamento, quoted
 * product code, unit, quantity and status.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Linq;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoProdutoConsumo : MapeadorCRUD<ApontamentoProdutoConsumo>
    {
        public MapeadorApontamentoProdutoConsumo()
        {
            Tabela = "tb_chf_apontamento_produto_consumo";
            CampoIdentificador = "pk_id";
        }

        /// <summary>
        /// A failed insert comes back with CriarRegistro's message prefixed, and any exception
        /// becomes Status false with the exception message. Unlike the main mapper, no new key is
        /// copied back to the object.
        /// </summary>
        public override Retorno Criar(ApontamentoProdutoConsumo objeto)
        {
            var retorno = new Retorno();
            var campos = new StringBuilder();
            var valores = new StringBuilder();
            campos.Append("fk_apontamento, fk_produto, fk_unidade, quantidade, status_operacao ");

            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            valores.Append("'" + objeto.Produto.Codigo?.Replace("'", "''") + "', ");
            valores.Append(objeto.CodigoUnidade.ToString() + ", ");
            // As in the main item mapper, commas are turned into dots here, so that under a
            // comma-decimal culture 2,5 is not read as two values.
            valores.Append(objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            // Status is cast to int, so its number, not its name, goes into status_operacao.
            valores.Append((int)objeto.Status);

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                //VALIDAÇÕES
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o registro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Registro salvo!";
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
    }
}
