/*
 * Stores the client registrations, no-sale reasons and order lines a device sends. Each goes
 * through a fresh MapeadorRegistrosMbl, whose InsiraTodos takes the list and the Insira overload
 * for its element type and returns the outcome as a Retorno.
 */
using System.Collections.Generic;
using ForcaDeVendas.DominioProblema.Mobilidade;
using ForcaDeVendas.FachadaPersistencia.Persistencia;
using SabreFramework.DominioProblema;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas.Mobilidade
{
    public class FachadaClienteMbl
    {
        public Retorno Insira(IList<ClienteMbl> clientes)
        {
            var mapeador = new MapeadorRegistrosMbl();
            // The same mapper instance supplies both the batch call and its per-item insert.
            return mapeador.InsiraTodos(clientes, mapeador.Insira);
        }
    }

    public class FachadaMotivoNaoVendaClienteMbl
    {
        public Retorno Insira(IList<MotivoNaoVendaCliente> motivos)
        {
            var mapeador = new MapeadorRegistrosMbl();
            return mapeador.InsiraTodos(motivos, mapeador.Insira);
        }
    }

    public class FachadaMovimentacaoMbl
    {
        public Retorno Insira(IList<MovimentacaoMbl> movimentacoes)
        {
            var mapeador = new MapeadorRegistrosMbl();
            return mapeador.InsiraTodos(movimentacoes, mapeador.Insira);
        }
    }
}
