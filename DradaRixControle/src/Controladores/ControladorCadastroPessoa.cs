/*
 * Turns the person register screen into a physical or legal person object and back, and drives
 * saving, changing, deleting and looking up that person through the person facade. LeiaTela builds
 * a fresh person from the screen text each time. Grave checks the name, passes that person to a
 * facade call and shows what comes back through the Pessoa setter, which calls Exiba. Problems
 * found before or during saving gather in one list that keeps the same instance for the
 * controller's life and is cleared at the start of each save or change. A screen code that is zero
 * or unreadable means no stored person is loaded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.Controle.Interfaces.Controladores;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;

namespace DradaRix.Controle.Controladores
{
    /// <summary>
    /// Controlador do cadastro de pessoas: monta a pessoa física ou jurídica com os dados da tela,
    /// os telefones e os endereços, e a inclui, altera, exclui e pesquisa pela fachada. O que
    /// impede a gravação fica em GetInconsistencias.
    /// </summary>
    public class ControladorCadastroPessoa : IControladorCadastroPessoa
    {
        /// <summary>
        /// Reading and showing the birth date both use this exact pattern with the invariant
        /// culture, so "05/03/1990" reads as 5 March 1990 whatever the machine's regional settings.
        /// </summary>
        private const string FormatoData = "dd/MM/yyyy";
        private readonly ICadastroPessoa _tela;
        private readonly IFachadaPessoa _fachada = CriadorFachadaPessoa.CrieFachadaPessoa();
        /// <summary>
        /// GetInconsistencias returns this list itself, so a caller holding it sees every later
        /// clear and addition.
        /// </summary>
        private readonly List<string> _inconsistencias = new List<string>();
        private IPessoa _pessoa;

        public ControladorCadastroPessoa(ICadastroPessoa tela)
        {
            _tela = tela;
        }

        /// <summary>A pessoa exibida; atribuir uma pessoa a exibe na tela.</summary>
        public IPessoa Pessoa
        {
            get { return _pessoa; }
            set
            {
                // Null is stored but leaves the screen untouched, so the fields keep showing the
                // previous person.
                _pessoa = value;
                if (value != null)
                    Exiba(value);
            }
        }

        public IList<string> GetInconsistencias()
        {
            return _inconsistencias;
        }

        public void Limpar()
        {
            _pessoa = null;
            _inconsistencias.Clear();
            // Only the text fields are blanked; the person type, sex, phones and addresses keep
            // what the screen holds.
            _tela.Id = _tela.Nome = _tela.DataNascimento = _tela.Email = _tela.CPF = _tela.NomeFantasia = _tela.CNPJ = string.Empty;
        }

        public void HabilitarControlesTipoPessoa()
        {
            _tela.HabilitaControlesTipoPessoa();
        }

        public void Adicionar()
        {
            // This goes through Grave even when a code is on screen, and the code read from the
            // screen travels with the person to SalvarPessoa.
            Grave(_fachada.SalvarPessoa);
        }

        public void Atualizar()
        {
            _inconsistencias.Clear();
            // A code of 0 means the screen has no stored person, so the change is refused with a
            // message and AlterarPessoa is not called.
            if (Codigo() == 0)
                _inconsistencias.Add("Pesquise a pessoa a alterar.");
            else
                Grave(_fachada.AlterarPessoa);
        }

        public void Remover()
        {
            // Without a stored code nothing is deleted and no message is left.
            if (Codigo() == 0)
                return;
            _fachada.ExcluirPessoa(LeiaTela());
            // This is the screen's own Limpar, not this controller's Limpar, so _pessoa is not
            // reset here.
            _tela.Limpar();
        }

        /// <summary>Com um código na tela, traz essa pessoa; sem código, abre a pesquisa e traz a escolhida.</summary>
        public void BuscaPessoa(IPesquisaPessoa pesquisa)
        {
            IPessoa pessoa;
            // With a code such as "42" on screen, person 42 is fetched directly and the search
            // dialog is skipped.
            if (Codigo() != 0)
                pessoa = _fachada.ObtenhaPessoa(Codigo());
            else
            {
                pesquisa.Apresentar();
                pessoa = pesquisa.ObtemResultado();
            }
            // A null result leaves both the screen and _pessoa as they were.
            if (pessoa != null)
                Pessoa = pessoa;
        }

        private void Grave(Func<IPessoa, IPessoa> gravacao)
        {
            _inconsistencias.Clear();
            var pessoa = LeiaTela();
            // The name is the only check made here; the facade's own rules come back through the
            // exception below.
            if (string.IsNullOrWhiteSpace(pessoa.Nome))
            {
                _inconsistencias.Add("Informe o nome da pessoa.");
                return;
            }
            // Only InvalidOperationException is turned into messages; any other exception from the
            // facade reaches the caller with the list already cleared.
            try
            {
                // The person the facade returns, not the one read from the screen, is stored and
                // shown, so whatever the facade set on it reaches the fields.
                Pessoa = gravacao(pessoa);
            }
            catch (InvalidOperationException regras)
            {
                // A fachada recusa a pessoa com as inconsistências das regras, uma por linha.
                _inconsistencias.AddRange(regras.Message.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        private long Codigo()
        {
            long codigo;
            // Blank or non-numeric text such as "" or "12a" gives 0, the value the other methods
            // treat as no stored person.
            return long.TryParse(_tela.Id, out codigo) ? codigo : 0;
        }

        private static long Numero(string texto)
        {
            // Keeps only the digits, so "123.456.789-09" gives 12345678909, and null or digit-free
            // text gives 0.
            var digitos = new string((texto ?? "").Where(char.IsDigit).ToArray());
            return digitos.Length == 0 ? 0 : long.Parse(digitos);
        }

        private IPessoa LeiaTela()
        {
            IPessoa pessoa;
            // A screen with no type chosen is read as a physical person.
            var tipo = _tela.TipoPessoa ?? ETipoPessoa.Fisica;
            if (tipo.Equals(ETipoPessoa.Fisica))
            {
                var fisica = CriadorConceitosPessoa.CriePessoaFisica();
                fisica.Sexo = _tela.Sexo;
                fisica.CPF = Numero(_tela.CPF);
                pessoa = fisica;
            }
            else
            {
                var juridica = CriadorConceitosPessoa.CriePessoaJuridica();
                juridica.NomeFantasia = _tela.NomeFantasia;
                juridica.CNPJ = Numero(_tela.CNPJ);
                pessoa = juridica;
            }
            DateTime nascimento;
            pessoa.Codigo = Codigo();
            pessoa.Nome = _tela.Nome;
            pessoa.EMail = _tela.Email;
            pessoa.TipoPessoa = tipo;
            // A date not in dd/MM/yyyy, such as "1990-03-05" or an empty field, becomes null
            // instead of failing.
            pessoa.DataNascimento = DateTime.TryParseExact(_tela.DataNascimento, FormatoData, CultureInfo.InvariantCulture, DateTimeStyles.None, out nascimento)
                ? nascimento : (DateTime?)null;
            // Null lists from the screen are replaced by empty ones, so the facade gets a list for
            // both phones and addresses.
            pessoa.Telefones = _tela.ObtenhaTelefones() ?? new List<ITelefone>();
            pessoa.Enderecos = _tela.ObtenhaEnderecos() ?? new List<IEndereco>();
            return pessoa;
        }

        private void Exiba(IPessoa pessoa)
        {
            _tela.Id = pessoa.Codigo.ToString();
            _tela.Nome = pessoa.Nome;
            _tela.Email = pessoa.EMail;
            // A missing date shows as an empty field, which LeiaTela reads back as null.
            _tela.DataNascimento = pessoa.DataNascimento.HasValue ? pessoa.DataNascimento.Value.ToString(FormatoData, CultureInfo.InvariantCulture) : string.Empty;
            _tela.TipoPessoa = pessoa.TipoPessoa;
            var fisica = pessoa as IPessoaFisica;
            var juridica = pessoa as IPessoaJuridica;
            // A zero CPF shows empty; any other value is padded to 11 digits, so 1234567890 shows
            // as 01234567890.
            _tela.CPF = fisica != null && fisica.CPF != 0 ? fisica.CPF.ToString("00000000000") : string.Empty;
            // Sex is written only for a physical person; for a legal person the screen keeps the
            // sex it already had.
            if (fisica != null)
                _tela.Sexo = fisica.Sexo;
            _tela.NomeFantasia = juridica != null ? juridica.NomeFantasia : string.Empty;
            // The CNPJ follows the same rule with 14 digits.
            _tela.CNPJ = juridica != null && juridica.CNPJ != 0 ? juridica.CNPJ.ToString("00000000000000") : string.Empty;
            _tela.DefinaTelefones(pessoa.Telefones);
            _tela.DefinaEnderecos(pessoa.Enderecos);
            // Runs after TipoPessoa is set, so the enabled controls match the person just shown.
            _tela.HabilitaControlesTipoPessoa();
        }
    }
}
