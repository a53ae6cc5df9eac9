namespace SabreFramework.Enumeradores.Persistencia
{
    /// <summary>
    /// The database servers a catalogue entry can name.
    /// </summary>
    public class EnumeradorBaseDados : EnumeradorAbstrato<EnumeradorBaseDados>
    {
        public EnumeradorBaseDados() : base(0) { }

        public EnumeradorBaseDados(object id, string descricao) : base(id, descricao) { }

        public static EnumeradorBaseDados PostgreSql
        {
            get { return new EnumeradorBaseDados(1, "PostgreSql"); }
        }
    }
}
