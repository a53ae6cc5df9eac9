/*
 * Holds a declaration's amounts and rate as doubles behind plain get/set properties with no
 * checks, so negative or unrounded values pass through unchanged, and each one starts at zero. The
 * XML mapper formats the values it writes with two decimals and a period separator, e.g. 1234.5
 * becomes "1234.50", so rounding to cents happens only on output.
 */
namespace GalraRex.NFSe.DominioProblema
{
    public class ValoresDeclaracaoServico
    {
        /// <summary>
        /// Always written by the mapper, even when zero, as "0.00".
        /// </summary>
        private double _valorServicos;
        private double _valorDeducoes;
        private double _valorPis;
        private double _valorCofins;
        private double _valorInss;
        private double _valorIr;
        private double _valorCsll;
        private double _outrasRetencoes;
        private double _valorIss;
        /// <summary>
        /// Written as Aliquota only when the provider is not flagged as Simples Nacional; the
        /// stored number is output as is with two decimals and no scaling.
        /// </summary>
        private double _aliquota;
        private double _descontoIncondicionado;
        private double _descontoCondicionado;


        public double ValorServicos
        {
            get { return _valorServicos; }
            set { _valorServicos = value; }
        }

        public double ValorDeducoes
        {
            get { return _valorDeducoes; }
            set { _valorDeducoes = value; }
        }

        public double ValorPis
        {
            get { return _valorPis; }
            set { _valorPis = value; }
        }

        public double ValorCofins
        {
            get { return _valorCofins; }
            set { _valorCofins = value; }
        }

        public double ValorInss
        {
            get { return _valorInss; }
            set { _valorInss = value; }
        }

        public double ValorIr
        {
            get { return _valorIr; }
            set { _valorIr = value; }
        }

        public double ValorCsll
        {
            get { return _valorCsll; }
            set { _valorCsll = value; }
        }

        public double OutrasRetencoes
        {
            get { return _outrasRetencoes; }
            set { _outrasRetencoes = value; }
        }

        public double ValorIss
        {
            get { return _valorIss; }
            set { _valorIss = value; }
        }

        public double Aliquota
        {
            get { return _aliquota; }
            set { _aliquota = value; }
        }

        public double DescontoIncondicionado
        {
            get { return _descontoIncondicionado; }
            set { _descontoIncondicionado = value; }
        }

        public double DescontoCondicionado
        {
            get { return _descontoCondicionado; }
            set { _descontoCondicionado = value; }
        }

    }
}
