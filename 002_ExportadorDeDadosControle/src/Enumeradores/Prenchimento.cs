namespace ExportadorDeDados.Controle.Enumeradores
{
    /// <summary>
    /// Enum: Prenchimento
    /// Criado: 03/08/2018 09:41:54
    /// </summary>
   public enum Prenchimento
    {
        /// <summary>
        /// Only this value is passed in the writers shown.
        /// </summary>
        Obrigatorio    = 0,	// Obrigatorio
        Opcional       = 1,	// Opcional
    }    
}
