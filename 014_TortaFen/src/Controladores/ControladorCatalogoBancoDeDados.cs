/*
 * Backs the database-catalog editing screen. It copies field values between the screen and an
 * IBancoDados model, keeps the grid's BindingSource in step, and writes the whole bound list back
 * through CatalogoBancoDados. ToModel encrypts user, password, port, database name and server, and
 * ToView decrypts those same five, so the two must stay paired. Novo or Editar store a clone in
 * _infoAnterior, which Cancelar restores. Salvar rebuilds the model from the screen, inserts or
 * replaces it in the binding list, then persists the list.
 */
using System;
using TortaFen.Interfaces;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Persistencia.Interfaces;
using System.Collections.Generic;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Utilitarios;

namespace TortaFen.Controladores
{
    public class ControladorCatalogoBancoDeDados : IControladorCatalogoBancoDeDados
    {
        /// <summary>
        /// Cast once in the constructor. A screen that does not implement ICatalogoBancoDeDados
        /// makes the constructor throw InvalidCastException.
        /// </summary>
        private ICatalogoBancoDeDados _tela;
        private IBancoDados _bancoDados;
        /// <summary>
        /// Snapshot taken by Novo or Editar and put back by Cancelar. It is null until one of them
        /// runs, or after Novo runs with no current model.
        /// </summary>
        private IBancoDados _infoAnterior;

        public ControladorCatalogoBancoDeDados(ITela tela)
		{
			_tela = (ICatalogoBancoDeDados)tela;
			// Binds an empty list at once, so the BindingSource has a list before
			// ApresentarCatalogoNaGrid loads the catalog.
			_tela.BancosCatalogados.DataSource = new List<IBancoDados>();
		}

        #region IControladorCatalogoBancoDeDados Members

        public IBancoDados BancoDados
        {
            get
            {
                return _bancoDados;
            }
            set
            {
                _bancoDados = value;
            }
        }

        public void ApresentarCatalogoNaGrid()
        {
            // Copies the catalog entries into a new list, so the grid binds to its own list
            // object.
            IList<IBancoDados> lista = new List<IBancoDados>();
            foreach(IBancoDados banco in CatalogoBancoDados.ObtenhaCatalogoBancoDados())
                lista.Add(banco);

            _tela.BancosCatalogados.DataSource = lista;
        }

        #endregion

        #region IOperacoesTela Members

        public void Pesquisar()
        {
        }

        public void Salvar()
        {
            // Rebuilds _bancoDados from the screen, replacing the object it held before.
            ToModel();
            // When the binding list already holds the model, the entry at the current Position is
            // overwritten, which relies on the current row being that entry; otherwise the model
            // is appended.
            if (_tela.BancosCatalogados.Contains(_bancoDados))
                _tela.BancosCatalogados[_tela.BancosCatalogados.Position] = _bancoDados;
            else
                _tela.BancosCatalogados.Add(_bancoDados);

            // Moves the current row to the saved entry.
            _tela.BancosCatalogados.Position = _tela.BancosCatalogados.IndexOf(_bancoDados);

            // Persists the whole bound list, so earlier Excluir removals are written here too.
            GerarArquivo();
        }

        public void AlterarCondicaoEdicao(bool valor)
        {
            
        }

        public void Excluir()
        {
            // Removes only the current row from the binding list; storage changes when the list is
            // next saved.
            _tela.BancosCatalogados.RemoveCurrent();
        }

        public void Cancelar()
        {
            // Restores the snapshot from Novo or Editar. If it is null, ToView leaves the screen
            // fields unchanged.
            _bancoDados = _infoAnterior;
            ToView();
        }

        public void Novo()
        {
            // Clones the current model before clearing the screen so Cancelar can bring it back.
            // Banco and Provedor are not cleared and keep their last values.
            _infoAnterior = _bancoDados != null ? (_bancoDados as ICloneable).Clone() as IBancoDados : null;
            _tela.Identificador = string.Empty;
            _tela.Nome = string.Empty;
            _tela.Descricao = string.Empty;
            _tela.Porta = string.Empty;
            _tela.Senha = string.Empty;
            _tela.Usuario = string.Empty;
            _tela.Servidor = string.Empty;
            _tela.MetaData = string.Empty;
        }

        public void Editar()
        {
            _infoAnterior = (_bancoDados as ICloneable).Clone() as IBancoDados;
        }

        public void Alterar()
        {
            Salvar();
        }

        public bool ValidarInformacoesCatalogoBancoDeDados()
        {
            // Returns true as soon as any catalog entry's Identificador equals the screen's. An
            // empty catalog gives false.
            IList<IBancoDados> listabancoDados = CatalogoBancoDados.ObtenhaCatalogoBancoDados();
            bool encontrou = false;
            foreach(IBancoDados bancoDados in listabancoDados)
            {
                if (bancoDados.Identificador.Equals(_tela.Identificador))
                {
                    encontrou = true;
                    return encontrou;
                }
            }
            return encontrou;
        }
        #endregion

        #region IControladorCatalogoBancoDeDados Members

        public IBancoDados ToModel()
        {

            // Assigns a fresh BancoDados through the property, so each call yields a new object.
            BancoDados = new BancoDados();
            _bancoDados.Identificador = _tela.Identificador;
            _bancoDados.Descricao = _tela.Descricao;
            _bancoDados.Banco = _tela.Banco;
            _bancoDados.Provider = _tela.Provedor;            
            // These five fields go through encryptText, while Identificador, Descricao, Banco,
            // Provider and Metadata stay plain, matching what ToView decrypts.
            _bancoDados.Senha = UtilitarioCriptografia.encryptText(_tela.Senha);
            _bancoDados.Porta = UtilitarioCriptografia.encryptText(_tela.Porta);
            _bancoDados.NomeBaseDados = UtilitarioCriptografia.encryptText(_tela.Nome);
            _bancoDados.Metadata = _tela.MetaData;
            _bancoDados.Servidor = UtilitarioCriptografia.encryptText(_tela.Servidor);
            _bancoDados.Usuario = UtilitarioCriptografia.encryptText(_tela.Usuario);
            return _bancoDados;
        }

        public void GerarArquivo()
        {
            // Refreshes _bancoDados from the screen first. The DataSource is a List<IBancoDados>
            // whenever this class set it, so the as-cast yields that list.
            ToModel();
            CatalogoBancoDados.SalvarCatalogoBancoDados( _tela.BancosCatalogados.DataSource as IList<IBancoDados> );
        }

        public void ToView()
        {
            // With no model nothing is copied, and the screen keeps its values.
            if(_bancoDados!=null)
            {           
                _tela.Identificador = _bancoDados.Identificador;
                _tela.Descricao = _bancoDados.Descricao;
                _tela.Banco = _bancoDados.Banco;
                _tela.Provedor = _bancoDados.Provider;
                _tela.Senha = UtilitarioCriptografia.decryptText(_bancoDados.Senha);
                _tela.Porta = UtilitarioCriptografia.decryptText(_bancoDados.Porta);
                _tela.Nome = UtilitarioCriptografia.decryptText(_bancoDados.NomeBaseDados);
                _tela.MetaData = _bancoDados.Metadata;
                _tela.Servidor = UtilitarioCriptografia.decryptText(_bancoDados.Servidor);
                _tela.Usuario = UtilitarioCriptografia.decryptText(_bancoDados.Usuario);
            }
        }
        #endregion

        #region IControladorAbstratoApresentacao Members

        public void AtribuaValorMaximo(int valor)
        {
        }

        public void AtualizeContagemAtual(int valor)
        {
        }

        public void AtualzeMensagem(string mensagem)
        {
        }
        #endregion

        public virtual void Imprimir()
        {

        }
    }
}
