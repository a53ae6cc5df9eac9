using GalraRex.DominioProblema.Papel;
using System;

namespace GalraRex.DominioProblema.Financeiro
{
    /// <summary>
    /// Situação de um título financeiro. Pendente é o mesmo que Aberto e NaoEncontrado o mesmo
    /// que NãoEncontrado (grafias de telas diferentes).
    /// </summary>
    public enum EStatusTituloFinanceiro
    {
        Aberto = 0,
        Pendente = Aberto,
        Baixado = 1,
        Descontado = 2,
        NãoEncontrado = 3,
        NaoEncontrado = NãoEncontrado
    }

    /// <summary>
    /// Caixa em que se lança um movimento: o diário (do operador) ou o geral.
    /// </summary>
    public enum ETipoCaixa
    {
        Diario = 0,
        Geral = 1
    }

    /// <summary>
    /// Título a receber (ou a pagar) do financeiro do ERP.
    /// </summary>
    public class TituloFinanceiro
    {
        public TituloFinanceiro()
        {
            Cliente = new Cliente();
        }

        public long Codigo { get; set; }
        public long NumeroDocumento { get; set; }
        public Cliente Cliente { get; set; }
        public EStatusTituloFinanceiro Status { get; set; }
        public long CodigoEmpresa { get; set; }
        public DateTime DataEmissao { get; set; }
        public DateTime DataVencimento { get; set; }
        public DateTime DataPagamento { get; set; }
        public double Valor { get; set; }
        public double ValorPago { get; set; }
        public double ValorJuros { get; set; }
        public double ValorDesconto { get; set; }
    }

    /// <summary>
    /// Lançamento num caixa (diário ou geral).
    /// </summary>
    public class MovimentoCaixa
    {
        public long Codigo { get; set; }
        public ETipoCaixa TipoCaixa { get; set; }
        public long CodigoEmpresa { get; set; }
        public long CodigoUsuario { get; set; }
        public DateTime Data { get; set; }
        public long NumeroDocumento { get; set; }
        public string Historico { get; set; }
        public double Valor { get; set; }
    }

    /// <summary>
    /// Tipo de documento dos títulos financeiros (boleto, duplicata...).
    /// </summary>
    public class TipoDocumento
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
    }
}
