using System;

namespace SabreFramework.DominioProblema.Interfaces
{
    /// <summary>
    /// A fiscal printer (ECF) authorised for the workstation. The catalogue keeps every field
    /// encrypted with the framework's cipher.
    /// </summary>
    public interface IECF : ICloneable
    {
        string Codigo { get; set; }
        string Serie { get; set; }
        string MFAdicional { get; set; }
        string Tipo { get; set; }
        string Marca { get; set; }
        string Modelo { get; set; }
        string VersaoSB { get; set; }
        string DataSB { get; set; }
        string HoraSB { get; set; }
        string TotalizadorGeral { get; set; }
        string MarcaCC { get; set; }
        string ModeloCC { get; set; }
        string VersaoCC { get; set; }
    }
}
