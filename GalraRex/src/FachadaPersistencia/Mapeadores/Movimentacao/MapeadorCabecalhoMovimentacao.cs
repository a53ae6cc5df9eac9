/*
 * Reads a movement's status by company and sequence from whichever header table holds it, the
 * budget table or the outgoing-invoice table. It wraps that status with the company loaded through
 * the company facade. UNION ALL joins the two lookups, so if both tables hold the pair only the
 * first row returned is used, and the query does not fix which row comes first.
 */
using DradaRix.PrototipoCriador.Criadores.Fachada;
using GalraRex.DominioProblema.Movimentacao;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;

namespace GalraRex.FachadaPersistencia.Mapeadores.Movimentacao
{
    /// <summary>Lê o cabeçalho da movimentação, seja um orçamento ou uma nota fiscal de saída.</summary>
    public class MapeadorCabecalhoMovimentacao : MapeadorAbstrato
    {
        public IMovimentacao Consultar(long empresa, long sequencia)
        {
            const string sql = "SELECT status FROM movimento_cabecalho_orcamento WHERE empresa = @empresa AND sequencia = @sequencia " +
                               "UNION ALL SELECT status FROM movimento_cabecalho_nota_fiscal_saida WHERE empresa = @empresa AND sequencia = @sequencia";
            using (ICursor cursor = ObtenhaComando(sql).AdicioneParametro("empresa", empresa).AdicioneParametro("sequencia", sequencia).ObtenhaCursor())
            {
                // When neither table has a row, the result is null and the company facade is never
                // called.
                if (!cursor.Proximo())
                    return null;

                return new CabecalhoMovimentacao
                {
                    Empresa = CriadorFachadaEmpresa.CrieFachadaEmpresa().Consultar(empresa),
                    Sequencia = sequencia,
                    Status = EStatusMovimentacao.ObtenhaItem(cursor.ObtenhaShort("status"))
                };
            }
        }
    }
}
