/*
 * Declares the database providers a catalogue entry can name. Each getter returns a new instance,
 * and equality in the base class compares ids, so separate Npgsql instances are equal.
 */
namespace SabreFramework.Enumeradores.Persistencia
{
    /// <summary>
    /// The database providers a catalogue entry can name.
    /// </summary>
    public class EnumeradorProvedorBancoDados : EnumeradorAbstrato<EnumeradorProvedorBancoDados>
    {
        public EnumeradorProvedorBancoDados() : base(0) { }

        public EnumeradorProvedorBancoDados(object id, string descricao) : base(id, descricao) { }

        public static EnumeradorProvedorBancoDados Npgsql
        {
            get { return new EnumeradorProvedorBancoDados(1, "Npgsql"); }
        }
    }
}
