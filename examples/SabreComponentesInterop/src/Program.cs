using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using SabreComponentesInterop;

namespace ExemploSeletorCodigo
{
    /// <summary>
    /// Example: what a VB6 form does with the code picker: puts the control on the form, chooses
    /// the table, sets a code, and reads back the code and description the user picked (printed
    /// when the window closes). Usage: ExemploSeletorCodigo.exe [table name] [code].
    /// ExemploSeletorCodigo.exe registrar | desregistrar does regasm's part instead (Mono has no regasm).
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 0 && (args[0] == "registrar" || args[0] == "desregistrar"))
            {
                Registre(typeof(SabreSeletorCodigo), args[0] == "registrar");
                return;
            }

            var formulario = new Form { Text = "Seletor de código", Width = 320, Height = 90 };
            var seletor = new SabreSeletorCodigo();
            formulario.Controls.Add(seletor);

            seletor.TipoTabela = args.Length > 0 ? (SabreSeletorCodigo.Tabelas)Enum.Parse(typeof(SabreSeletorCodigo.Tabelas), args[0]) : SabreSeletorCodigo.Tabelas.UFMunicipios;
            seletor.Codigo = args.Length > 1 ? args[1] : "3550308";

            formulario.FormClosed += (s, e) => Console.WriteLine("Código: " + seletor.Codigo + " Descrição: " + seletor.Descricao);
            Application.Run(formulario);
        }

        /// <summary>
        /// What regasm does for the control: on registering, writes the class's key under HKCR\CLSID
        /// with its InprocServer32, then calls the [ComRegisterFunction]; on unregistering, calls the
        /// [ComUnregisterFunction] (which removes the class's key).
        /// </summary>
        private static void Registre(Type tipo, bool registrar)
        {
            string chave = "CLSID\\" + tipo.GUID.ToString("B");
            if (registrar)
                using (var classe = Registry.ClassesRoot.CreateSubKey(chave))
                using (var servidor = classe.CreateSubKey("InprocServer32"))
                {
                    classe.SetValue("", tipo.FullName);
                    servidor.SetValue("Class", tipo.FullName);
                    servidor.SetValue("Assembly", tipo.Assembly.FullName);
                    servidor.SetValue("CodeBase", new Uri(tipo.Assembly.Location).AbsoluteUri);
                }
            var atributo = registrar ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
            tipo.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Single(m => m.IsDefined(atributo, false)).Invoke(null, new object[] { tipo });
            Console.WriteLine((registrar ? "Registrado: " : "Desregistrado: ") + "HKCR\\" + chave);
        }
    }
}
