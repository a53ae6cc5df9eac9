/*
 * Gives the framework's WinForms controls a shared set of designer settings and a Valor that reads
 * and writes the base control's own state, so callers can handle every control the same way. Most
 * other members are plain stored values with no link to what the control shows.
 */
using System.Windows.Forms;

namespace SabreFramework.Apresentacao.Win.Controles
{
    /// <summary>
    /// The framework's settings of a control: the index of its globalised text.
    /// </summary>
    public class PropriedadesSabre
    {
        /// <summary>
        /// The value is stored as given, and nothing in these classes reads it or looks the text
        /// up.
        /// </summary>
        public string IndiceGlobalizacao { get; set; }
    }

    // The framework's controls on the standard WinForms controls. Valor is the control's value
    // (its text, or for check and radio boxes whether it is checked); ID, Nome, Indice, Marcado and
    // the other designer settings are kept as they are given.

    public class SbLabel : Label
    {
        public string ID { get; set; }
        public string Nome { get; set; }
        public string Indice { get; set; }
        public bool Marcado { get; set; }
        public bool Limpavel { get; set; }
        public bool Habilitado { get { return Enabled; } set { Enabled = value; } }
        /// <summary>
        /// It is get-only and created with the control, so each control has its own settings
        /// object. That object is never null and can be changed but not replaced.
        /// </summary>
        public PropriedadesSabre Sabre { get; } = new PropriedadesSabre();
        public string Valor { get { return Text; } set { Text = value; } }
        /// <summary>
        /// It is stored apart from Text, so setting Valor to "12" leaves ValorInteiro unchanged,
        /// and the other way round.
        /// </summary>
        public int ValorInteiro { get; set; }
        public object ValorObjeto { get; set; }
    }

    public class SbTextEdit : TextBox
    {
        public string ID { get; set; }
        public string Nome { get; set; }
        public bool Marcado { get; set; }
        public object Conteudo { get; set; }
        public string Valor { get { return Text; } set { Text = value; } }
        public int ValorInteiro { get; set; }
        public object ValorObjeto { get; set; }
    }

    public class SbMaskedEdit : MaskedTextBox
    {
        public string ID { get; set; }
        public string Nome { get; set; }
        public bool Marcado { get; set; }
        public string Valor { get { return Text; } set { Text = value; } }
        public int ValorInteiro { get; set; }
        public object ValorObjeto { get; set; }
    }

    public class SbComboBox : ComboBox
    {
        public string ID { get; set; }
        public string Nome { get; set; }
        public bool Marcado { get; set; }
        public bool Habilitavel { get; set; }
        /// <summary>
        /// This is the combo's Text, so it reads what is shown or typed in the edit part, not
        /// SelectedValue or SelectedItem.
        /// </summary>
        public string Valor { get { return Text; } set { Text = value; } }
        public int ValorInteiro { get; set; }
        public bool ValorBooleano { get; set; }
    }

    public class SbCheckBox : CheckBox
    {
        public string ID { get; set; }
        public string Nome { get; set; }
        public string Indice { get; set; }
        public bool Marcado { get; set; }
        public PropriedadesSabre Sabre { get; } = new PropriedadesSabre();
        /// <summary>
        /// Reading gives "True" or "False". Writing goes through bool.Parse, which accepts "true"
        /// or "false" in any case with surrounding blanks. It throws FormatException on any other
        /// text, such as "1" or "", and ArgumentNullException on null.
        /// </summary>
        public string Valor { get { return Checked.ToString(); } set { Checked = bool.Parse(value); } }
        public int ValorInteiro { get; set; }
        public object ValorObjeto { get; set; }
    }

    public class SbRadioButtom : RadioButton
    {
        public string ID { get; set; }
        public string Nome { get; set; }
        public bool Marcado { get; set; }
        public PropriedadesSabre Sabre { get; } = new PropriedadesSabre();
        /// <summary>
        /// Parsing follows the same rule as SbCheckBox.Valor, so only boolean text is accepted.
        /// </summary>
        public string Valor { get { return Checked.ToString(); } set { Checked = bool.Parse(value); } }
        public int ValorInteiro { get; set; }
        public object ValorObjeto { get; set; }
    }

    public class SbSimpleButton : Button
    {
        public string ID { get; set; }
        public string Nome { get; set; }
        public bool Marcado { get; set; }
        public PropriedadesSabre Sabre { get; } = new PropriedadesSabre();
        public string Valor { get { return Text; } set { Text = value; } }
        public int ValorInteiro { get; set; }
    }
}
