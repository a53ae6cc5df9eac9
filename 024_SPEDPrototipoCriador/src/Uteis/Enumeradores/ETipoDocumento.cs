using SabreFramework.Enumeradores;

namespace SPED.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Which SPED file is being generated; the description is the name the services compare.</summary>
    public class ETipoDocumento : EnumeradorAbstrato<ETipoDocumento>
    {
        public ETipoDocumento(object id, string descricao) : base(id, descricao) { }

        public static ETipoDocumento ICMSIPI
        {
            get { return new ETipoDocumento(1, "ICMSIPI"); }
        }

        public static ETipoDocumento PISCOFINS
        {
            get { return new ETipoDocumento(2, "PISCOFINS"); }
        }
    }
}
