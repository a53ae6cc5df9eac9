// Stand-in for the UniNFe library (not the real library): how the sub-folder for a day's sent
// files is named: "AMD" gives year, month and day (20240131), letters in the order given.
using System;
using System.Text;

namespace NFe.Components
{
    public class DiretorioSalvarComo
    {
        private readonly string formato;

        private DiretorioSalvarComo(string formato)
        {
            this.formato = formato;
        }

        public static explicit operator DiretorioSalvarComo(string formato)
        {
            return new DiretorioSalvarComo(formato);
        }

        public override string ToString()
        {
            return formato;
        }

        public string ToString(DateTime data)
        {
            StringBuilder pasta = new StringBuilder();
            foreach (char letra in formato)
                pasta.Append(letra == 'A' ? data.ToString("yyyy") : letra == 'M' ? data.ToString("MM") : letra == 'D' ? data.ToString("dd") : letra.ToString());
            return pasta.ToString();
        }
    }
}
