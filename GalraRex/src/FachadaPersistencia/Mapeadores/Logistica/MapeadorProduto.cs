/*
 * Reads one product's code and description from the produto table by its code. It gives null when
 * no row matches and reads only the first row if several match.
 */
using GalraRex.DominioProblema.Logistica;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;

namespace GalraRex.FachadaPersistencia.Mapeadores.Logistica
{
    public class MapeadorProduto : MapeadorAbstrato
    {
        public IProduto Consultar(string codigo)
        {
            using (ICursor cursor = ObtenhaComando("SELECT codigo, descricao FROM produto WHERE codigo = @codigo").AdicioneParametro("codigo", codigo).ObtenhaCursor())
            {
                if (!cursor.Proximo())
                    return null;

                return new Produto { Codigo = cursor.ObtenhaString("codigo"), Descricao = cursor.ObtenhaString("descricao") };
            }
        }
    }
}
