using System;

namespace SPED.PrototipoCriador.Uteis
{
    /// <summary>
    /// The four running totals of block E, kept by the data service while it writes blocks C and D:
    /// ICMS debits (E110), ICMS credits (E100), IPI debits (E520) and IPI credits (E500). The other
    /// names are the ones each record adds under, and stand for one of the four.
    /// </summary>
    public enum TotalizadoresBlocoE
    {
        E100,
        E110,
        E500,
        E520,
        TOTAL_BICMS_OD_V = E110,
        TotalDebitoRegistroC300 = E110,
        DebitoOutrosES = E110,
        TOTAL_BICMS_P_F = E100,
        TotalCreditoRegistroC300 = E100,
        CreditoOutrosES = E100,
        TOTAL_VLR_IPI_OD_V = E520,
        TOTAL_VLR_IPI_P_F = E500
    }

    /// <summary>Key of an E510 total: CFOP and IPI CST.</summary>
    public class IdentificadorItemE510
    {
        public IdentificadorItemE510(string cfop, string cstIpi)
        {
            Cfop = cfop;
            CstIpi = cstIpi;
        }

        public string Cfop { get; private set; }
        public string CstIpi { get; private set; }

        public override bool Equals(object obj)
        {
            var outro = obj as IdentificadorItemE510;
            return outro != null && outro.Cfop == Cfop && outro.CstIpi == CstIpi;
        }

        public override int GetHashCode()
        {
            return (Cfop + "|" + CstIpi).GetHashCode();
        }
    }

    /// <summary>Amounts of an E510 total: IPI and its base.</summary>
    public class ValorItemE510
    {
        public ValorItemE510(double valorIpi, double valorBcipi)
        {
            ValorIpi = valorIpi;
            ValorBcipi = valorBcipi;
        }

        public double ValorIpi { get; set; }
        public double ValorBcipi { get; set; }
    }
}
