using System;

namespace MivoZa.DominioProblema.Movimentações
{
    /// <summary>
    /// Filtro dos boletos gerados: configuração, período de vencimento, cliente e documento
    /// (os valores zerados não filtram).
    /// </summary>
    public class ConsultaBoletos
    {
        public long CodigoConfiguracao { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public long CodigoCliente { get; set; }
        public long NumeroDocumento { get; set; }
    }

    /// <summary>
    /// Filtro das remessas de boletos geradas num período.
    /// </summary>
    public class ConsultaRemessa
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
    }

    /// <summary>
    /// Filtro dos títulos a pagar: qual data ("Entrada", "Emissão", "Vencimento", "Prorrogação",
    /// "Previsão") no período, e se com ou sem remessa.
    /// </summary>
    public class ConsultaPagamento
    {
        public string TipoData { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public string FiltroRemessa { get; set; }
    }
}
