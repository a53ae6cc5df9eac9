/*
 * Declares the five value types a parameter can have. Each getter returns a new instance with a
 * numeric id and a description, and the base class compares ids by number, so two instances of the
 * same item are equal. ObtenhaTodos finds all five by reflection over these static properties.
 */
namespace SabreFramework.Enumeradores.DominioProblema
{
    /// <summary>
    /// The type of a value of an application parameter; the properties file keeps its id.
    /// </summary>
    public class EnumeradorTipoValorParametro : EnumeradorAbstrato<EnumeradorTipoValorParametro>
    {
        public EnumeradorTipoValorParametro() : base(0) { }

        public EnumeradorTipoValorParametro(object id, string descricao) : base(id, descricao) { }

        public static EnumeradorTipoValorParametro Texto { get { return new EnumeradorTipoValorParametro(1, "Texto"); } }
        public static EnumeradorTipoValorParametro Inteiro { get { return new EnumeradorTipoValorParametro(2, "Inteiro"); } }
        public static EnumeradorTipoValorParametro Decimal { get { return new EnumeradorTipoValorParametro(3, "Decimal"); } }
        public static EnumeradorTipoValorParametro Data { get { return new EnumeradorTipoValorParametro(4, "Data"); } }
        public static EnumeradorTipoValorParametro Logico { get { return new EnumeradorTipoValorParametro(5, "Lógico"); } }
    }
}
