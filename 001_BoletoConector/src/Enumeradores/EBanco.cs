namespace BoletoConector.Enumeradores
{
    /// <summary>
    /// Descrição: Enumerador dos bancos.
    /// </summary>
    public enum EBanco
    {
        /// <summary>
        /// Código: 021
        /// </summary>
        Banestes = 21,

        /// <summary>
        /// Código: 479
        /// </summary>
        BankBoston = 479,

        /// <summary>
        /// Código: 480
        /// </summary>
        Banrisul = 480,

        /// <summary>
        /// Código: 481
        /// </summary>
        Basa = 481,

        /// <summary>
        /// Código: 237
        /// </summary>
        Bradesco = 237,

        /// <summary>
        /// Código: 001
        /// </summary>
        BancoDoBrasil = 1,

        /// <summary>
        /// Código: 070
        /// </summary>
        BRB = 70,

        /// <summary>
        /// Código: 104
        /// </summary>
        CaixaEconomica = 104,

        /// <summary>
        /// Código: 105
        /// </summary>
        Cecred = 105,

        /// <summary>
        /// Código: 399
        /// </summary>
        HSBC = 399,

        /// <summary>
        /// Código: 341
        /// </summary>
        Itau = 341,

        /// <summary>
        /// Código: 004
        /// </summary>
        Nordeste = 4,

        /// <summary>
        /// Código: 356
        /// </summary>
        Real = 356,

        /// <summary>
        /// Código: 422
        /// </summary>
        Safra = 422,

        /// <summary>
        /// Código: 033
        /// </summary>
        Santander = 33,

        /// <summary>
        /// Código: 756
        /// </summary>
        Sicoob = 756,

        /// <summary>
        /// Código: 748
        /// </summary>
        Sicredi = 748,

        /// <summary>
        /// Código: 215
        /// </summary>
        Sudameris = 215,

        /// <summary>
        /// Código: 752
        /// </summary>
        BNP = 752,

        /// <summary>
        /// Código: 274
        /// </summary>
        BMP = 274
    }
}
