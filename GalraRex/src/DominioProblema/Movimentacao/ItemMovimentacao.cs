using System;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace GalraRex.DominioProblema.Movimentacao
{
    /// <summary>Item de uma movimentação: o produto (ou serviço) e a sua alíquota de ISS/ICMS.</summary>
    [Serializable]
    public class ItemMovimentacao : IItemMovimentacao
    {
        public IProduto Produto { get; set; }
        public double PorcentagemIssIcms { get; set; }
    }
}
