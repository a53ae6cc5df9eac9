using System.Collections.ObjectModel;

namespace BRIREVAN.Utilidades.Componentes
{
    /// <summary>
    /// A node of a <see cref="ComboTreeBox"/>: its text, whether it is open, and its child nodes.
    /// </summary>
    public class ComboTreeNode
    {
        public ComboTreeNode() : this(string.Empty) { }

        public ComboTreeNode(string text)
        {
            Text = text;
            Nodes = new ComboTreeNodeCollection(this);
        }

        public string Text { get; set; }
        public bool Expanded { get; set; }
        public ComboTreeNode Parent { get; internal set; }
        public ComboTreeNodeCollection Nodes { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>The child nodes of a node (or the roots of a box); adding a node sets its parent.</summary>
    public class ComboTreeNodeCollection : Collection<ComboTreeNode>
    {
        private readonly ComboTreeNode dono;

        public ComboTreeNodeCollection(ComboTreeNode dono)
        {
            this.dono = dono;
        }

        protected override void InsertItem(int index, ComboTreeNode item)
        {
            item.Parent = dono;
            base.InsertItem(index, item);
        }
    }
}
