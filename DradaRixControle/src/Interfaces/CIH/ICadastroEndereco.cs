using System.Collections.Generic;
using System.Windows.Forms;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Apresentacao.Interfaces;

namespace DradaRix.Controle.Interfaces.CIH
{
    /// <summary>The address list editor: the fields of the address being typed (its city chosen from a list) over the grid of addresses.</summary>
    public interface ICadastroEndereco : ITela
    {
        long Codigo { get; set; }
        string Logradouro { get; set; }
        string Numero { get; set; }
        string Complemento { get; set; }
        string Bairro { get; set; }
        string CEP { get; set; }
        ETipoEndereco TipoEndereco { get; set; }
        ICidade Cidade { get; set; }
        IList<ICidade> Cidades { set; }

        BindingSource ObtenhaGrade();
        void Limpar();
        void ExibaInconsistencias(IList<string> inconsistencias);
        IList<IEndereco> ObtenhaEnderecos();
        void DefinaEnderecos(IList<IEndereco> enderecos);
    }
}
