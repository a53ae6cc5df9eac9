/*
 * Read-only list of Setec municipality codes. The constructor builds the grid and its three
 * columns, then creates the controller with this screen and calls ListeMunicipios. Municipios is
 * the only member here that fills the grid, and Apresentar shows the screen modally.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DradaRix.Controle.Criadores;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Win;

namespace DradaRix.CIH_WinForms
{
    /// <summary>Lista os códigos de municípios da Setec (código, município e UF).</summary>
    public class TelaCodigosMunicipioSetec : FormBaseWin, ITelaCodigosMunicipiosSetec, ITela
    {
        private DataGridView dgvMunicipios;

        public TelaCodigosMunicipioSetec()
        {
            // Built before the controller is created at the end of the constructor, because the
            // Municipios setter writes into this grid.
            dgvMunicipios = new DataGridView
            {
                Name = "dgvMunicipios", Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true,
                AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            // AutoGenerateColumns is false, so only these three columns show, each taking its
            // value from the item property named in DataPropertyName.
            dgvMunicipios.Columns.Add(new DataGridViewTextBoxColumn { Name = "colCodigoSetec", DataPropertyName = "CodigoSetec", HeaderText = "Código Setec", Width = 100 });
            dgvMunicipios.Columns.Add(new DataGridViewTextBoxColumn { Name = "colMunicipio", DataPropertyName = "Municipio", HeaderText = "Município", Width = 300 });
            dgvMunicipios.Columns.Add(new DataGridViewTextBoxColumn { Name = "colUf", DataPropertyName = "Uf", HeaderText = "UF", Width = 40 });
            Controls.Add(dgvMunicipios);
            ClientSize = new Size(462, 400);
            StartPosition = FormStartPosition.CenterScreen;
            Name = "TelaCodigosMunicipioSetec";
            Text = "Códigos de Municípios - Setec";
            // The listing runs during construction, before Apresentar shows the form; the
            // controller is not kept in a field.
            CriadorControladores.CrieControladorCodigosMunicipiosSetec(this).ListeMunicipios();
        }

        public IList<IMunicipioSetec> Municipios
        {
            // Setting null leaves the grid with no rows.
            set { dgvMunicipios.DataSource = value; }
        }

        public void Apresentar()
        {
            ShowDialog();
        }
    }
}
