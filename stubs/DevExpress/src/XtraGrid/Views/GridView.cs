// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served by any registry):
// the table view of a GridControl. Its columns become the DataGridView's columns (bound by
// FieldName, in VisibleIndex order) and the grid's row selection is raised as SelectionChanged.
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// This stub holds only Editable, which here turns the whole grid read-only; DevExpress's
    /// GridOptionsBehavior has many more options.
    /// </summary>
    public class OpcoesComportamentoGrade
    {
        public bool Editable { get; set; } = true;
    }

    public class GridView : BaseView
    {
        public GridView()
        {
            Columns = new List<GridColumn>();
            OptionsBehavior = new OpcoesComportamentoGrade();
        }

        public List<GridColumn> Columns { get; private set; }

        public OpcoesComportamentoGrade OptionsBehavior { get; private set; }

        public string GroupPanelText { get; set; }

        public event SelectionChangedEventHandler SelectionChanged;

        protected override void LigueGrade(GridControl grade)
        {
            grade.SelectionChanged += GradeSelecaoMudou;
        }

        protected override void DesligueGrade(GridControl grade)
        {
            grade.SelectionChanged -= GradeSelecaoMudou;
        }

        protected override void ApliqueNaGrade(GridControl grade)
        {
            grade.ReadOnly = !OptionsBehavior.Editable;
            grade.Columns.Clear();
            foreach (GridColumn coluna in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                grade.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = coluna.Name ?? coluna.FieldName,
                    DataPropertyName = coluna.FieldName,
                    HeaderText = coluna.Caption,
                    Width = coluna.Width
                });
        }

        private void GradeSelecaoMudou(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, new SelectionChangedEventArgs());
        }
    }
}
