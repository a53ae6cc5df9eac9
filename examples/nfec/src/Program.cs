/*
 * Runs the component once through every call, printing each reply, against a folder emptied on
 * each run. Each step feeds on earlier results: the key comes from the generated id, the receipt
 * from the lot reply, and the protocol from the consultation. That makes the order fixed. Between
 * the cadastro lookup and the e-mail, the registry CNPJ is switched to the customer's and then set
 * back.
 */
using System;
using System.IO;
using Microsoft.Win32;
using nfec;

namespace ExemploNfec
{
    /// <summary>
    /// Example: the VB6 host's part. It prepares this machine (AmbienteNfe), creates the component
    /// and calls it in the host's order: status, certificate, issue, sign check, lot, receipt,
    /// consultation, correction letter, register lookup, the customer's side (notes issued to it,
    /// manifestation, download), e-mail, cancellation, number voiding, a lot with a wrong total,
    /// cancellation by protocol and a DPEC in contingency. Run it under Xvfb with MONO_IOMAP=all
    /// (the component builds Windows paths).
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "nfec-exemplo");
            // Deletes the previous run's folder so its files cannot mix with this run's output.
            if (Directory.Exists(pasta)) Directory.Delete(pasta, true);

            using (AmbienteNfe ambiente = new AmbienteNfe(pasta))
            {
                // VB6: Set nfe = CreateObject("nfec.nfecsharp")
                nfecsharp nfe = new nfecsharp();

                Console.WriteLine("Status do servico: " + nfe.NfeStatusServico());
                Console.WriteLine("Certificado valido ate: " + nfe.DataCertificado());

                string id = Host.GeraNotaDoisItens(nfe, 1, true);
                // The key is the id without its first three characters; the full id is still
                // needed for file names and for the Id attribute searched at 54.
                string chave = id.Substring(3);
                string assinado = ambiente.Arquivo(@"arquivos\assinado\" + id + "-assinado.xml");
                Console.WriteLine("NF-e " + chave + ", assinatura valida: " + nfe.ValidaAssinaturaDigital(assinado));

                string envio = nfe.NfeAutorizacao(nfe.GerarLote(assinado, 1));
                Console.WriteLine("Envio do lote: " + envio);
                // The part of the send reply after '#' is the value passed on. If a reply has no
                // '#', IndexOf gives -1 and Substring(0) passes the whole reply.
                Console.WriteLine("Retorno do lote: " + nfe.NfeRetAutorizacao(envio.Substring(envio.IndexOf('#') + 1)));

                string consulta = nfe.NfeConsulta(chave);
                // This protocol is taken after '#' in the same way, and is reused by both
                // cancellation events and by the cancellation at 72.
                string nProt = consulta.Substring(consulta.IndexOf('#') + 1);
                Console.WriteLine("Consulta: " + consulta);

                // The zzz format appends the local UTC offset as ±hh:mm; GeraManifestacao at 52
                // gets the same format.
                Console.WriteLine("Carta de correcao: " + nfe.GeraCCe(chave, "1", "110110", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"), "Endereco de entrega: Rua B, 20"));
                Console.WriteLine("Cadastro do cliente: " + nfe.NfeConsultaCadastro("SP", "33.009.911/0025-06"));

                // The customer's installation of the component: the same calls under its CNPJ.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true)) key.SetValue("CNPJ", Host.CnpjCliente);
                Console.WriteLine("Notas contra o cliente: " + nfe.ConsultaDest("0", "0", "0"));
                Console.WriteLine("Confirmacao da operacao: " + nfe.GeraManifestacao(chave, "1", "210200", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"), ""));
                string baixada = nfe.DonwloadNFe(chave, "");
                Console.WriteLine("Download: " + baixada + ", " + (File.ReadAllText(baixada).Contains("Id=\"" + id + "\"") ? "com a NF-e " + id : "sem a NF-e"));
                // Puts back the CNPJ that the remaining calls run under, after the customer-side
                // calls.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true)) key.SetValue("CNPJ", "11222333000181");

                // Characters 2–5 of the key are its year and month (YYMM), so "20" + YYMM names
                // the folder the procNFe file is read from.
                string procNFe = ambiente.Arquivo(@"arquivos\procNFe\20" + chave.Substring(2, 4) + @"\" + chave + "-procNFe.xml");
                Console.WriteLine("E-mail enviado: " + nfe.EnviaEmail(new[] { "compras@cliente.com.br" }, "NF-e " + chave, "<p>Segue a NF-e.</p>", procNFe, ""));
                // Prints only the Subject, To and attachment filename lines of each message found
                // under "new".
                foreach (string mensagem in Directory.GetFiles(Path.Combine(ambiente.PastaCorreio, "new")))
                    Console.WriteLine("Recebido pelo servidor SMTP: " + string.Join(" | ", Array.FindAll(File.ReadAllLines(mensagem), l => l.StartsWith("Subject:") || l.StartsWith("To:") || l.Contains("filename="))));

                Console.WriteLine("Cancelamento: " + nfe.NfeCancelamentoEvento("1", chave, "1", nProt, "Pedido cancelado pelo cliente"));
                // Same note and protocol as the first cancellation; only the event sequence
                // changes from 1 to 2.
                Console.WriteLine("Segundo cancelamento: " + nfe.NfeCancelamentoEvento("2", chave, "1", nProt, "Pedido cancelado pelo cliente"));
                Console.WriteLine("Inutilizacao: " + nfe.NfeInutilizacao(DateTime.Now.Year.ToString(), "20", "25", "Numeracao pulada por falha no sistema"));
                // The range 1 to 5 includes note 1, which was sent for authorization at 38.
                Console.WriteLine("Inutilizacao de faixa com nota autorizada: " + nfe.NfeInutilizacao(DateTime.Now.Year.ToString(), "1", "5", "Numeracao pulada por falha no sistema"));

                // The extra argument sets the note's total to 31.00, which the printed label
                // treats as wrong for its two items.
                string errada = Host.GeraNotaDoisItens(nfe, 2, true, "31.00");
                envio = nfe.NfeAutorizacao(nfe.GerarLote(ambiente.Arquivo(@"arquivos\assinado\" + errada + "-assinado.xml"), 2));
                Console.WriteLine("Lote com total errado: " + nfe.NfeRetAutorizacao(envio.Substring(envio.IndexOf('#') + 1)));

                string[] nota = Host.NotaAutorizada(nfe, ambiente, 3);
                // Pairs note 3's key with note 1's protocol; the next line uses note 3's own
                // protocol.
                Console.WriteLine("Cancelamento com outro protocolo: " + nfe.NfeCancelamento(nota[0], nProt, "Pedido cancelado pelo cliente"));
                Console.WriteLine("Cancelamento pelo protocolo: " + nfe.NfeCancelamento(nota[0], nota[1], "Pedido cancelado pelo cliente"));

                // Contingency: the lot of NF-e 4 is declared in a DPEC instead of being sent.
                id = Host.GeraNotaDoisItens(nfe, 4, true);
                Console.WriteLine("DPEC: " + nfe.GeraDPEC(nfe.GerarLote(ambiente.Arquivo(@"arquivos\assinado\" + id + "-assinado.xml"), 4)));
                // The signed copy is read at 79 from the assinado folder under the same
                // "-assinado" naming as the notes at 35.
                Console.WriteLine("Assinatura da DPEC: " + nfe.AssinarArquivoXML(ambiente.Arquivo(@"arquivos\000000000004-env-dpec.xml"), "infDPEC"));
                string dpec = nfe.RecepcaoDPEC(ambiente.Arquivo(@"arquivos\assinado\000000000004-env-dpec-assinado.xml"));
                Console.WriteLine("Envio da DPEC: " + dpec);
                // The DPEC is consulted twice: first by the value after '#' in the send reply,
                // then by note 4's key.
                Console.WriteLine("Consulta da DPEC pelo registro: " + nfe.DPECConsulta(dpec.Substring(dpec.IndexOf('#') + 1)));
                Console.WriteLine("Consulta da DPEC pela chave: " + nfe.DPECConsulta(id.Substring(3)));
                Console.WriteLine("Arquivos em " + pasta);
            }
        }
    }
}
