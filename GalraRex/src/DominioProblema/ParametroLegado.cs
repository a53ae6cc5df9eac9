using GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace GalraRex.DominioProblema
{
    /// <summary>The legacy parameters the host puts in the session under "ParametroLegado".</summary>
    public class ParametroLegado : IParametroLegado
    {
        public int CasasDecimaisEstoque { get; set; }
        public int CasasDecimaisCusto { get; set; }
        public int CasasDecimaisVenda { get; set; }
        public bool BaixaEstoqueNegativo { get; set; }
    }
}
