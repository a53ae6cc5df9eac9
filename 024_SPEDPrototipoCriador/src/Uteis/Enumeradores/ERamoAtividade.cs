using SabreFramework.Enumeradores;

namespace SPED.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>The company's line of business; the id is the IND_ATIV field of record 0000.</summary>
    public class ERamoAtividade : EnumeradorAbstrato<ERamoAtividade>
    {
        public ERamoAtividade(object id, string descricao) : base(id, descricao) { }

        public static ERamoAtividade INDUSTRIAL
        {
            get { return new ERamoAtividade(0, "Industrial ou equiparado a industrial"); }
        }

        public static ERamoAtividade OUTROS
        {
            get { return new ERamoAtividade(1, "Outros"); }
        }
    }
}
