/*
 * Describes the phone editor screen that the phone controller fills and reads, with a grid that
 * the generic list editor adds to and removes from.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Enumeradores.Apresentacao;

namespace DradaRix.Controle.Interfaces.CIH
{
    /// <summary>The phone list editor: the fields of the phone being typed over the grid of phones.</summary>
    public interface ICadastroTelefone : ITela
    {
        EnumeradorEstadosTela StatusTela { get; }
        long Codigo { get; set; }
        string DDD { get; set; }
        string Prefixo { get; set; }
        string Sufixo { get; set; }
        /// <summary>
        /// The controller treats a null type as not chosen and reports it.
        /// </summary>
        ETipoTelefone TipoTelefone { get; set; }

        /// <summary>
        /// The controller asks for this on every grid access.
        /// </summary>
        BindingSource ObtenhaGrade();
        void Limpar();
        void ExibaInconsistencias(IList<string> inconsistencias);
        IList<ITelefone> ObtenhaTelefones();
        void DefinaTelefones(IList<ITelefone> telefones);
    }
}
