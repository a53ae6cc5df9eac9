using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TortaFen.Tests
{
    /// <summary>
    /// Answers the modal dialogs an action opens, as the user would: types the path into Mono's
    /// file dialog and confirms it, and confirms any message (such as "overwrite?") that follows.
    /// </summary>
    public static class Dialogos
    {
        public static void Responda(string caminho, Action acao)
        {
            var invocador = new Control();
            invocador.CreateControl();
            var relogio = new Timer { Interval = 100 };
            relogio.Tick += (s, e) => invocador.BeginInvoke((MethodInvoker)(() =>
            {
                var dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialogo == null)
                    return;
                var rotulo = Todos(dialogo).OfType<Label>().FirstOrDefault(l => l.Text.StartsWith("File name"));
                if (rotulo != null)
                    Todos(dialogo).OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - rotulo.Top)).First().Text = caminho;
                Todos(dialogo).OfType<Button>().First(b => new[] { "Open", "Save", "OK" }.Contains(b.Text.Replace("&", ""))).PerformClick();
            }));
            relogio.Start();
            try { acao(); }
            finally { relogio.Dispose(); invocador.Dispose(); }
        }

        private static IEnumerable<Control> Todos(Control pai)
        {
            foreach (Control filho in pai.Controls)
            {
                yield return filho;
                foreach (var neto in Todos(filho))
                    yield return neto;
            }
        }
    }
}
