// Stand-in for DevExpress.Data's selection event (DevExpress is not served by any registry): raised
// by a GridView when the rows selected in its grid change.
using System;

namespace DevExpress.Data
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : EventArgs
    {
    }
}
