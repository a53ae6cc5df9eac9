/*
 * A borderless form holding a tree of codes that reports the user's choice through its own
 * AfterSelect event. Callers show it with Abrir and hide it with Fechar. Both methods set
 * _operando around Show or Hide so that any selection change the tree raises meanwhile is not
 * reported. The popup hides itself when it is left or deactivated, on Escape, on any key pressed
 * in the tree, and after a click. _reportado records that AfterSelect already reported a click's
 * choice, so the Click handler does not report it a second time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using BRIREVAN.Utilidades;
using Microsoft.VisualBasic;

namespace SabreComponentesInterop
{
[DesignerGenerated()]
public class Popup : Form
{
    private System.ComponentModel.IContainer components;
    [DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }
        }
        finally
        {
            // Runs in finally so the base form is disposed even if disposing components throws.
            base.Dispose(disposing);
        }
    }

    // Required by the Windows Form Designer


    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.trvCodigos = new System.Windows.Forms.TreeView();
        this.SuspendLayout();
        //
        //trvCodigos
        //
        this.trvCodigos.Dock = System.Windows.Forms.DockStyle.Fill;
        this.trvCodigos.Location = new System.Drawing.Point(0, 0);
        this.trvCodigos.Name = "trvCodigos";
        this.trvCodigos.Size = new System.Drawing.Size(352, 136);
        this.trvCodigos.TabIndex = 1;
        //
        //Popup
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(352, 136);
        this.Controls.Add(this.trvCodigos);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "Popup";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Popup";
        this.ResumeLayout(false);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [AccessedThroughProperty("trvCodigos")]
    private TreeView _trvCodigos;

    internal virtual TreeView trvCodigos
    {
        get
        {
            return _trvCodigos;
        }

        // Locks on the instance, so two assignments cannot interleave their unhooking and hooking.
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            TreeViewEventHandler value1 = TrvCodigosAfterSelect;
            KeyEventHandler value2 = TrvCodigosKeyDown;
            EventHandler value3 = TrvCodigosClick;
            TreeView treeView = _trvCodigos;
            if (treeView is object)
            {
                // The old tree is unhooked first so it stops raising events into this popup; a
                // null tree on either side is skipped.
                treeView.AfterSelect -= value1;
                treeView.KeyDown -= value2;
                treeView.Click -= value3;
            }

            _trvCodigos = value;
            treeView = _trvCodigos;
            if (treeView is object)
            {
                treeView.AfterSelect += value1;
                treeView.KeyDown += value2;
                treeView.Click += value3;
            }
        }
    }

    private EnumeradorTabelas _tipoTabela;
    private bool _operando;
    private bool _reportado;

    /// <summary>
    /// Passes the chosen TreeNode itself instead of the tree's event args.
    /// </summary>
    public delegate void AfterSelectEventHandler(object sender, TreeNode no);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private AfterSelectEventHandler AfterSelectEvent;

    public event AfterSelectEventHandler AfterSelect
    {
        add
        {
            AfterSelectEventHandler currentHandler = AfterSelectEvent;
            AfterSelectEventHandler oldHandler;
            // Retries until CompareExchange finds the field unchanged since it was read, so a
            // handler added at the same moment on another thread is not lost.
            do
            {
                oldHandler = currentHandler;
                var newHandler = (AfterSelectEventHandler)Delegate.Combine(oldHandler, value);
                currentHandler = Interlocked.CompareExchange(ref AfterSelectEvent, newHandler, oldHandler);
            }
            while (!ReferenceEquals(currentHandler, oldHandler));
        }
        remove
        {
            AfterSelectEventHandler currentHandler = AfterSelectEvent;
            AfterSelectEventHandler oldHandler;
            do
            {
                oldHandler = currentHandler;
                var newHandler = (AfterSelectEventHandler)Delegate.Remove(oldHandler, value);
                currentHandler = Interlocked.CompareExchange(ref AfterSelectEvent, newHandler, oldHandler);
            }
            while (!ReferenceEquals(currentHandler, oldHandler));
        }
    }

    /// <summary>
    /// InitializeComponent assigns trvCodigos through its setter, and that assignment hooks the
    /// tree's events.
    /// </summary>
    public Popup()
    {
        Leave += PopupLeave;
        KeyDown += PopupKeyDown;
        Deactivate += Popup_Deactivate;
        InitializeComponent();
    }

    public TreeView ArvoreCodigos
    {
        get
        {
            return trvCodigos;
        }

        set
        {
            trvCodigos = value;
        }
    }

    public EnumeradorTabelas TipoTabela
    {
        get
        {
            return _tipoTabela;
        }

        set
        {
            _tipoTabela = value;
        }
    }

    private void TrvCodigosAfterSelect(object sender, TreeViewEventArgs e)
    {
        // Selection changes during Abrir or Fechar are ignored; a reported one sets _reportado so
        // the following Click does not repeat it.
        if (!_operando)
        {
            _reportado = true;
            AfterSelectEvent?.Invoke(sender, e.Node);
        }
    }

    private void PopupLeave(object sender, EventArgs e)
    {
        Fechar();
    }

    private void PopupKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Escape)
            Fechar();
    }

    private void TrvCodigosKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Enter)
        {
            // Enter reports only when a node is selected; every key, Enter or not, then hides the
            // popup.
            if (!Information.IsNothing(trvCodigos.SelectedNode))
                AfterSelectEvent?.Invoke(sender, trvCodigos.SelectedNode);
        }
        Fechar();
    }

    private void TrvCodigosClick(object sender, EventArgs e)
    {
        // With no node selected, a click only hides the popup. A click that changes the selection is
        // reported once, by AfterSelect, whether the tree selects before the click or after it.
        TreeNode noClicado = trvCodigos.GetNodeAt(trvCodigos.PointToClient(Control.MousePosition));
        // For example, clicking the node that is already selected raises no AfterSelect, so
        // _reportado stays false, noClicado equals SelectedNode, and the node is reported here.
        if (!_reportado && !Information.IsNothing(trvCodigos.SelectedNode) && (noClicado is null || ReferenceEquals(noClicado, trvCodigos.SelectedNode)))
            AfterSelectEvent?.Invoke(sender, trvCodigos.SelectedNode);
        // Reset so the next click is judged on its own.
        _reportado = false;
        Fechar();
    }

    public void Abrir()
    {
        // Clears a flag left over from the last use so it cannot suppress the first click after
        // opening.
        _reportado = false;
        _operando = true;
        Show();
        _operando = false;
    }

    public void Fechar()
    {
        _operando = true;
        Hide();
        _operando = false;
    }

    /// <summary>
    /// Raised when another window becomes active, which hides the popup just as leaving it does.
    /// </summary>
    private void Popup_Deactivate(object sender, EventArgs e)
    {
        Fechar();
    }
}
}
