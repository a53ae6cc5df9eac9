/*
 * A button shows the selected node's text and toggles a drop-down that holds a TreeView. Each
 * opening rebuilds the TreeView from Nodes, tagging every copy with the node it came from. A click
 * or Enter on a copy sets SelectedNode from that tag, which updates the button and raises
 * SelectedNodeChanged, and then the drop-down closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRIREVAN.Utilidades.Componentes
{
    /// <summary>
    /// A drop-down box whose list is a tree: the box shows the selected node's text, and the
    /// drop-down shows the nodes in a TreeView; choosing a node selects it and closes the list.
    /// </summary>
    public class ComboTreeBox : UserControl
    {
        private readonly Button caixa = new Button();
        private readonly TreeView arvore = new TreeView();
        private readonly ToolStripDropDown lista = new ToolStripDropDown();
        /// <summary>
        /// The chosen node itself, not its TreeView copy.
        /// </summary>
        private ComboTreeNode selecionado;

        public ComboTreeBox()
        {
            Nodes = new ComboTreeNodeCollection(null);
            caixa.Dock = DockStyle.Fill;
            caixa.TextAlign = ContentAlignment.MiddleLeft;
            caixa.Click += (s, e) => DroppedDown = !DroppedDown;
            Controls.Add(caixa);

            arvore.Size = new Size(300, 200);
            arvore.NodeMouseClick += (s, e) => Escolha(e.Node);
            arvore.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && arvore.SelectedNode != null) Escolha(arvore.SelectedNode); };
            // The host carries the tree at its fixed 300 by 200 size, with no margin or padding.
            lista.Items.Add(new ToolStripControlHost(arvore) { AutoSize = false, Size = arvore.Size, Margin = Padding.Empty, Padding = Padding.Empty });
        }

        public event EventHandler SelectedNodeChanged;

        /// <summary>The root nodes.</summary>
        public ComboTreeNodeCollection Nodes { get; private set; }

        /// <summary>The node the box starts from (kept for the designer's code).</summary>
        public ComboTreeNode TopNode { get; set; }

        public ComboTreeNode SelectedNode
        {
            get { return selecionado; }
            set
            {
                selecionado = value;
                caixa.Text = value == null ? string.Empty : value.Text;
                // Raised on every set, even when the same node is set again.
                SelectedNodeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool DroppedDown
        {
            get { return lista.Visible; }
            set
            {
                // Setting the current state does nothing, so the tree is rebuilt only on a real
                // opening.
                if (value == lista.Visible)
                    return;
                if (!value)
                {
                    lista.Close();
                    return;
                }
                // Rebuilt on each opening so changes to Nodes show; nodes opened or closed in the
                // TreeView are not written back to Expanded.
                arvore.Nodes.Clear();
                foreach (var no in Nodes)
                    arvore.Nodes.Add(Copie(no));
                lista.Show(this, new Point(0, Height));
            }
        }

        private TreeNode Copie(ComboTreeNode no)
        {
            var copia = new TreeNode(no.Text) { Tag = no };
            foreach (var filho in no.Nodes)
                copia.Nodes.Add(Copie(filho));
            if (no.Expanded)
                copia.Expand();
            // Compared by reference, so the copy of the chosen node is preselected.
            if (no == selecionado)
                arvore.SelectedNode = copia;
            return copia;
        }

        private void Escolha(TreeNode no)
        {
            SelectedNode = (ComboTreeNode)no.Tag;
            DroppedDown = false;
        }
    }
}
