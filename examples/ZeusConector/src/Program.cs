using System;
using System.IO;
using ZeusConector;

namespace ExemploZeusConector
{
    /// <summary>Issues an NFC-e and an NF-e through the connector, against the tax authority's stand-in, and cancels the NF-e.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var ambiente = new AmbienteZeus(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "exemplo-zeus")))
            {
                var configuracao = Host.Configuracao(ambiente.Certificado.SerialNumber);
                var conector = new ConectorZeusDFe();
                Console.WriteLine("Status: " + conector.NfeStatusServico(Host.Evento(configuracao)));

                var nfce = conector.GeraNFe(Host.Emissao(Host.Venda(65, 1), configuracao));
                Console.WriteLine("NFC-e: " + nfce.SitCodigo + " " + nfce.SitDescricao + " chave " + nfce.DocChaAcesso + " protocolo " + nfce.DocProtocolo + " - " + nfce.DocXMLDownload);

                var nfe = conector.GeraNFe(Host.Emissao(Host.Venda(55, 1), configuracao));
                Console.WriteLine("NF-e: " + nfe.SitCodigo + " " + nfe.SitDescricao + " chave " + nfe.DocChaAcesso + " protocolo " + nfe.DocProtocolo);

                var cancelamento = Host.Evento(configuracao, nfe.DocChaAcesso, nfe.DocProtocolo);
                cancelamento.EvexJust = "Venda desfeita a pedido do cliente";
                Console.WriteLine("Cancelamento: " + conector.NfeCancelamentoEvento(cancelamento));
            }
        }
    }
}
