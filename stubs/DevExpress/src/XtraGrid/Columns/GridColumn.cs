// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served by any registry):
// one column of a GridView; the view turns it into a DataGridView column bound to FieldName.
using System.ComponentModel;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
    }
}
