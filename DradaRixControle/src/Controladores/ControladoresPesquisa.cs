/*
 * Three small controllers fill search screens from facades: one for addresses, one for persons and
 * one for municipality codes. Each keeps the screen it was built with and passes facade results to
 * that screen's grid or list without changing them.
 */
using System.Collections.Generic;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.Controle.Interfaces.Controladores;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace DradaRix.Controle.Controladores
{
    /// <summary>
    /// Controlador da pesquisa de endereços: as listas de países, estados, cidades e bairros, e os
    /// endereços cujo logradouro começa pelo valor do filtro, no bairro escolhido.
    /// </summary>
    public class ControladorPesquisaEndereco : IControladorPesquisaEndereco
    {
        private readonly IPesquisaEndereco _tela;
        /// <summary>
        /// Created once per controller; each location list method passes its argument straight to
        /// it and returns the facade's list.
        /// </summary>
        private readonly IFachadaEndereco _fachada = CriadorFachadaEndereco.CrieFachadaEndereco();

        public ControladorPesquisaEndereco(IPesquisaEndereco tela)
        {
            _tela = tela;
        }

        public IList<IPais> ObtenhaPaises()
        {
            return _fachada.ObtenhaPaises();
        }

        public IList<IEstado> ObtenhaEstados(IPais pais)
        {
            return _fachada.ObtenhaEstados(pais);
        }

        public IList<ICidade> ObtenhaCidades(IEstado estado)
        {
            return _fachada.ObtenhaCidades(estado);
        }

        public IList<IBairro> ObtenhaBairros(ICidade cidade)
        {
            return _fachada.ObtenhaBairros(cidade);
        }

        public void PesquisaEndereco()
        {
            var bairro = _tela.ObtenhaBairro();
            // Without a chosen bairro the search uses the filter alone; with one it also narrows
            // the results to that bairro.
            _tela.ObtenhaGrade().DataSource = bairro == null
                ? _fachada.ObtenhaEnderecos(_tela.ValorFiltro())
                : _fachada.ObtenhaEnderecos(_tela.ValorFiltro(), bairro);
            // Focus moves to the grid only after its data source has been replaced.
            _tela.SetFocusGrade();
        }
    }

    /// <summary>Controlador da pesquisa de pessoas por código, nome ou CPF; sem valor, lista todas.</summary>
    public class ControladorPesquisaPessoa : IControladorPesquisaPessoa
    {
        private readonly IPesquisaPessoa _tela;

        public ControladorPesquisaPessoa(IPesquisaPessoa tela)
        {
            _tela = tela;
        }

        public void PesquisaPessoa()
        {
            // A new facade is created for each search.
            var fachada = CriadorFachadaPessoa.CrieFachadaPessoa();
            // A blank or whitespace filter lists every person and ignores the filter type.
            _tela.ObtenhaGrade().DataSource = string.IsNullOrWhiteSpace(_tela.ValorFiltro())
                ? fachada.ObtenhaPessoas()
                : fachada.ObtenhaPessoas(_tela.ValorFiltro(), _tela.TipoFiltro());
        }
    }

    /// <summary>Controlador da tela dos códigos de municípios da Setec.</summary>
    public class ControladorCodigosMunicipiosSetec : IControladorCodigosMunicipiosSetec
    {
        private readonly ITelaCodigosMunicipiosSetec _tela;

        public ControladorCodigosMunicipiosSetec(ITelaCodigosMunicipiosSetec tela)
        {
            _tela = tela;
        }

        public void ListeMunicipios()
        {
            // Replaces the screen's list with the facade's list on each call.
            _tela.Municipios = CriadorFachadaCidade.CrieFachadaCidade().ObtenhaListaMunicipiosSetec();
        }
    }
}
