using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelriDor.Atributos;
using VelriDor.Delegates;

namespace TortaFen.Exemplo
{
    /// <summary>
    /// Hosts the TortaFen panels as the host program does: it lists the functions that the TortaFen
    /// assembly marks with FenviTraAtributoFuncao and opens each chosen one in a window of its own
    /// (the first argument, when given, names a function to open at once). The configuration files
    /// go to the folder named by SABRE_CONFIG (else Configuracao beside the program).
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, "TortaFen", MessageBoxButtons.OK, MessageBoxIcon.Error);

            var funcoes = typeof(ConfiguradorBancoDados).Assembly.GetTypes()
                .Select(t => new { Tipo = t, Funcao = (FenviTraAtributoFuncao)Attribute.GetCustomAttribute(t, typeof(FenviTraAtributoFuncao)) })
                .Where(f => f.Funcao != null)
                .ToList();
            ClasseDelegates.AbraNovaFuncao abra = AbraFuncao;

            var escolhida = funcoes.FirstOrDefault(f => args.Length > 0 && f.Funcao.NomeFuncao == args[0]);
            if (escolhida != null)
            {
                Application.Run(CrieJanela(escolhida.Tipo, escolhida.Funcao.NomeFuncao));
                return;
            }

            var menu = new Form { Name = "frmFuncoes", Text = "TortaFen", ClientSize = new Size(320, 40 * funcoes.Count + 10) };
            var lista = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            foreach (var funcao in funcoes)
            {
                var tipo = funcao.Tipo;
                var botao = new Button { Text = funcao.Funcao.NomeFuncao, Width = 300, Height = 34 };
                botao.Click += (s, e) => abra(tipo);
                lista.Controls.Add(botao);
            }
            menu.Controls.Add(lista);
            Application.Run(menu);
        }

        private static void AbraFuncao(Type tipo)
        {
            var funcao = (FenviTraAtributoFuncao)Attribute.GetCustomAttribute(tipo, typeof(FenviTraAtributoFuncao));
            CrieJanela(tipo, funcao.NomeFuncao).Show();
        }

        private static Form CrieJanela(Type tipo, string titulo)
        {
            var painel = (Control)Activator.CreateInstance(tipo);
            painel.Dock = DockStyle.Fill;
            var janela = new Form { Name = "frm" + tipo.Name, Text = titulo, ClientSize = new Size(860, 640) };
            janela.Controls.Add(painel);
            return janela;
        }
    }
}
