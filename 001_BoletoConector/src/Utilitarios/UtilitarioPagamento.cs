/*
 * Writes a payment remittance file (.rem) from PagamentoAdapter items with PagamentoNet.
 * GerarRemessa ensures the output directory exists, picks the layout from
 * configuracao.LeiauteRemessa and converts each adapter into a Pagamento. PagamentoArquivoRemessa
 * then writes the payments to the file stream with the configured bank, beneficiary and sequence
 * number. Failures come back as a Retorno instead of an exception.
 */
using BoletoConector.Adapters;
using BoletoNet;
using PagamentoNet;
using SabreFramework.DominioProblema;
using System;
using System.Collections.Generic;
using System.IO;

namespace BoletoConector.Utilitarios
{
    public abstract class UtilitarioPagamento
    {
        #region Métodos públicos

        public static Retorno GerarRemessa(List<PagamentoAdapter> pagamentos, ConfiguracaoAdapter configuracao, string nomeArquivo)
        {
            try
            {
                if (!Directory.Exists(configuracao.DiretorioArquivoRemessa))
                    Directory.CreateDirectory(configuracao.DiretorioArquivoRemessa);

                PagamentoArquivoRemessa arquivoRemessa;
                // Matching is exact and case-sensitive: "cnab240" or any unknown value becomes
                // TipoArquivo.Outro.
                switch (configuracao.LeiauteRemessa)
                {
                    case "CNAB240":
                        arquivoRemessa = new PagamentoArquivoRemessa(TipoArquivo.CNAB240);
                        break;
                    case "CNAB400":
                        arquivoRemessa = new PagamentoArquivoRemessa(TipoArquivo.CNAB400);
                        break;
                    case "CBR643":
                        arquivoRemessa = new PagamentoArquivoRemessa(TipoArquivo.CBR643);
                        break;
                    default:
                        arquivoRemessa = new PagamentoArquivoRemessa(TipoArquivo.Outro);
                        break;
                }

                // Directory "remessas" with nomeArquivo "lote1" gives "remessas\lote1.rem"; an
                // existing file at that path is overwritten by the StreamWriter.
                string nomeAQrquivo = configuracao.DiretorioArquivoRemessa + "\\" + nomeArquivo + ".rem";
                StreamWriter streamWriter = new StreamWriter(nomeAQrquivo);
                // The remittance writer closes the stream on success; disposing the writer would flush
                // into the closed stream, so only the stream is disposed here.
                using (streamWriter.BaseStream)
                {

                Pagamentos _pagamentos = new Pagamentos();
                // The beneficiary is wrapped in a PagamentoAdapter with Pagador set to it, so the
                // same adaptation utility can build the cedente.
                PagamentoAdapter cedente = new PagamentoAdapter
                {
                    Pagador = configuracao.Beneficiario,
                    CodigoBanco = configuracao.CodigoBanco
                };

                Pagamento novoPagamento;
                // This single Remessa, with type "1" and occurrence "01", is assigned to every
                // payment in the loop.
                var remessa = new Remessa();
                {
                    remessa.TipoDocumento = "1";
                    remessa.CodigoOcorrencia = "01";
                }

                foreach ( var item in pagamentos)
                {
                    novoPagamento = UtilitarioAdaptacaoPagamento.ObterPagamentoNet(item);

                    novoPagamento.Remessa = remessa;
                    _pagamentos.Add(novoPagamento);
                }
                // The sequence number goes through ToString and int.Parse; a value that is not an
                // integer throws FormatException, which the catch below turns into a failed
                // Retorno.
                arquivoRemessa.GerarArquivoRemessaPagamento("0", new Banco(configuracao.CodigoBanco), UtilitarioAdaptacaoPagamento.ObterCedentePreenchido(cedente), _pagamentos, streamWriter.BaseStream, int.Parse(configuracao.SequenciaArquivoRemessa.ToString()));
                return new Retorno(true); 
                }
            }
            catch (Exception e)
            {
                // Directory, file, conversion and parse errors all end here, and only the
                // exception message is kept.
                return new Retorno(false, e.Message);
            }
        }
        #endregion
    }
}
