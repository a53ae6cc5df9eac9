namespace GalraRex.NFSe.DominioProblema
{
    /// <summary>
    /// Identifies an issued NFS-e by number, issuer CPF/CNPJ, municipal registration and
    /// municipality code.
    /// </summary>
    public class IdentificacaoNfse
    {

        private string _numero;
        private CpfCnpj _cpfCnpj;
        private string _incricaoMunicipal;
        private string _codigoMunicipio;

        public IdentificacaoNfse()
        {
            // CpfCnpj is created here so it starts non-null. Numero, IncricaoMunicipal and
            // CodigoMunicipio start as null.
            _cpfCnpj = new CpfCnpj();
        }
        
        /// <summary>
        /// Número da NFS-e tamanho mínimo 1 tamanho máximo 16
        /// </summary>
        public string Numero
        {
            // The setter does not check the 1 to 16 length, so the caller must enforce it.
            get { return _numero; }
            set { _numero = value; }
        }
        /// <summary>
        /// CPF/CNPJ de quem emitiu a NFS-e
        /// </summary>
        public CpfCnpj CpfCnpj
        {
            get { return _cpfCnpj; }
            set { _cpfCnpj = value; }
        }
        /// <summary>
        /// Incrição municipal de quem emitiu a NFS-e
        /// </summary>
        public string IncricaoMunicipal
        {
            get { return _incricaoMunicipal; }
            set { _incricaoMunicipal = value; }
        }
        /// <summary>
        /// Código do município que emitiu a NFS-e. Pode usar tabelas do IBGE no caso de município do Brasil ou a tabela da Receita Federal para caso de município no exterior, tamanho mínimo 1 tamanho máximo 7
        /// </summary>
        public string CodigoMunicipio
        {
            // The setter does not check the 1 to 7 length, so the caller must enforce it.
            get { return _codigoMunicipio; }
            set { _codigoMunicipio = value; }
        }	
    
    }
}
