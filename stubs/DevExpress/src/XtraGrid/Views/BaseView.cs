// Stand-in for DevExpress.XtraGrid.Views.Base (DevExpress is not served by any registry): the view
// of a GridControl. It relays the DataGridView's current-row and data-source changes as the
// FocusedRowChanged and DataSourceChanged events.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>
    /// This stub's event args carry no row handles, unlike DevExpress, whose
    /// FocusedRowChangedEventArgs gives the previous and the newly focused row handle.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;
        private int _linhaFocada = -1;
        private bool _iniciando;

        public string Name { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler DataSourceChanged;

        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                if (_gridControl == value)
                    return;
                if (_gridControl != null)
                {
                    _gridControl.CurrentCellChanged -= GradeCelulaAtualMudou;
                    _gridControl.DataSourceChanged -= GradeFonteMudou;
                    DesligueGrade(_gridControl);
                }
                _gridControl = value;
                if (value == null)
                    return;
                value.CurrentCellChanged += GradeCelulaAtualMudou;
                value.DataSourceChanged += GradeFonteMudou;
                LigueGrade(value);
                if (!_iniciando)
                    ApliqueNaGrade(value);
            }
        }

        protected abstract void LigueGrade(GridControl grade);
        protected abstract void DesligueGrade(GridControl grade);
        protected abstract void ApliqueNaGrade(GridControl grade);

        private void GradeCelulaAtualMudou(object sender, EventArgs e)
        {
            int linha = _gridControl.CurrentCell == null ? -1 : _gridControl.CurrentCell.RowIndex;
            if (linha == _linhaFocada)
                return;
            _linhaFocada = linha;
            if (FocusedRowChanged != null)
                FocusedRowChanged(this, new FocusedRowChangedEventArgs());
        }

        private void GradeFonteMudou(object sender, EventArgs e)
        {
            if (DataSourceChanged != null)
                DataSourceChanged(this, e);
        }

        public void BeginInit()
        {
            _iniciando = true;
        }

        public void EndInit()
        {
            _iniciando = false;
            if (_gridControl != null)
                ApliqueNaGrade(_gridControl);
        }
    }
}
