/*
 * Three small facades over the mappers: one stores a device, one lists product groups, one stores
 * visit schedules.
 */
using System.Collections.Generic;
using ForcaDeVendas.DominioProblema.DTO;
using ForcaDeVendas.DominioProblema.Mobilidade;
using ForcaDeVendas.FachadaPersistencia.Persistencia;
using SabreFramework.DominioProblema;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas
{
    public class FachadaCadastros
    {
        public Retorno CriarCadAparelho(Aparelho aparelho)
        {
            new MapeadorAparelho().Insira(aparelho);
            // Success is returned unconditionally once Insira comes back.
            return new Retorno(true);
        }
    }

    public class FachadaGrupoProduto
    {
        public List<DTOCodigoDescricao> ObtenhaTodos()
        {
            return new MapeadorFonteDados().ObtenhaGruposProduto();
        }
    }

    public class FachadaRecursos
    {
        public Retorno InsiraAgendaVisita(IList<AgendaVisita> agendas)
        {
            var mapeador = new MapeadorRegistrosMbl();
            // The method group mapeador.Insira resolves to the AgendaVisita overload, and
            // InsiraTodos uses it to store each schedule.
            return mapeador.InsiraTodos(agendas, mapeador.Insira);
        }
    }
}
