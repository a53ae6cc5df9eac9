using System.Windows.Forms;
using SabreFramework.Apresentacao.Win.Controles;

namespace SabreFramework.Apresentacao.Win.Controles.Agrupadores
{
    // The framework's containers on the standard WinForms controls. A Bloqueavel group box is
    // locked by its working panel while the screen is only being viewed.

    public class SbGroupBox : GroupBox
    {
        public string ID { get; set; }
        public string Nome { get; set; }
        public string Indice { get; set; }
        public bool Marcado { get; set; }
        public bool Bloqueavel { get; set; }
        public bool Habilitavel { get; set; }
        public bool Habilitado { get { return Enabled; } set { Enabled = value; } }
        public PropriedadesSabre Sabre { get; } = new PropriedadesSabre();
        public string Valor { get { return Text; } set { Text = value; } }
        public int ValorInteiro { get; set; }
    }

    public class SbSplitContainer : SplitContainer
    {
        public string ID { get; set; }
        public string Nome { get; set; }
        public bool Marcado { get; set; }
        public bool Bloqueavel { get; set; }
        public bool Habilitavel { get; set; }
        public string Valor { get { return Text; } set { Text = value; } }
        public int ValorInteiro { get; set; }
    }

    public class SbTabledPanel : TabControl
    {
    }
}
