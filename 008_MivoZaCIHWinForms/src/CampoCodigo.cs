/*
 * Pairs a code box with a read-only description box for choosing a record of another registration.
 * Pressing Enter in the code box calls Buscar, which first opens a consultation when the box is
 * empty and a consultation type was given, then asks the obterDescricao delegate for the
 * description of the code. A null description counts as not found and clears both boxes. The
 * owning screen reads Valor to get the code and checks Descricao to know whether a lookup
 * succeeded.
 */
using GalraRex.CIH_WinForms.Consultas;
using GalraRex.DominioProblema.Consultas;
using MivoZa.CIH_WinForms.Consultas;
using SabreFramework.Utilitarios;
using System;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms
{
    /// <summary>
    /// Código de um registro de outro cadastro com a sua descrição.
    /// </summary>
    public class CampoCodigo
    {
        private readonly IWin32Window tela;
        private readonly ETipoCadastro? tipoConsulta;
        private readonly Func<long, string> obterDescricao;

        public TextBox Codigo { get; private set; }
        public TextBox Descricao { get; private set; }

        public CampoCodigo(IWin32Window tela, ETipoCadastro? tipoConsulta, Func<long, string> obterDescricao)
        {
            this.tela = tela;
            this.tipoConsulta = tipoConsulta;
            this.obterDescricao = obterDescricao;
            Codigo = new TextBox { TextAlign = HorizontalAlignment.Right };
            Descricao = new TextBox { ReadOnly = true, TabStop = false, Width = 300 };
            // Enter is the only trigger for the lookup; typing alone does not update Descricao.
            Codigo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Buscar(); };
        }

        /// <summary>O código informado; 0 quando vazio ou não numérico.</summary>
        public long Valor
        {
            get { return UtilitarioNumerico.IsNumeric(Codigo.Text) ? long.Parse(Codigo.Text) : 0; }
        }

        public bool Enabled
        {
            // Only the code box is enabled or locked; the description box is read-only anyway.
            set { Codigo.Enabled = value; }
        }

        public void Preencher(long codigo, string descricao)
        {
            // A code of 0 or less clears both boxes, which is how Limpar works.
            Codigo.Text = codigo > 0 ? codigo.ToString() : "";
            Descricao.Text = codigo > 0 ? descricao : "";
        }

        public void Limpar()
        {
            Preencher(0, "");
        }

        public void Buscar()
        {
            if (Codigo.Text == "" && tipoConsulta.HasValue)
            {
                // ConfiguracaoSMTP uses the base automation consultation; every other type uses
                // the collection one.
                FormConsultaCadastrosAutomacao consulta = tipoConsulta == ETipoCadastro.ConfiguracaoSMTP
                    ? new FormConsultaCadastrosAutomacao(tipoConsulta.Value, true)
                    : new FormConsultaCadastrosCobranca(tipoConsulta.Value);
                consulta.ShowDialog(tela);
                long codigo = consulta.CodigoSelecionado;
                consulta.Dispose();
                // A code of 0 means no choice was made, so the field keeps its empty code.
                if (codigo == 0)
                    return;
                Codigo.Text = codigo.ToString();
            }

            // Text that is not numeric skips the delegate and is treated as not found.
            string descricao = UtilitarioNumerico.IsNumeric(Codigo.Text) ? obterDescricao(long.Parse(Codigo.Text)) : null;
            if (descricao == null)
            {
                UtilitarioMensagens.MostrarMensagemAlerta(tela, "Registro não encontrado");
                Limpar();
                Codigo.Focus();
            }
            else
                Descricao.Text = descricao;
        }
    }
}
