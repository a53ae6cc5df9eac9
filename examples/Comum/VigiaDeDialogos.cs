using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Exemplos.Comum
{
    /// <summary>
    /// Plays the user in front of the component's message boxes: every 300 ms each open window is
    /// closed as OK is clicked, its text shown on the console and kept in Dialogos.
    /// </summary>
    public sealed class VigiaDeDialogos : IDisposable
    {
        public readonly List<string> Dialogos = new List<string>();
        readonly System.Threading.Timer vigia;

        public VigiaDeDialogos()
        {
            vigia = new System.Threading.Timer(_ => FechaDialogos(), null, 300, 300);
        }

        public void Dispose()
        {
            vigia.Dispose();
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
                        Console.WriteLine("[" + f.Text + "] " + texto);
                        lock (Dialogos) Dialogos.Add(f.Text + ": " + texto);
                        f.Close();
                    }));
            }
            catch (Exception) { }
        }
    }
}
