/*
 * Remote-marked facade for extended company lookups: by code, the full list, and by a passed
 * IEmpresaExtendida, each returning IEmpresaExtendida values.
 */
using System.Collections.Generic;
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using SPED.PrototipoCriador.Interfaces.DominioProblema;

namespace SPED.PrototipoCriador.Interfaces.Fachada {
    [ObjetoRemoto]
    public interface IFachadaEmpresaExtendida : IObjetoRemoto {
        IEmpresaExtendida ObtenhaEmpresaExtendida (long codigo);
        IList<IEmpresaExtendida> ObtenhaEmpresas ();
        IEmpresaExtendida ObtenhaEmpresaExtendidaNomeCod (IEmpresaExtendida empresaExtendida);
    }
}
