/*
 * Drives a panel that edits one ParametroAplicacao and its values. Setting ParametroAplicacao
 * shows the parameter's name, description and values. AdicinarValorParametro creates the parameter
 * through GerenteParametrizacao on first use and appends values, and ExcluirValorParametro removes
 * the selected value. Each change rebinds the values grid to a new list, so the grid receives a
 * fresh source.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SabreFramework.Apresentacao;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.DominioProblema.Interfaces;
using SabreFramework.DominioProblema.Sistema;
using SabreFramework.Enumeradores.DominioProblema;
using SabreFramework.Utilitarios.Parametrizacao;
using TortaFen.Interfaces;


using TortaFen.Criadores;


using SabreFramework.Utilitarios;



namespace TortaFen.Controladores
{
    public class ControladorPainelParametroAplicacao : IControladorPainelParametroAplicacao
    {
        /// <summary>
        /// Stays null until it is set from outside or until the first value is added, which creates
        /// it.
        /// </summary>
        private ParametroAplicacao _parametro;
        private IPainelParametroAplicacao _tela;

        
        public ControladorPainelParametroAplicacao(ITela tela)
        {
            _tela = tela as IPainelParametroAplicacao;
        }

        public ParametroAplicacao ParametroAplicacao
        {
            get { return _parametro; }
            // The display step runs on every assignment and reads the parameter's fields, so a
            // null value cannot be assigned.
            set { _parametro = value; ApresentarParametro(_parametro); }
        }

        private void ApresentarParametro(ParametroAplicacao parametro)
        {
            _tela.TxtDescricao.Text = parametro.Descricao;
            _tela.TxtNomeParamentro.Text = parametro.Nome;
            // Binds a copy of the values; ExcluirValorParametro removes from parameter.Valores itself.
            _tela.GradeValores.DataSource = new List<IValorParametroAplicacao>(parametro.Valores.Values);
        }

        public bool ExcluirValorParametro()
        {
            // Removes the value from the parameter's own value dictionary and rebinds a fresh list
            // so the grid refreshes.
            if (_tela.GradeValores.DataSource != null && _tela.GradeValores.SelectedRows.Count > 0)
            {
                IValorParametroAplicacao valor = _tela.GradeValores.SelectedRows[0].DataBoundItem as IValorParametroAplicacao;
                // The direct cast relies on the grid holding an IList of values, which both
                // binding places here supply.
                IList<IValorParametroAplicacao> listaDeValores = new List<IValorParametroAplicacao>((IList<IValorParametroAplicacao>)_tela.GradeValores.DataSource);
                // A selected item missing from the bound list changes nothing and returns false.
                if (!listaDeValores.Remove(valor)) return false;
                // Matches by reference and removes only the first entry holding that value.
                foreach (var par in _parametro.Valores)
                    if (par.Value == valor) { _parametro.Valores.Remove(par.Key); break; }
                _tela.GradeValores.DataSource = listaDeValores;
                return true;
            }
            return false;
        }

        public void IniciarValores()
        {
            _tela.CbxTipo.DataSource = EnumeradorTipoValorParametro.ObtenhaTodos();
        }

        public void AdicinarValorParametro()
        {
            object tipoSelecionado = _tela.CbxTipo.SelectedItem;
            // The first value creates the parameter from the name and description boxes. Those
            // boxes are then disabled, because later text in them would not reach the created
            // parameter.
            if (_parametro == null)
            {
                _parametro = GerenteParametrizacao.CrieParametro(_tela.TxtNomeParamentro.Valor, _tela.TxtDescricao.Valor);
                _tela.TxtNomeParamentro.Enabled = false;
                _tela.TxtDescricao.Enabled = false;
            }
            // With no type selected no value is added, though the parameter may already have been
            // created above.
            if (tipoSelecionado != null)
            {
                IValorParametroAplicacao valor = GerenteParametrizacao.AdicioneValorParametro(_parametro,
                    _tela.TxtIdentificador.Valor,
                    _tela.TxtValor.Valor,
                    tipoSelecionado as EnumeradorTipoValorParametro);
                IList<IValorParametroAplicacao> listaDeValores = _tela.GradeValores.DataSource as IList<IValorParametroAplicacao>;
                // Copies the bound list, or starts an empty one when the grid is unbound, then
                // appends the new value.
                if (listaDeValores == null) listaDeValores = new List<IValorParametroAplicacao>(); else
                    listaDeValores = new List<IValorParametroAplicacao>(listaDeValores);
                listaDeValores.Add(valor);
                _tela.GradeValores.DataSource = listaDeValores;
            }
        }
    }
}
