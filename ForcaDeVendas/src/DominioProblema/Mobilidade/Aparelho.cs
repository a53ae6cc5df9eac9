using System;
using SabreFramework.DominioProblema;

namespace ForcaDeVendas.DominioProblema.Mobilidade
{
    /// <summary>A mobile device known by its authentication key; only an active one (Status) may synchronise.</summary>
    [Serializable]
    public class Aparelho : ObjetoPersistente
    {
        public Aparelho()
        {
            Configuracao = new Configuracao();
        }

        public string ChaveAutenticacao { get; set; }
        public string Modelo { get; set; }
        public bool Status { get; set; }
        public Configuracao Configuracao { get; set; }
    }

    /// <summary>The company's sales-force settings in the middleware.</summary>
    [Serializable]
    public class Configuracao : ObjetoPersistente
    {
        public long CodigoEmpresa { get; set; }
        /// <summary>Minutes between two synchronisations of a device.</summary>
        public int IntervaloSincronizacao { get; set; }
        public int NumeroDiasConsiderarMovimentacoes { get; set; }
        public DateTime DataAlteracao { get; set; }
    }

    /// <summary>Version of the application on the device.</summary>
    [Serializable]
    public class VersaoProdutos
    {
        public string Versao { get; set; }
        public DateTime DataVersao { get; set; }
    }
}
