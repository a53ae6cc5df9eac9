/*
 * Lists the production orders in progress for the monitoring panel, passing the request straight
 * to the movements facade with no filtering here.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;

using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Fachadas;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Movimentos {
    public class CtrlPainelMonitorProducao {
        public List<OrdemProducao> ObterOrdensProducaoEmAndamento(){
            return new FachadaMovimentos().ObterOrdensProducaoEmAndamento();
        }
    }
}
