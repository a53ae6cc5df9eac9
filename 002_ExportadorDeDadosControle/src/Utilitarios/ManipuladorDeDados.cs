/*
 * Turns values into fixed-width text fields: each result is the value's text padded on the right
 * to the given width, with the separator appended. One overload takes plain text and another
 * formats decimals and dates by field type. A third wraps the typed one and can strip every space
 * afterward.
 */
using ExportadorDeDados.Controle.Enumeradores;
using System;

namespace ExportadorDeDados.Controle.Utilitarios
{
    public class ManipuladorDeDados
    {
        public static string FormataDado(String texto, Prenchimento obrigatorio, int tamanho, String separador)
        {
            // PadRight never truncates, so text longer than tamanho is kept whole; obrigatorio is
            // not used here.
            return texto.PadRight(tamanho) + separador;
        }
        public static string FormataDado(Object obj, TipoCampo tipoCampo, Prenchimento obrigatorio, int tamanho, String separador, Boolean removerEspacos)
        {
            String texto = FormataDado(obj, tipoCampo, obrigatorio, tamanho, separador);
            if (removerEspacos)
            {
                // Removes every space, including the padding just added and any inside the value,
                // so the field no longer has a fixed width.
                return texto.Replace(" ", "");
            }
            else
                return texto;
        }
        /// <summary>
        /// Values are cast by field type, so obj must be a boxed Double for decimal types and a
        /// DateTime for date types, or the cast throws. When no text is produced, the field is all
        /// spaces.
        /// </summary>
        public static string FormataDado(Object obj, TipoCampo tipoCampo, Prenchimento obrigatorio, int tamanho, String separador)
        {
            String texto = null;
            switch (tipoCampo)
            {
                case TipoCampo.tcDec2:
                case TipoCampo.tcDec3:
                case TipoCampo.tcDec4:
                case TipoCampo.tcDec5:
                case TipoCampo.tcDec6:
                case TipoCampo.tcDec7:
                case TipoCampo.tcDec8:
                case TipoCampo.tcDec9:
                case TipoCampo.tcDec10:
                    if ((Double)obj > 0 || obrigatorio == Prenchimento.Obrigatorio)
                    {
                        // The enum's integer value sets the digits after the point. E.g. a value
                        // of 2 gives the format "0.00", so 3.5 becomes "3.50", and a culture's
                        // comma separator becomes a period. Optional values of zero or below leave
                        // a blank field.
                        texto = ((Double)obj).ToString("0." + "".PadLeft((int)tipoCampo, '0')).Replace(",", ".");
                    }
                    break;
                case TipoCampo.tcDatHor:
                    // Year 1 marks DateTime's default value, which is treated as no date and left
                    // blank.
                    if (((DateTime)obj).Year > 1)
                        texto = ((DateTime)obj).ToString("yyyy-MM-ddTHH:mm:ss");
                    break;
                case TipoCampo.tcHor:
                    if (obrigatorio == Prenchimento.Opcional && (DateTime)obj == DateTime.MinValue)
                        texto = "00:00:00";
                    texto = ((DateTime)obj).ToString("HH:mm:ss");
                    break;
                case TipoCampo.tcDatYYYY_MM_DD:
                    if (((DateTime)obj).Year > 1)
                        texto = ((DateTime)obj).ToString("yyyy-MM-dd");
                    break;
                case TipoCampo.tcDatYYYYMMDD:
                    if (((DateTime)obj).Year > 1)
                        texto = ((DateTime)obj).ToString("yyyyMMdd");
                    break;
            }
            return (texto ?? "").PadRight(tamanho) + separador;
        }
    }
}
