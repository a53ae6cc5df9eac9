/*
 * Fetches raw-material provisioning rows for MRP. It hands the filter list straight to a new
 * MapeadorMRP instead of going through a facade as the other controllers do.
 */
using System.Collections.Generic;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Mapeadores.Movimentos;
using ZennoVio.Utilitarios;

namespace ZennoVio.Controladores.Movimentos
{
    public class ControladorMRP
    {
        public List<MrpProvisionamento> ObterProvisionamentoMP(List<FiltrosConsulta> filtros)
        {
            MapeadorMRP mapeador = new MapeadorMRP();
            return (mapeador.ObterProvisionamentoMP(filtros));
        }
    }
}
