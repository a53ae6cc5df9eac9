// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress is not served by any registry): the grid
// the screens place on a form, built on the standard DataGridView. Its MainView gives the columns
// and raises the focused-row, selection and data-source events.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        private BaseView _mainView;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ViewCollection = new List<BaseView>();
        }

        public List<BaseView> ViewCollection { get; private set; }

        /// <summary>The grid's record navigator; like the real one, not shown unless a screen places it.</summary>
        public BindingNavigator EmbeddedNavigator { get; } = new BindingNavigator();

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value != null)
                    value.GridControl = this;
            }
        }
    }
}
