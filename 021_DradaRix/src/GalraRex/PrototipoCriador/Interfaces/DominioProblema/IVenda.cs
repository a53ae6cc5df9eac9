using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>
    /// Venda (nota fiscal de serviço): a movimentação com o intermediário, o cliente (tomador), o
    /// número e a série da nota e os seus totais e impostos.
    /// </summary>
    public interface IVenda : IMovimentacao
    {
        IEmpresa Intermediario { get; set; }
        ICliente Cliente { get; set; }
        long NumeroNota { get; set; }
        string SerieNota { get; set; }
        double ValorTotal { get; set; }
        double BaseCalculo { get; set; }
        double ValorIss { get; set; }
        double ValorPis { get; set; }
        double ValorCofins { get; set; }
        double ValorDescontoServico { get; set; }
    }
}
