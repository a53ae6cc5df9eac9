/*
 * Remote-marked facade to save, update, delete and search loose records of type IDadosInformacao;
 * the three writes report a bool, and the search takes a record and returns one.
 */
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Apresentacao.Dinamica.Intefaces;
using SabreFramework.Distribuicao.Interfaces;

namespace SPED.PrototipoCriador.Interfaces.Fachada
{
    [ObjetoRemoto]
    public interface IFachadaRegistrosAvulsosSPED : IObjetoRemoto {

        bool SalvarRegistro(IDadosInformacao registro);
        bool AtualizarRegistro(IDadosInformacao registro);
        bool ExcluirRegistro(IDadosInformacao registro);
        IDadosInformacao PesquisarRegistro(IDadosInformacao registro);
    }
}
