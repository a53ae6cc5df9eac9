using System.Windows.Forms;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;

namespace DradaRix.Controle.Interfaces.CIH
{
    /// <summary>The address search: country, state, city and neighbourhood narrow the streets found.</summary>
    public interface IPesquisaEndereco
    {
        void ExecutaConsulta();
        IEndereco ObtemResultado();
        string ValorFiltro();
        EFiltrosPesquisa TipoFiltro();
        BindingSource ObtenhaGrade();
        IBairro ObtenhaBairro();
        void Apresentar();
        void SetFocusGrade();
    }

    /// <summary>The person search: a criterion and a value; the person picked in the grid is the result.</summary>
    public interface IPesquisaPessoa
    {
        void ExecutaConsulta();
        IPessoa ObtemResultado();
        string ValorFiltro();
        EFiltrosPesquisa TipoFiltro();
        BindingSource ObtenhaGrade();
        void Apresentar();
    }
}
