using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace GalraRex.DominioProblema.Movimentacao
{
    /// <summary>Venda (nota fiscal de serviço): o cabeçalho da movimentação com o cliente, a nota e os totais.</summary>
    [Serializable]
    public class Venda : CabecalhoMovimentacao, IVenda
    {
        public IEmpresa Intermediario { get; set; }
        public ICliente Cliente { get; set; }
        public long NumeroNota { get; set; }
        public string SerieNota { get; set; }
        public double ValorTotal { get; set; }
        public double BaseCalculo { get; set; }
        public double ValorIss { get; set; }
        public double ValorPis { get; set; }
        public double ValorCofins { get; set; }
        public double ValorDescontoServico { get; set; }
    }
}
