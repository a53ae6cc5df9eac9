namespace ExportadorDeDados.Controle.Enumeradores
{
    /// <summary>
    /// Enum: TipoCampo
    /// Criado: 03/08/2018 09:46:11
    /// </summary>
   public enum TipoCampo
    {
        /// <summary>
        /// The tcDec values equal their number of decimal places, for example tcDec5 = 5; the other
        /// members continue the sequence from 11.
        /// </summary>
        tcDec2          = 2,	// tcDec2
        tcDec3          = 3,	// tcDec3
        tcDec4          = 4,	// tcDec4
        tcDec5          = 5,	// tcDec5
        tcDec6          = 6,	// tcDec6
        tcDec7          = 7,	// tcDec7
        tcDec8          = 8,	// tcDec8
        tcDec9          = 9,	// tcDec9
        tcDec10         = 10,	// tcDec10
        tcStr           = 11,	// tcStr
        tcInt           = 12,	// tcInt
        tcDatYYYY_MM_DD = 13,	// tcDatYYYY_MM_DD
        tcDatYYYYMMDD   = 14,	// tcDatYYYYMMDD
        tcHor           = 15,	// tcHor
        tcDatHor        = 16,	// tcDatHor
    }
}
