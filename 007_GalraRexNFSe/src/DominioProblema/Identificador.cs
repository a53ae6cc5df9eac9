namespace GalraRex.NFSe.DominioProblema
{
    /// <summary>
    /// Identification of a party (provider, taker, intermediary): its CPF/CNPJ and municipal
    /// registration. CpfCnpj starts as a new instance.
    /// </summary>
    public class Identificador
    {
        private CpfCnpj _cpfCnpj = new CpfCnpj();
        private string _incricaoMunicipal;

        public CpfCnpj CpfCnpj { get { return _cpfCnpj; } set { _cpfCnpj = value; } }
        public string IncricaoMunicipal { get { return _incricaoMunicipal; } set { _incricaoMunicipal = value; } }
    }
}
