using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ExemploNfec;
using nfec;

namespace nfec.Tests
{
    /// <summary>
    /// The machine as the example prepares it, in a folder of its own, with the SEFAZ stand-in. Every
    /// dialog the component opens is recorded and closed, so a test that expects none fails instead of
    /// waiting for a click.
    /// </summary>
    public class AmbienteDeTeste : IDisposable
    {
        public readonly AmbienteNfe Ambiente;
        public readonly List<string> Dialogos = new List<string>();
        readonly System.Threading.Timer vigia;

        public AmbienteDeTeste()
        {
            Ambiente = new AmbienteNfe(Path.Combine(Path.GetTempPath(), "nfec-testes-" + Guid.NewGuid().ToString("N")));
            vigia = new System.Threading.Timer(_ => FechaDialogos(), null, 300, 300);
        }

        void FechaDialogos()
        {
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    f.BeginInvoke(new Action(() =>
                    {
                        if (f.IsDisposed) return;
                        object texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                        foreach (Control c in f.Controls) texto += " " + c.Text;
                        lock (Dialogos) Dialogos.Add(f.Text + ": " + texto);
                        f.Close();
                    }));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Issues NF-e number nNF and has it authorised (lot, receipt), as the host does before an
        /// event on it; returns the key and the authorisation protocol.
        /// </summary>
        public string[] NotaAutorizada(nfecsharp nfe, int nNF)
        {
            string id = Host.GeraNotaDoisItens(nfe, nNF, true);
            string envio = nfe.NfeAutorizacao(nfe.GerarLote(Ambiente.Arquivo(@"arquivos\assinado\" + id + "-assinado.xml"), nNF));
            string nRec = envio.Substring(envio.IndexOf('#') + 1);
            nfe.NfeRetAutorizacao(nRec);
            string nProt = Regex.Match(File.ReadAllText(Ambiente.Arquivo(@"retornos\" + nRec + "-pro-rec.xml")), "<nProt>(\\d+)</nProt>").Groups[1].Value;
            return new[] { id.Substring(3), nProt };
        }

        public void Dispose()
        {
            vigia.Dispose();
            Ambiente.Dispose();
            Directory.Delete(Ambiente.PathPrincipal, true);
        }
    }
}
