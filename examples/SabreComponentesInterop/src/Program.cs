using System;
using System.Windows.Forms;
using SabreComponentesInterop;

namespace ExemploSeletorCodigo
{
    /// <summary>
    /// Example: what a VB6 form does with the code picker: puts the control on the form, chooses
    /// the table, sets a code, and reads back the code and description the user picked (printed
    /// when the window closes). Usage: ExemploSeletorCodigo.exe [table name] [code].
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var formulario = new Form { Text = "Seletor de código", Width = 320, Height = 90 };
            var seletor = new SabreSeletorCodigo();
            formulario.Controls.Add(seletor);

            seletor.TipoTabela = args.Length > 0 ? (SabreSeletorCodigo.Tabelas)Enum.Parse(typeof(SabreSeletorCodigo.Tabelas), args[0]) : SabreSeletorCodigo.Tabelas.UFMunicipios;
            seletor.Codigo = args.Length > 1 ? args[1] : "3550308";

            formulario.FormClosed += (s, e) => Console.WriteLine("Código: " + seletor.Codigo + " Descrição: " + seletor.Descricao);
            Application.Run(formulario);
        }
    }
}
