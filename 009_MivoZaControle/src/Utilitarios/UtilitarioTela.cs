using System.Windows.Forms;

namespace MivoZa.Controle.Utilitarios
{
    /// <summary>
    /// Apoio às telas.
    /// </summary>
    public static class UtilitarioTela
    {
        /// <summary>
        /// O índice do item da lista cujo texto é o informado; -1 quando não há.
        /// </summary>
        public static int ObterIndiceComboBox(ComboBox combo, string texto)
        {
            return string.IsNullOrEmpty(texto) ? -1 : combo.FindStringExact(texto);
        }
    }
}
