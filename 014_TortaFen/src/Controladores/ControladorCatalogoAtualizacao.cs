/*
 * Manages a catalog of update files that an ICatalogoAtualizacao screen shows in a bound list. The
 * constructor binds an empty list, and ApresentaCatalogoNaGrid replaces it with the stored
 * catalog. Salvar copies the screen fields into a new entry through EnviaParaModelo, then inserts
 * or replaces that entry. GerarArquivoXML hands the bound list back to CatalogoArquivosAtualizacao
 * for writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TortaFen.Interfaces;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Enumeradores.Apresentacao;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Persistencia.Interfaces;

namespace TortaFen.Controladores
{
    public class ControladorCatalogoAtualizacao:IControladorCatalogoAtualizacao
    {
        private ICatalogoAtualizacao _tela;
        private IArquivoDeAtualizacao _infoAtual;
        private IArquivoDeAtualizacao _infoAnterior;

        public ICatalogoAtualizacao Catalogo { get; set; }
        public EnumeradorStatusTela StatusAtual { get; set; }

        public IArquivoDeAtualizacao InfoAtual
        {
            get { return _infoAtual; }
            set { _infoAtual = value; }
        }

        /// <summary>
        /// The direct cast throws InvalidCastException unless the screen implements
        /// ICatalogoAtualizacao. The empty list lets Salvar add entries before any catalog is
        /// loaded.
        /// </summary>
        public ControladorCatalogoAtualizacao(ITela tela)
        {
            _tela = (ICatalogoAtualizacao) tela;
            _tela.ArquivosCatalogados.DataSource = new List<IArquivoDeAtualizacao>();
        }

        public void Novo(params System.ComponentModel.Container[] containers)
        {
            if(_infoAnterior != null)
                _infoAnterior = InfoAtual.Clone() as IArquivoDeAtualizacao;
            // Novo resets the input fields through LimparModelo and leaves the bound list as it
            // is.
            LimparModelo();
        }

        public void Alterar()
        {

        }

        public void Excluir()
        {
            // Removes whichever entry is current in the bound list; InfoAtual is not cleared.
            _tela.ArquivosCatalogados.RemoveCurrent();
        }

        public void Cancelar()
        {
            
        }

        public void Pesquisar()
        {
            
        }

        public void Salvar()
        {
            // EnviaParaModelo always builds a new entry, so in edit mode the object at the current
            // position is swapped out rather than changed in place.
            EnviaParaModelo();
            // The screen's StatusAtual picks the branch, not this controller's own StatusAtual
            // property; any status other than Edicao appends.
            if (_tela.StatusAtual == EnumeradorStatusTela.Edicao)
                _tela.ArquivosCatalogados[_tela.ArquivosCatalogados.Position] = InfoAtual;
            else
                _tela.ArquivosCatalogados.Add(InfoAtual);
            // Moves the current position onto the saved entry so the selection follows it.
            _tela.ArquivosCatalogados.Position = _tela.ArquivosCatalogados.IndexOf(InfoAtual);
        }

        public void AltararCondicaoEdicao(bool valor)
        {
            
        }

        public void ApresentaCatalogoNaGrid()
        {
            IList<IArquivoDeAtualizacao> catalogo = new  List<IArquivoDeAtualizacao>();
            // Copies the stored catalog into a new List, so the screen is bound to a list that Add
            // and RemoveCurrent can change.
            foreach (IArquivoDeAtualizacao arquivo in CatalogoArquivosAtualizacao.ObtenhaCatalogoAtualizacao())
                catalogo.Add(arquivo);
            _tela.ArquivosCatalogados.DataSource = catalogo;
        }

        public void ApresentaCatalogoNoView()
        {
            // A null InfoAtual leaves the screen fields unchanged.
            if (InfoAtual != null)
            {
                _tela.Nome = InfoAtual.Nome;
                _tela.EnderecoLocal = InfoAtual.EnderecoLocal;
                _tela.EnderecoServidor = InfoAtual.EnderecoServidor;
                _tela.Gac = InfoAtual.Gac;
                _tela.RegAsm = InfoAtual.RegAsm;
                _tela.RegSvr32 = InfoAtual.RegSvr32;
            }
        }

        public IArquivoDeAtualizacao EnviaParaModelo()
        {
            InfoAtual = new ArquivoDeAtualizacao();
            InfoAtual.Nome = _tela.Nome;
            InfoAtual.EnderecoLocal = _tela.EnderecoLocal;
            InfoAtual.EnderecoServidor = _tela.EnderecoServidor;
            InfoAtual.Gac = _tela.Gac;
            InfoAtual.RegAsm = _tela.RegAsm;
            InfoAtual.RegSvr32 = _tela.RegSvr32;
            return InfoAtual;
        }

        public void LimparModelo()
        {
            _tela.EnderecoLocal = string.Empty;
            _tela.EnderecoServidor = string.Empty;
            _tela.Nome = string.Empty;
            _tela.RegAsm = false;
            _tela.Gac = false;
            _tela.RegSvr32 = false;
        }

        public void GerarArquivoXML()
        {
            // The as cast gives null if the bound source is not an IList of IArquivoDeAtualizacao;
            // the constructor and ApresentaCatalogoNaGrid both bind such lists.
            CatalogoArquivosAtualizacao.
                SalvarCatalogoArquivosAtualizacao(_tela.ArquivosCatalogados.DataSource as IList<IArquivoDeAtualizacao>);

        }
    }
}
