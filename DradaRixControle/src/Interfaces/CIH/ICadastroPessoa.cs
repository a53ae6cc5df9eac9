/*
 * Describes the person register screen that the person controller reads and fills. The code, date
 * and document numbers are kept as text, and the controller parses them.
 */
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Apresentacao.Interfaces;

namespace DradaRix.Controle.Interfaces.CIH
{
    /// <summary>The person register: common data, the physical or legal person's data, phones and addresses.</summary>
    public interface ICadastroPessoa : ITela
    {
        ICadastroEndereco ControleEndereco { get; }
        ICadastroTelefone ControleTelefone { get; }
        /// <summary>
        /// Text of the person's code; the controller reads blank or non-numeric text as 0, meaning
        /// no stored person.
        /// </summary>
        string Id { get; set; }
        string Nome { get; set; }
        /// <summary>
        /// The controller reads and writes this as dd/MM/yyyy, and text in any other form is read
        /// as no date.
        /// </summary>
        string DataNascimento { get; set; }
        string Email { get; set; }
        ETipoPessoa TipoPessoa { get; set; }
        ESexo Sexo { get; set; }
        string CPF { get; set; }
        string NomeFantasia { get; set; }
        string CNPJ { get; set; }
        IPessoa BPO { get; set; }
        IList<string> Inconsistencias { get; }

        void ExibaTelaInicial();
        void HabilitaControlesTipoPessoa();
        /// <summary>
        /// The controller treats a null result as an empty list.
        /// </summary>
        IList<ITelefone> ObtenhaTelefones();
        void DefinaTelefones(IList<ITelefone> value);
        IList<IEndereco> ObtenhaEnderecos();
        void DefinaEnderecos(IList<IEndereco> value);
        void Limpar();
        void Salvar();
        void Alterar();
        void Remover();
    }
}
