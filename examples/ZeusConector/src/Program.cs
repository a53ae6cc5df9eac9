/*
 * Runs one session against the connector inside an AmbienteZeus, whose disposal at the end stops
 * the SMTP server and the tax authority's service and clears the environment settings. The calls
 * go in order: service status, NFC-e, NF-e, e-mail of the NF-e's XML, then cancellation, and each
 * result is printed.
 */
using System;
using System.IO;
using ZeusConector;

namespace ExemploZeusConector
{
    /// <summary>Issues an NFC-e and an NF-e through the connector, against the tax authority's stand-in, e-mails the NF-e to the customer and cancels it.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first argument, if given, is the documents' folder; otherwise a folder under the
            // temp path is used.
            using (var ambiente = new AmbienteZeus(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "exemplo-zeus")))
            {
                // The configuration names the certificate that AmbienteZeus installed, by its
                // serial number.
                var configuracao = Host.Configuracao(ambiente.Certificado.SerialNumber);
                var conector = new ConectorZeusDFe();
                Console.WriteLine("Status: " + conector.NfeStatusServico(Host.Evento(configuracao)));

                var nfce = conector.GeraNFe(Host.Emissao(Host.Venda(65, 1), configuracao));
                Console.WriteLine("NFC-e: " + nfce.SitCodigo + " " + nfce.SitDescricao + " chave " + nfce.DocChaAcesso + " protocolo " + nfce.DocProtocolo + " - " + nfce.DocXMLDownload);

                var nfe = conector.GeraNFe(Host.Emissao(Host.Venda(55, 1), configuracao));
                Console.WriteLine("NF-e: " + nfe.SitCodigo + " " + nfe.SitDescricao + " chave " + nfe.DocChaAcesso + " protocolo " + nfe.DocProtocolo);

                Console.WriteLine("E-mail: " + conector.EnviaEmail(Host.Email(ambiente.PortaSmtp, nfe.DocXMLDownload)));
                // Each file the SMTP server stored under new/ is one received message; only its
                // Subject, To and attachment filename lines are printed.
                foreach (var mensagem in Directory.GetFiles(Path.Combine(ambiente.PastaCorreio, "new")))
                    Console.WriteLine("Recebido pelo servidor SMTP: " + string.Join(" | ", Array.FindAll(File.ReadAllLines(mensagem), l => l.StartsWith("Subject:") || l.StartsWith("To:") || l.Contains("filename="))));

                // Cancelling needs the NF-e's key and protocol from its authorisation, so it must
                // come after GeraNFe has returned them.
                var cancelamento = Host.Evento(configuracao, nfe.DocChaAcesso, nfe.DocProtocolo);
                cancelamento.EvexJust = "Venda desfeita a pedido do cliente";
                Console.WriteLine("Cancelamento: " + conector.NfeCancelamentoEvento(cancelamento));
            }
        }
    }
}
