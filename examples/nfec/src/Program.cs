using System;
using System.IO;
using nfec;

namespace ExemploNfec
{
    /// <summary>
    /// Example: the VB6 host's part. It prepares this machine (AmbienteNfe), creates the component
    /// and calls it in the host's order: status, certificate, issue, sign check, lot, receipt,
    /// consultation, correction letter, cancellation, number voiding. Run it under Xvfb with
    /// MONO_IOMAP=all (the component builds Windows paths).
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "nfec-exemplo");
            if (Directory.Exists(pasta)) Directory.Delete(pasta, true);

            using (AmbienteNfe ambiente = new AmbienteNfe(pasta))
            {
                // VB6: Set nfe = CreateObject("nfec.nfecsharp")
                nfecsharp nfe = new nfecsharp();

                Console.WriteLine("Status do servico: " + nfe.NfeStatusServico());
                Console.WriteLine("Certificado valido ate: " + nfe.DataCertificado());

                string id = Host.GeraNotaDoisItens(nfe, 1, true);
                string chave = id.Substring(3);
                string assinado = ambiente.Arquivo(@"arquivos\assinado\" + id + "-assinado.xml");
                Console.WriteLine("NF-e " + chave + ", assinatura valida: " + nfe.ValidaAssinaturaDigital(assinado));

                string envio = nfe.NfeAutorizacao(nfe.GerarLote(assinado, 1));
                Console.WriteLine("Envio do lote: " + envio);
                Console.WriteLine("Retorno do lote: " + nfe.NfeRetAutorizacao(envio.Substring(envio.IndexOf('#') + 1)));

                string consulta = nfe.NfeConsulta(chave);
                Console.WriteLine("Consulta: " + consulta);

                Console.WriteLine("Carta de correcao: " + nfe.GeraCCe(chave, "1", "110110", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"), "Endereco de entrega: Rua B, 20"));
                Console.WriteLine("Cancelamento: " + nfe.NfeCancelamentoEvento("1", chave, "1", consulta.Substring(consulta.IndexOf('#') + 1), "Pedido cancelado pelo cliente"));
                Console.WriteLine("Inutilizacao: " + nfe.NfeInutilizacao(DateTime.Now.Year.ToString(), "20", "25", "Numeracao pulada por falha no sistema"));
                Console.WriteLine("Arquivos em " + pasta);
            }
        }
    }
}
