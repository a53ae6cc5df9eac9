namespace GalraRex.NFSe.DominioProblema
{
    /// <summary>
    /// Holds NFS-e amounts. Nothing here computes ValorIss or ValorLiquidoNfse; the caller sets
    /// them.
    /// </summary>
    public class ValoresNfse
    {
  
        /// <summary>
        /// The amounts are double, so sums may carry binary rounding error.
        /// </summary>
        double _baseCalculo;
        double _aliquota;
        double _valorIss;
        double _valorLiquidoNfse;

        /// <summary>
        /// Valor total dos serviços prestados
        /// </summary>
        public double BaseCalculo
        {
            get { return _baseCalculo; }
            set { _baseCalculo = value; }
        }
        
        /// <summary>
        /// Aliquota do iss em %
        /// </summary>
        public double Aliquota
        {
            // Given in percent, so 5 means 5%. For example, a base of 1000 at 5 gives an ISS of
            // 1000 × 5 / 100 = 50.
            get { return _aliquota; }
            set { _aliquota = value; }
        }
        
        /// <summary>
        /// Valor do iss
        /// </summary>
        public double ValorIss
        {
            get { return _valorIss; }
            set { _valorIss = value; }
        }

        /// <summary>
        /// Valor líquido da Nfse
        /// </summary>
        public double ValorLiquidoNfse
        {
            get { return _valorLiquidoNfse; }
            set { _valorLiquidoNfse = value; }
        }

    }
}
