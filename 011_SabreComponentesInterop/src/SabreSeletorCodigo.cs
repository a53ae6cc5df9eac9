/*
 * Wraps a ComboTreeBox in a WinForms user control that is registered for COM, so an ActiveX host
 * can pick a code from the table chosen by TipoTabela. Setting TipoTabela rebuilds the tree from
 * BRIREVAN.Utilidades.UtilitarioTabelaEFD. Setting Codigo selects the node whose text before the
 * first '-' equals the value. Selecting a node or leaving the box splits that node's text into
 * _codigo and _descricao. WndProc and ValidationHandler raise Enter, Leave, Validating and
 * Validated by hand so the host sees focus events in alternating order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BRIREVAN.Utilidades.Componentes;

namespace SabreComponentesInterop
{
	/// <summary>
	/// The class, interface and events GUIDs given to ComClass are the same strings held in
	/// ClassId, InterfaceId and EventsId below.
	/// </summary>
	[Guid("ce75b7ef-6edc-4a11-9dae-e4efc5e86979")]
	[ClassInterface(ClassInterfaceType.None)]
	[DesignerGenerated]
	[ComClass("ce75b7ef-6edc-4a11-9dae-e4efc5e86979", "df2300f4-250d-464a-bc23-5a75a95e9847", "3655403f-de27-4b51-afdb-87a063f68959")]
	public class SabreSeletorCodigo : UserControl, SabreSeletorCodigo._SabreSeletorCodigo
	{
		// Declaração da interface default para este controle.
		[Guid("df2300f4-250d-464a-bc23-5a75a95e9847")]
		[ComVisible(true)]
		public interface _SabreSeletorCodigo
		{
			// Propriedade de acesso para Visible (default interface)
			[DispId(1)]
			bool Visible { [DispId(1)] get; [DispId(1)] set; }

			// Propriedade de acesso para Enabled (default interface)
			[DispId(2)]
			bool Enabled { [DispId(2)] get; [DispId(2)] set; }

			// Propriedade de acesso para ForegroundColor (default interface)
			[DispId(3)]
			int ForegroundColor { [DispId(3)] get; [DispId(3)] set; }

			// Propriedade de acesso para BackgroundColor (default interface)
			[DispId(4)]
			int BackgroundColor { [DispId(4)] get; [DispId(4)] set; }

			// Propriedade de acesso para BackgroundImage (default interface)
			[DispId(5)]
			System.Drawing.Image BackgroundImage { [DispId(5)] get; [DispId(5)] set; }

			// Propriedade de acesso para Codigo (default interface)
			[DispId(6)]
			[Browsable(true)]
			string Codigo { [DispId(6)] get; [DispId(6)] set; }

			// Propriedade de acesso para Descricao (default interface)
			[DispId(7)]
			[Browsable(true)]
			string Descricao { [DispId(7)] get; [DispId(7)] set; }

			// Propriedade de acesso para TipoTabela (default interface)
			[DispId(8)]
			[Browsable(true)]
			SabreSeletorCodigo.Tabelas TipoTabela { [DispId(8)] get; [DispId(8)] set; }

			/// <summary>
			/// Exposed to COM as DispId 9; clears the stored code, the stored description and the
			/// tree selection.
			/// </summary>
			[DispId(9)]
			void Limpar();

			/// <summary>
			/// Declared here so COM clients can call it through the default interface; the class
			/// implementation only forwards to base.Refresh.
			/// </summary>
			[DispId(10)]
			void Refresh();
		}

		/// <summary>
		/// Values are cast by number to and from BRIREVAN.Utilidades.EnumeradorTabelas, so the order of
		/// members must match that enum. Inserting or reordering shifts every table after it.
		/// </summary>
		public enum Tabelas
		{
			/// <summary>
			/// NCM is value 0, which is the default of _tipoTabela, so NCM is the table the
			/// constructor loads before any TipoTabela is set.
			/// </summary>
			NCM,
			PaisesIBGE,
			PaisesSISCOMEX,
			Regioes,
			Municipios,
			UFMunicipios,
			UFNome,
			CNAEFiscal,
			CSTIPI,
			CSTICMS_A,
			CSTICMS_B,
			CSTCofins,
			CSTPIS,
			CFOP,
			TUCF_ICMS,
			SeloControle_IPI,
			AguaCanalizada,
			GasCanalizado,
			ServicoComunicacao,
			ItensEnegiaEletricaComunicacao,
			ConsumoEnegiaGas,
			CodigoServico,
			GeneroItemMercadoriaServico,
			Tabela_4_3_10,
			Tabela_4_3_12,
			Tabela_4_3_13,
			Tabela_4_3_14,
			Tabela_4_3_15,
			Tabela_4_3_16,
			IdentificacaoBemImobilizado,
			TipoMovimentacaoImobilizado,
			IdentificacaoUtilizacaoBemImobilizado,
			IdentificadorNumeroParcelas,
			TabelaANP,
			Tabela_CEST,
			Numero_Banco
		}

		public const string ClassId = "ce75b7ef-6edc-4a11-9dae-e4efc5e86979";

		public const string InterfaceId = "df2300f4-250d-464a-bc23-5a75a95e9847";

		public const string EventsId = "3655403f-de27-4b51-afdb-87a063f68959";

		/// <summary>
		/// WM_LBUTTONDOWN and WM_RBUTTONDOWN are compared against the WParam of WM_PARENTNOTIFY,
		/// not handled as messages of their own.
		/// </summary>
		private const int WM_DESTROY = 0x0002;
		private const int WM_SETFOCUS = 0x0007;
		private const int WM_PARENTNOTIFY = 0x0210;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_RBUTTONDOWN = 0x0204;

		private IContainer components;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[AccessedThroughProperty("comboTreeBox")]
		private BRIREVAN.Utilidades.Componentes.ComboTreeBox _comboTreeBox;

		// Campos de memória estão armazenados aqui.
		private bool _firstTime;
		/// <summary>
		/// Null until Codigo is first set or a node is chosen; becomes "" after Limpar or when
		/// nothing or "NENHUM" is selected.
		/// </summary>
		private string _codigo;
		private string _descricao;
		/// <summary>
		/// Kept as the library enum; TipoTabela converts to and from Tabelas by numeric value.
		/// </summary>
		private BRIREVAN.Utilidades.EnumeradorTabelas _tipoTabela;

		#region "Automation Region"
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComRegisterFunction]
		static void Register(Type t)
		{
			// Runs when the assembly is registered for COM, because of ComRegisterFunction.
			ComRegistration.RegisterControl(t);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComUnregisterFunction]
		static void Unregister(Type t)
		{
			ComRegistration.UnregisterControl(t);
		}

		#region "Componentes designer generated code"
		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/* Use o Windows Form Designer para modificar esse procedimento */
		/* Tenha cuidado, o editor de código pode não ser capaz de entender essa porção de código */
		[DebuggerStepThrough()]
		private void InitializeComponent() 
		{
			this.comboTreeBox = new BRIREVAN.Utilidades.Componentes.ComboTreeBox();
			ComboTreeNode comboTreeNode = new ComboTreeNode();

			SuspendLayout();
			// 
			//comboTreeBox
			//
			this.comboTreeBox.DroppedDown = false;
			this.comboTreeBox.Location = new System.Drawing.Point(0, 0);
			this.comboTreeBox.Name= "comboTreeBox";
			this.comboTreeBox.SelectedNode = null;
			this.comboTreeBox.Size = new System.Drawing.Size(241, 20);
			this.comboTreeBox.TabIndex = 0;
			comboTreeNode.Expanded = false;
			comboTreeNode.Text= "";
			this.comboTreeBox.TopNode = comboTreeNode;
			this.comboTreeBox.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// SabreSeletorCodigo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(comboTreeBox);
			this.Name= "SabreSeletorCodigo";
			this.Size = new System.Drawing.Size(241, 20);
			ResumeLayout(false);
		}

		/// <summary>
		/// Assignments go through this setter so the Leave and SelectedNodeChanged handlers follow
		/// whichever box is current; InitializeComponent assigns through it for that reason.
		/// </summary>
		internal virtual BRIREVAN.Utilidades.Componentes.ComboTreeBox comboTreeBox
		{
			get
		{
			return _comboTreeBox;
		}

			// Synchronized locks the instance, so two assignments cannot interleave their
			// unsubscribe and subscribe steps.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
		{
			EventHandler __comboTreeBoxLeave_EventHandler = comboTreeBox_Leave;
			EventHandler __comboTreeBoxSelectedNodeChanged_EventHandler = comboTreeBox_SelectedNodeChanged;
			BRIREVAN.Utilidades.Componentes.ComboTreeBox __comboTreeBox = _comboTreeBox;
			if (__comboTreeBox != null)
			{
				// Detaching from the old box first means a replaced box no longer writes _codigo
				// or _descricao.
				__comboTreeBox.Leave -= __comboTreeBoxLeave_EventHandler;
				__comboTreeBox.SelectedNodeChanged -= __comboTreeBoxSelectedNodeChanged_EventHandler;
			}

			_comboTreeBox = value;

			__comboTreeBox = _comboTreeBox;
			if (__comboTreeBox != null)
			{
				__comboTreeBox.Leave += __comboTreeBoxLeave_EventHandler;
				__comboTreeBox.SelectedNodeChanged += __comboTreeBoxSelectedNodeChanged_EventHandler;
			}
		}
		}
		#endregion

		#endregion Automation Region

		public bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		public bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		public int ForegroundColor
		{
			// COM hosts pass colors as OLE color integers, which are converted to and from
			// System.Drawing.Color in both directions.
			get { return ActiveXControlHelpers.GetOleColorFromColor(base.ForeColor); }
			set { this.ForeColor = ActiveXControlHelpers.GetColorFromOleColor(value); }
		}

		public int BackgroundColor
		{
			get { return ActiveXControlHelpers.GetOleColorFromColor(this.BackColor); }
			set { this.BackColor = ActiveXControlHelpers.GetColorFromOleColor(value); }
		}

		public override Image BackgroundImage
		{
			// The getter always returns null and the setter always clears the base image, so no
			// background image is ever kept; a non-null value also shows a message box.
			get { return null; }
			set { if (value != null)
				{ Interaction.MsgBox("Operação não suportada pelo controle, por favor seleciona uma imagem correta.", MsgBoxStyle.Information); }
				base.BackgroundImage = null; 
				}
		}

		[Browsable(true)]
		public string Codigo
		{
			get { return _codigo; }
			// The value is stored even when no node matches, and the selection then stays as it
			// was; set TipoTabela first, because the search only covers nodes already loaded.
			set { _codigo = value; ApresentaItem(value); }
		}

		[Browsable(true)]
		public string Descricao
		{
			get { return _descricao; }
			// Only the field changes; the tree selection is not touched.
			set { _descricao = value; }
		}

		[Browsable(true)]
		public Tabelas TipoTabela
		{
			get { return (Tabelas)_tipoTabela; }
			// Example: assigning Tabelas.CFOP (13) stores library enum value 13, then clears and
			// reloads the tree from the table root (empty reference). _codigo and _descricao are
			// not reset.
			set { _tipoTabela = (BRIREVAN.Utilidades.EnumeradorTabelas)value; this.CarregarTreeViewTabela("", null, true); }
		}
		
		public void Limpar()
		{
			// Empty strings, not null, so Codigo and Descricao read back as "" after a clear.
			_codigo = "";
			_descricao	= "";
			comboTreeBox.SelectedNode = null;
		}
		
		public override void Refresh()
		{
			base.Refresh();
		}

		private void UserControl_LostFocus(object sender, EventArgs e)
		{
			ActiveXControlHelpers.HandleFocus(this);
		}

		// Necessário para habilitar os eventos lostfocus
		public SabreSeletorCodigo()
		{
			// Subscribed before InitializeComponent so that adding comboTreeBox raises
			// ControlAdded and ValidationHandler gets wired to it.
			LostFocus += UserControl_LostFocus;
			ControlAdded += InteropUserControl_ControlAdded;
			_firstTime = true;
			InitializeComponent();
			// _tipoTabela is still NCM here, so the refresh argument is false; nothing is cleared,
			// which is harmless because the tree is still empty.
			CarregarTreeViewTabela("", null, _tipoTabela != (BRIREVAN.Utilidades.EnumeradorTabelas)Tabelas.NCM);
			
			OnCreateControl();
		}
				
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m)
		{
			// Gaining window focus raises Enter directly.
			if (m.Msg == WM_SETFOCUS)
			{
				this.OnEnter(new EventArgs());
			}
			else if (m.Msg == WM_PARENTNOTIFY && ((m.WParam.ToInt32() == WM_LBUTTONDOWN) || (m.WParam.ToInt32() == WM_RBUTTONDOWN)))
			{
				// A mouse click on a child, reported through WM_PARENTNOTIFY, raises Enter only if
				// focus is not already inside, so a click between children does not raise Enter
				// twice.
				if (!ContainsFocus)
				{
					this.OnEnter(new EventArgs());
				}
			}
			else if (m.Msg == WM_DESTROY)
			{
				// Disposes the control when its window is destroyed; the guard stops Dispose from
				// running again while disposal is in progress.
				if (!IsDisposed && !Disposing)
				{
					Dispose();
				}
			}
			
			// Every message, including those handled above, still reaches the base handler.
			base.WndProc(ref m);
		}

		// utilizado para terminar de definir a lógica de conexão
		// e para propagar os eventos para o evento de mesmo nome no controle
		private void InteropUserControl_ControlAdded(object sender, ControlEventArgs e)
		{
			ActiveXControlHelpers.WireUpHandlers(e.Control, ValidationHandler);
		}

		// O handler de validação verifica se não foi saido do evento, no caso do evento acima não foi chamado
		// poderia acontecer do evento lostfocus correr antes, isso causaria os eventos errados de entrada em sequência
		// no VB6 sempre teremos lost e get focus alternados pelos eventos recebidos e nessa mesma sequência,
		// devido a isso, sempre verificamos se não foi saido do evento
		internal void ValidationHandler(object sender, EventArgs e)
		{
			// Leave and validation run only when focus has left the whole control, not when it
			// moves between its children.
			if (!ContainsFocus)
			{
				this.OnLeave(e);
				
				if (this.CausesValidation)
				{
					var validatingEventArgs = new System.ComponentModel.CancelEventArgs();
					this.OnValidating(validatingEventArgs);
					// A cancelled Validating returns focus to the active child and skips
					// Validated; Validated runs in every other case, including a cancel with no
					// active child.
					if (validatingEventArgs.Cancel && this.ActiveControl != null)
					{
						// VB6 behavior
						this.ActiveControl.Focus();
					}
					else
					{
						this.OnValidated(e);	
					}
				}
			}
		}

		/// <summary>
		/// Returns false without loading when given a node that already has children; otherwise it
		/// may clear the tree, then adds one root per child of the group at referencia, each with
		/// its full subtree, and returns true even when nothing was added.
		/// </summary>
		private bool CarregarTreeViewTabela(string referencia, ComboTreeNode tnode = null, bool refresh = false)
		{
			if (tnode != null && tnode.Nodes.Count > 0)
			{
				return false;
			}
			if (refresh)
			{
				comboTreeBox.Nodes.Clear();
			}
			var utilitarioTabela = new BRIREVAN.Utilidades.UtilitarioTabelaEFD(_tipoTabela);
			List<ComboTreeNode> listNode = new List<ComboTreeNode>();
			BRIREVAN.Utilidades.Tabela item = utilitarioTabela.ObtenhaGrupo(referencia, _tipoTabela);
			// Interaction.IIf evaluates both branches, so item.Filhos() is called even when item
			// is not a group; a non-group yields the empty list and adds no nodes.
			foreach (BRIREVAN.Utilidades.Tabela it in (System.Collections.IEnumerable)Interaction.IIf(item.EhGrupo(), item.Filhos(), new List<BRIREVAN.Utilidades.Tabela>()))
			{
				item = it;
				ComboTreeNode tn = new ComboTreeNode(item.ToString());
				listNode.Add(tn);
				PreencheFilhosRecursivo(tn, item);
			}
			if (listNode.Count > 0)
			{
				foreach (ComboTreeNode lN in listNode)
				{
					comboTreeBox.Nodes.Add(lN);
				}
			}
			return true;
		}

		private void PreencheFilhosRecursivo(ComboTreeNode tn, BRIREVAN.Utilidades.Tabela item)
		{
			// Depth-first; each child's ToString() becomes the node text, and the recursion goes
			// as deep as the table's hierarchy.
			if (item.Filhos() != null && item.Filhos().Any())
			{
				foreach (BRIREVAN.Utilidades.Tabela tableFilhos in item.Filhos())
				{
					ComboTreeNode node = new ComboTreeNode(tableFilhos.ToString());
					tn.Nodes.Add(node);
					PreencheFilhosRecursivo(node, tableFilhos);
				}
			}
		}

		private void ApresentaItem(string codigo)
		{
			// Only null is ignored; an empty string is still searched for.
			if (codigo == null) { return; }
			// Roots are searched in order and the first depth-first match wins; its ancestors are
			// then expanded so the selection is visible.
			foreach(ComboTreeNode node in comboTreeBox.Nodes)
			{
				ComboTreeNode item = ProcurePor(codigo, node);
				if (item != null)
				{
					comboTreeBox.SelectedNode = item;
					for (ComboTreeNode parent = comboTreeBox.SelectedNode.Parent; parent != null; parent = parent.Parent)
					{
						parent.Expanded = true;
					}
					comboTreeBox.SelectedNode.Expanded = true;
					break;
				}
			}
		}
		private ComboTreeNode ProcurePor(string codigo, ComboTreeNode node, ComboTreeNode comboTreeNode = null)
		{
			if (node == null)
			{
				return null;
			}

			// Exact, case-sensitive match on the text before the first '-': "12-Abc" matches "12"
			// but not "12 "; text with no '-' is compared whole.
			if (node.Text.Split('-')[0].Equals(codigo))
			{
				return node;
			}
			if (!node.Nodes.Any())
			{
				return null;
			}
			foreach(ComboTreeNode noded in node.Nodes)
			{
				// comboTreeNode starts as null and only carries a match back up; the loop stops at
				// the first non-null result.
				comboTreeNode = ProcurePor(codigo, noded, comboTreeNode);
				if(comboTreeNode != null)
				{
					break;
				}
			}
			return comboTreeNode;
		}

		private void comboTreeBox_Leave(object sender, EventArgs e)
		{
			// "NENHUM" is treated like no selection; the same update also runs on
			// SelectedNodeChanged.
			if (comboTreeBox.SelectedNode == null || comboTreeBox.SelectedNode.Text.Equals("NENHUM"))
			{
				_codigo = "";
				_descricao = "";
			} else
			{
				comboTreeBox.SelectedNode.Expanded = true;
				_codigo = comboTreeBox.SelectedNode.Text.Split('-')[0];
				// Takes only the text between the first and second '-', so a description that
				// contains '-' is cut short; text with no '-' throws IndexOutOfRangeException
				// here.
				_descricao = comboTreeBox.SelectedNode.Text.Split('-')[1];
			}
		}

		private void comboTreeBox_SelectedNodeChanged(object sender, EventArgs e)
		{
			

			// Same logic as comboTreeBox_Leave, so the fields follow the selection without waiting
			// for focus to leave.
			if (comboTreeBox.SelectedNode == null || comboTreeBox.SelectedNode.Text.Equals("NENHUM"))
			{
				_codigo = "";
				_descricao = "";
				
			} else
			{
				comboTreeBox.SelectedNode.Expanded = true;
				_codigo = comboTreeBox.SelectedNode.Text.Split('-')[0];
				_descricao = comboTreeBox.SelectedNode.Text.Split('-')[1];
			}
		}
	}
}
