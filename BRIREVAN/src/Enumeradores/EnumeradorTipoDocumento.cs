using SabreFramework.Enumeradores;

namespace BRIREVAN.Enumeradores
{
    /// <summary>The kinds of digital document; the ids are int (the creators switch on them).</summary>
    public class EnumeradorTipoDocumento : EnumeradorAbstrato<EnumeradorTipoDocumento>
    {
        public EnumeradorTipoDocumento(int id, string descricao) : base(id, descricao) { }

        public static EnumeradorTipoDocumento SPED_FISCAL_ICMS
        {
            get { return new EnumeradorTipoDocumento(1, "SPED Fiscal ICMS/IPI"); }
        }

        public static EnumeradorTipoDocumento SPED_FISCAL_PISCOFINS
        {
            get { return new EnumeradorTipoDocumento(10, "SPED Fiscal PIS/COFINS"); }
        }
    }
}
