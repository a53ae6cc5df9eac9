/*
 * Connects the address screen to a person's address list. It supplies what
 * ControladorCadastroLista<IEndereco> declares: the grid, the new address, the copy from screen to
 * object and back, and the checks. It also adds a search that fills the screen. The shared state
 * is the screen (_tela) and a facade made at field initialisation. Cities come from the facade
 * once, in the constructor, and bairros are looked up through it each time an address is filled.
 * An address here has no city of its own: Preencha stores the city on the bairro, and Exiba reads
 * it back from there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.Controle.Interfaces.Controladores;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace DradaRix.Controle.Controladores
{
    /// <summary>
    /// Controlador da lista de endereços de uma pessoa: a cidade vem da lista de cidades e o bairro
    /// digitado é o já cadastrado nessa cidade com o mesmo nome, ou um novo.
    /// </summary>
    public class ControladorCadastroEndereco : ControladorCadastroLista<IEndereco>, IControladorCadastroEndereco
    {
        private readonly ICadastroEndereco _tela;
        /// <summary>
        /// The facade is created before the constructor body runs, so the constructor can already
        /// load the cities through it.
        /// </summary>
        private readonly IFachadaEndereco _fachada = CriadorFachadaEndereco.CrieFachadaEndereco();

        public ControladorCadastroEndereco(ICadastroEndereco tela)
        {
            _tela = tela;
            // Cities are loaded only once, so a city registered after the screen opens is not in
            // the list.
            _tela.Cidades = _fachada.ObtenhaCidades();
        }

        /// <summary>Abre a pesquisa de endereços e traz para os campos o endereço escolhido.</summary>
        public void BusqueEndereco(IPesquisaEndereco pesquisa)
        {
            pesquisa.Apresentar();
            var endereco = pesquisa.ObtemResultado();
            // A null result leaves the fields as they were.
            if (endereco != null)
                Exiba(endereco);
        }

        protected override BindingSource Grade
        {
            get { return _tela.ObtenhaGrade(); }
        }

        protected override IEndereco Crie()
        {
            return CriadorConceitosPessoa.CrieEndereco();
        }

        protected override void Preencha(IEndereco endereco)
        {
            int numero;
            endereco.Logradouro = _tela.Logradouro;
            // Text that is not a whole number gives null: "S/N" and an empty field give no number,
            // while " 12 " gives 12.
            endereco.Numero = int.TryParse(_tela.Numero, out numero) ? numero : (int?)null;
            endereco.Complemento = _tela.Complemento;
            endereco.CEP = _tela.CEP;
            endereco.TipoEndereco = _tela.TipoEndereco;
            // The typed name is matched case-insensitively among the chosen city's bairros, so
            // "centro" finds "Centro"; the first match wins.
            endereco.Bairro = _fachada.ObtenhaBairros(_tela.Cidade).FirstOrDefault(b => string.Equals(b.Descricao, _tela.Bairro, StringComparison.OrdinalIgnoreCase));
            if (endereco.Bairro == null)
            {
                // When nothing matches, a new bairro with the typed name and the chosen city is
                // attached, even if the typed name is empty.
                endereco.Bairro = CriadorConceitosPessoa.CrieBairro();
                endereco.Bairro.Descricao = _tela.Bairro;
                endereco.Bairro.Cidade = _tela.Cidade;
            }
        }

        protected override void Exiba(IEndereco endereco)
        {
            _tela.Codigo = endereco.Codigo;
            _tela.Logradouro = endereco.Logradouro;
            // An address without a number shows an empty field, which Preencha turns back into
            // null.
            _tela.Numero = endereco.Numero.HasValue ? endereco.Numero.Value.ToString() : string.Empty;
            _tela.Complemento = endereco.Complemento;
            _tela.CEP = endereco.CEP;
            _tela.TipoEndereco = endereco.TipoEndereco;
            _tela.Bairro = endereco.Bairro != null ? endereco.Bairro.Descricao : string.Empty;
            // Without a bairro the city is cleared too, because the city is reachable only through
            // the bairro.
            _tela.Cidade = endereco.Bairro != null ? endereco.Bairro.Cidade : null;
        }

        protected override IList<string> ObtenhaInconsistencias()
        {
            // Every problem is collected instead of stopping at the first; bairro, number and CEP
            // are not checked.
            var inconsistencias = new List<string>();
            if (string.IsNullOrWhiteSpace(_tela.Logradouro))
                inconsistencias.Add("Informe o logradouro.");
            if (_tela.Cidade == null)
                inconsistencias.Add("Informe a cidade.");
            if (_tela.TipoEndereco == null)
                inconsistencias.Add("Informe o tipo do endereço.");
            return inconsistencias;
        }

        protected override void ExibaInconsistencias(IList<string> inconsistencias)
        {
            _tela.ExibaInconsistencias(inconsistencias);
        }
    }
}
