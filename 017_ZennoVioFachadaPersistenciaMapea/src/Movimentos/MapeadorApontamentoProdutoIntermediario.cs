/*
 * Inserts the link row that marks a product line of an apontamento as intermediate product. It
 * pairs the line's key with the intermediate's key in tb_chf_apontamento_produto_intermediario.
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
    public class MapeadorApontamentoProdutoIntermediario : MapeadorCRUD<ApontamentoProdutoIntermediario>
    {
        public MapeadorApontamentoProdutoIntermediario()
        {
            Tabela = "tb_chf_apontamento_produto_intermediario";
            CampoIdentificador = "pk_id";
        }

        /// <summary>
        /// On failure, CriarRegistro's message is prefixed; any exception becomes Status false
        /// carrying its message.
        /// </summary>
        public override Retorno Criar(ApontamentoProdutoIntermediario objeto)
        {
            var retorno = new Retorno();

            var campos = new StringBuilder();
            var valores = new StringBuilder();
            campos.Append("fk_apontamentoproduto, fk_produto_intermediario");

            valores.Append(objeto.CodigoVinculoApontamento.ToString() + ", ");
            // Written as a bare number. The product-line mapper reads it back through long.Parse
            // when it builds the type link.
            valores.Append(objeto.CodigoVinculoIntermediario);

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
    }
}
