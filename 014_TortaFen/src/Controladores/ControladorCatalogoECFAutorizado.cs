/*
 * Drives the authorized-ECF catalog screen. ToModel reads every screen field into a new ECF,
 * encrypting each value with UtilitarioDeCriptografia.Cifrar, and ToView decrypts them back with
 * Decifrar. Salvar inserts or replaces that model in the ECFsAutorizados binding list and selects
 * it. Only GerarArquivo hands the bound list to CatalogoECF for storage, and Salvar does not call
 * it. Editar keeps a clone that Cancelar restores.
 */
using System;
using System.Collections.Generic;
using TortaFen.Interfaces;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.DominioProblema.Interfaces;
using SabreFramework.DominioProblema.Impressoras;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;

namespace TortaFen.Controladores
{
    public class ControladorCatalogoECFAutorizado: IControladorCatalogoECFAutorizado
    {
        /// <summary>
        /// Cast once in the constructor. A screen that does not implement ICatalogoECFAutorizado
        /// makes the constructor throw InvalidCastException.
        /// </summary>
        private ICatalogoECFAutorizado _tela;
        /// <summary>
        /// Clone taken by Editar and restored by Cancelar; Novo never sets it.
        /// </summary>
        private IECF _infoAnterior;
        private IECF _ecf;
        public ControladorCatalogoECFAutorizado(ITela tela)
		{
			_tela = (ICatalogoECFAutorizado)tela;
			_tela.ECFsAutorizados.DataSource = new List<IECF>();
		}

        #region IControladorCatalogoECFAutorizado Members

        public IECF ECF
        {
            get
            {
                return _ecf;
            }
            set
            {
                _ecf = value;
            }
        }

        public void ApresentarCatalogoNaGrid()
        {
            // Copies the stored entries into a new list that becomes the grid's DataSource.
            IList<IECF> lista = new List<IECF>();
            foreach(IECF eCF in CatalogoECF.ObtenhaCatalogoECF())
                lista.Add(eCF);

            _tela.ECFsAutorizados.DataSource = lista;
        }

        public IECF ToModel()
        {
            // Each call builds a new ECF, replacing the one held in _ecf.
            _ecf = new ECF();
            // Codigo, MarcaCC, ModeloCC and VersaoCC go through int.Parse first. Empty or
            // non-numeric text throws FormatException, and leading zeros are dropped: "007"
            // becomes "7", which is what ToView shows after the round trip.
            _ecf.Codigo = UtilitarioDeCriptografia.Cifrar(int.Parse(_tela.Codigo).ToString());
            _ecf.Serie = UtilitarioDeCriptografia.Cifrar(_tela.Serie);
            _ecf.MFAdicional = UtilitarioDeCriptografia.Cifrar(_tela.MFAdicional);
            _ecf.Tipo = UtilitarioDeCriptografia.Cifrar(_tela.Tipo);
            _ecf.Marca = UtilitarioDeCriptografia.Cifrar(_tela.Marca);
            _ecf.Modelo = UtilitarioDeCriptografia.Cifrar(_tela.Modelo);
            _ecf.VersaoSB = UtilitarioDeCriptografia.Cifrar(_tela.VersaoSB);
            _ecf.DataSB = UtilitarioDeCriptografia.Cifrar(_tela.DataSB);
            _ecf.HoraSB = UtilitarioDeCriptografia.Cifrar(_tela.HoraSB);
            _ecf.TotalizadorGeral = UtilitarioDeCriptografia.Cifrar(_tela.TotalizadorGeral);
            _ecf.MarcaCC = UtilitarioDeCriptografia.Cifrar(int.Parse(_tela.MarcaCC).ToString());
            _ecf.ModeloCC = UtilitarioDeCriptografia.Cifrar(int.Parse(_tela.ModeloCC).ToString());
            _ecf.VersaoCC = UtilitarioDeCriptografia.Cifrar(int.Parse(_tela.VersaoCC).ToString());

            return _ecf;
        }

        public void ToView()
        {
            // Without a model the screen keeps its current values.
            if(_ecf!=null)
            {           
                _tela.Codigo = UtilitarioDeCriptografia.Decifrar(_ecf.Codigo);
                _tela.Serie= UtilitarioDeCriptografia.Decifrar(_ecf.Serie);
                _tela.MFAdicional = UtilitarioDeCriptografia.Decifrar(_ecf.MFAdicional);
                _tela.Tipo = UtilitarioDeCriptografia.Decifrar(_ecf.Tipo);
                _tela.Marca = UtilitarioDeCriptografia.Decifrar(_ecf.Marca);
                _tela.Modelo = UtilitarioDeCriptografia.Decifrar(_ecf.Modelo);
                _tela.VersaoSB = UtilitarioDeCriptografia.Decifrar(_ecf.VersaoSB);
                _tela.DataSB = UtilitarioDeCriptografia.Decifrar(_ecf.DataSB);
                _tela.HoraSB = UtilitarioDeCriptografia.Decifrar(_ecf.HoraSB);
                _tela.TotalizadorGeral = UtilitarioDeCriptografia.Decifrar(_ecf.TotalizadorGeral);
                _tela.MarcaCC = UtilitarioDeCriptografia.Decifrar(_ecf.MarcaCC);
                _tela.ModeloCC = UtilitarioDeCriptografia.Decifrar(_ecf.ModeloCC);
                _tela.VersaoCC = UtilitarioDeCriptografia.Decifrar(_ecf.VersaoCC);
            }
        }

        public void GerarArquivo()
        {
            // Saves the bound DataSource, a List<IECF> whenever this class set it. Unlike the
            // database-catalog controller, this does not read the screen back into the model
            // first.
            CatalogoECF.SalvarCatalogoECF(_tela.ECFsAutorizados.DataSource as IList<IECF>);
        }

        #endregion

        #region IOperacoesTela Members

        /// <summary>
        /// Clears every field without taking a snapshot. A later Cancelar therefore restores the
        /// last Editar clone, or changes nothing if there is none.
        /// </summary>
        public void Novo()
        {
            _tela.Codigo = string.Empty;
            _tela.Serie = string.Empty;
            _tela.MFAdicional = string.Empty;
            _tela.Tipo = string.Empty;
            _tela.Marca = string.Empty;
            _tela.Modelo = string.Empty;
            _tela.VersaoSB = string.Empty;
            _tela.DataSB = string.Empty;
            _tela.HoraSB = string.Empty;
            _tela.TotalizadorGeral = string.Empty;
            _tela.MarcaCC = string.Empty;
            _tela.ModeloCC = string.Empty;
            _tela.VersaoCC = string.Empty;
        }

        public void Editar()
        {
            // Keeps a clone of the current ECF for Cancelar.
            _infoAnterior = (_ecf as ICloneable).Clone() as IECF;
        }

        public void Alterar()
        {
            Salvar();
        }

        public void Excluir()
        {
            // Removes only the current row; storage changes when GerarArquivo writes the list.
            _tela.ECFsAutorizados.RemoveCurrent();
        }

        public void Cancelar()
        {
            _ecf = _infoAnterior;
            ToView();
        }

        public void Salvar()
        {
            ToModel();
            // Replaces the entry at the current Position when the list already holds the model,
            // relying on that row being the model; otherwise appends it.
            if(_tela.ECFsAutorizados.Contains(_ecf))
                _tela.ECFsAutorizados[_tela.ECFsAutorizados.Position] = _ecf;
            else
                _tela.ECFsAutorizados.Add(_ecf);

            // Selects the saved entry in the grid.
            _tela.ECFsAutorizados.Position = _tela.ECFsAutorizados.IndexOf(_ecf);
        }

        public void Pesquisar()
        {
        }

        public void AlterarCondicaoEdicao(bool valor)
        {
            
        }

        public virtual void Imprimir()
        {

        }
        #endregion
    }
}
