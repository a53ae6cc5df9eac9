/*
 * Reads a bank payment return file into RetornoAdapter records that carry both the slip view and a
 * PagamentoAdapter. It follows the same path as UtilitarioRetorno: ObterRetorno detects CNAB400 or
 * CNAB240 by line length, then the matching reader opens the file, parses it and maps each detail
 * in order. Errors come back as a RetornoConsulta message. The CNAB400 path parses with
 * BoletoNet's ArquivoRetornoCNAB400 and builds the slip through
 * UtilitarioRetorno.ObterBoletoCNAB400Adapter. The CNAB240 path parses with
 * PagamentoNet.ArquivoRetornoPagamento and reuses UtilitarioRetorno.ObterRetornosCNAB240Adapter
 * for each detail before attaching the payment.
 */
using BoletoNet;
using BoletoConector.Adapters;
using SabreFramework.DominioProblema;
using SabreFramework.Excecoes;
using SabreFramework.Utilitarios;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BoletoConector.Utilitarios
{
    public abstract class UtilitarioRetornoPagamento
    {
        #region CNAB400

        /// <summary>
        /// Uses the same mapping as the beneficiary in UtilitarioRetorno, but the result becomes
        /// the payment's Pagador. Code, check digit and name are empty, the CPF/CNPJ is cleaned,
        /// agency and account become text, and CodigoInscricao becomes TipoPessoa.
        /// </summary>
        private static BeneficiarioAdapter ObterCedenteCNAB400Adapter(BoletoNet.DetalheRetorno detalhe)
        {
            BeneficiarioAdapter cedenteAdapter = new BeneficiarioAdapter();
            cedenteAdapter.CodigoBeneficiario = "";
            cedenteAdapter.DvBeneficiario = "";
            cedenteAdapter.Nome = "";
            cedenteAdapter.CpfCnpj = UtilitarioTexto.RemoverCaracteresEspeciais(detalhe.NumeroInscricao);
            cedenteAdapter.CodigoAgencia = detalhe.AgenciaCobradora.ToString();
            cedenteAdapter.DvAgencia = detalhe.DACAgenciaCobradora.ToString();
            cedenteAdapter.NumeroContaCorrente = detalhe.ContaCorrente.ToString();
            cedenteAdapter.DvContaCorrente = detalhe.DACConta.ToString();
            cedenteAdapter.TipoPessoa = detalhe.CodigoInscricao;
            return cedenteAdapter;
        }

        /// <summary>
        /// Same table as in UtilitarioRetorno, used only when the configured bank code is 1. The
        /// Pagamento's Especie comes from this copy and the Boleto's from the other, so both tables
        /// must stay equal for the two to agree. For example, 13 gives 19, and any unlisted code
        /// gives 2.
        /// </summary>
        private static int ObterCodigoEscpecieBBCNAB240(int especie)
        {
            switch (especie)
            {
                case 10:
                    return 1;
                case 1:
                    return 2;
                case 12:
                    return 4;
                case 8:
                    return 7;
                case 2:
                    return 12;
                case 3:
                    return 16;
                case 5:
                    return 17;
                case 13:
                    return 19;
                case 15:
                    return 20;
                case 9:
                    return 26;
                case 26:
                    return 27;
                case 27:
                    return 28;
                case 25:
                    return 29;
                case 4:
                    return 2;
                case 6:
                    return 2;
                case 7:
                    return 2;
                case 11:
                    return 2;
                case 14:
                    return 2;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// The payer is the account holder read from the detail, and Favorecido gets only the name
        /// from NomeSacado. ValorDocumento takes the paid amount, not the title amount. A title of
        /// 100.00 paid with 98.00 therefore gives 98.00 here, while the Boleto built for the same
        /// detail keeps 100.00 as ValorDocumento.
        /// </summary>
        private static PagamentoAdapter ObterPagamentoCNAB400Adapter(BoletoNet.DetalheRetorno detalhe, int codigoBanco)
        {
            PagamentoAdapter pagamentoAdapter = new PagamentoAdapter();
            pagamentoAdapter.Pagador = ObterCedenteCNAB400Adapter(detalhe);
            pagamentoAdapter.Favorecido = new FavorecidoAdapter { Nome = detalhe.NomeSacado };
            pagamentoAdapter.CodigoBanco = detalhe.CodigoBanco;
            pagamentoAdapter.DataVencimento = detalhe.DataVencimento;
            // The configured bank code, not the detail's, decides whether the especie code is
            // translated first.
            if (codigoBanco == 1)
                pagamentoAdapter.Especie = UtilitarioBanco.ObterEspecieDocumento(codigoBanco, ObterCodigoEscpecieBBCNAB240(detalhe.Especie)).Sigla;
            else
                pagamentoAdapter.Especie = UtilitarioBanco.ObterEspecieDocumento(codigoBanco, detalhe.Especie).Sigla;
            pagamentoAdapter.NossoNumero = detalhe.NossoNumeroComDV;
            pagamentoAdapter.NumeroDocumento = detalhe.NumeroDocumento;
            pagamentoAdapter.ValorDocumento = double.Parse(detalhe.ValorPago.ToString());
            return pagamentoAdapter;
        }

        /// <summary>
        /// Applies the same per-detail mapping as UtilitarioRetorno's CNAB400 version, plus the
        /// Pagamento, giving one RetornoAdapter per detail in file order. JurosMora and ValorMulta
        /// are summed, so 1.00 and 0.50 give 1.50.
        /// </summary>
        private static List<RetornoAdapter> ObterRetornosCNAB400Adapter(List<BoletoNet.DetalheRetorno> detalhesRetorno, int codigoBanco)
        {
            List<RetornoAdapter> retornosAdapter = new List<RetornoAdapter>();
            foreach (BoletoNet.DetalheRetorno detalhe in detalhesRetorno)
            {
                RetornoAdapter retornoAdapter = new RetornoAdapter();
                retornoAdapter.CodigoOcorrencia = detalhe.CodigoOcorrencia;
                retornoAdapter.DescricaoOcorrencia = detalhe.DescricaoOcorrencia;
                retornoAdapter.DataOcorrencia = detalhe.DataOcorrencia;
                retornoAdapter.DataLiquidacao = detalhe.DataLiquidacao;
                retornoAdapter.DataCredito = detalhe.DataCredito;
                retornoAdapter.ValorAbatimento = double.Parse(detalhe.ValorAbatimento.ToString());
                retornoAdapter.ValorDescontos = double.Parse(detalhe.Descontos.ToString());
                retornoAdapter.ValorDespesas = double.Parse(detalhe.DespeasaDeCobranca.ToString());
                retornoAdapter.ValorJurosMulta = double.Parse((detalhe.JurosMora + detalhe.ValorMulta).ToString());
                retornoAdapter.ValorTaxas = double.Parse(detalhe.TarifaCobranca.ToString());
                retornoAdapter.ValorOutrasDespesas = double.Parse(detalhe.OutrasDespesas.ToString());
                retornoAdapter.ValorOutrosCreditos = double.Parse(detalhe.OutrosCreditos.ToString());
                retornoAdapter.ValorPago = double.Parse(detalhe.ValorPago.ToString());
                retornoAdapter.ValorTitulo = double.Parse(detalhe.ValorTitulo.ToString());
                retornoAdapter.Pagamento = ObterPagamentoCNAB400Adapter(detalhe, codigoBanco);
                // The record is also given as the slip (with its Beneficiario) that the screens and the conversion read.
                retornoAdapter.Boleto = UtilitarioRetorno.ObterBoletoCNAB400Adapter(detalhe, codigoBanco);
                retornosAdapter.Add(retornoAdapter);
            }
            return retornosAdapter;
        }

        /// <summary>
        /// The outer catch covers a file that cannot be opened, and the inner one closes the reader
        /// when parsing or mapping fails. A non-numeric carteira or nosso numero in the slip
        /// mapping ends here, and the whole file is reported as that message. This path makes no
        /// CPF/CNPJ check.
        /// </summary>
        private static RetornoConsulta<RetornoAdapter> ObterRetornoCNAB400(ConfiguracaoAdapter configuracao, String diretorioArquivo)
        {
            try
            {
                StreamReader streamReader = new StreamReader(diretorioArquivo);
                try
                {
                    ArquivoRetornoCNAB400 arquivoRetorno = new ArquivoRetornoCNAB400();
                    arquivoRetorno.LerArquivoRetorno(new Banco(configuracao.CodigoBanco), streamReader.BaseStream);
                    streamReader.Close();
                    return new RetornoConsulta<RetornoAdapter>(ObterRetornosCNAB400Adapter(arquivoRetorno.ListaDetalhe, configuracao.CodigoBanco));
                }
                catch (Exception ex)
                {
                    streamReader.Close();
                    return new RetornoConsulta<RetornoAdapter>(ex.Message);
                }
            }
            catch (Exception ex)
            {
                return new RetornoConsulta<RetornoAdapter>(ex.Message);
            }
        }
        #endregion CNAB400

        #region CNAB240

        /// <summary>
        /// Everything except the empty code and check digit comes from the file header attached to
        /// the detail, including Nome and TipoPessoa.
        /// </summary>
        private static BeneficiarioAdapter ObterCedenteCNAB240Adapter(BoletoNet.DetalheRetornoCNAB240 detalhe)
        {
            BeneficiarioAdapter cedenteAdapter = new BeneficiarioAdapter();

            cedenteAdapter.CodigoBeneficiario = "";
            cedenteAdapter.DvBeneficiario = "";
            cedenteAdapter.Nome = detalhe.HeaderArquivo.Nome;
            cedenteAdapter.CpfCnpj = UtilitarioTexto.RemoverCaracteresEspeciais(detalhe.HeaderArquivo.CpfCnpj);
            cedenteAdapter.CodigoAgencia = detalhe.HeaderArquivo.CodigoAgencia.ToString();
            cedenteAdapter.DvAgencia = detalhe.HeaderArquivo.DvAgencia.ToString();
            cedenteAdapter.NumeroContaCorrente = detalhe.HeaderArquivo.NumeroContaCorrente.ToString();
            cedenteAdapter.DvContaCorrente = detalhe.HeaderArquivo.DvContaCorrente.ToString();

            cedenteAdapter.TipoPessoa = detalhe.HeaderArquivo.TipoPessoa;

            return cedenteAdapter;
        }

        /// <summary>
        /// The header-based Pagador has its Nome replaced by SegmentoT.NomeSacado right after it is
        /// built, so the header name is not kept. ValorDocumento is the title value from SegmentoT,
        /// unlike the CNAB400 path, which uses the paid amount.
        /// </summary>
        private static PagamentoAdapter ObterPagamentoCNAB240Adapter(BoletoNet.DetalheRetornoCNAB240 detalhe)
        {
            PagamentoAdapter pagamentoAdapter = new PagamentoAdapter();
            pagamentoAdapter.Pagador = ObterCedenteCNAB240Adapter(detalhe);
            pagamentoAdapter.Pagador.Nome = detalhe.SegmentoT.NomeSacado;
            pagamentoAdapter.CodigoBanco = detalhe.SegmentoT.CodigoBanco;
            pagamentoAdapter.DataVencimento = detalhe.SegmentoT.DataVencimento;
            pagamentoAdapter.NossoNumero = detalhe.SegmentoT.NossoNumero;
            pagamentoAdapter.NumeroDocumento = detalhe.SegmentoT.NumeroDocumento;
            pagamentoAdapter.ValorDocumento = double.Parse(detalhe.SegmentoT.ValorTitulo.ToString());
            return pagamentoAdapter;
        }

        /// <summary>
        /// Produces one RetornoAdapter per payment detail, so the count matches the file: read as a
        /// slip record (occurrence, dates, values and the Boleto with its Beneficiario, which the
        /// screens and the conversion read), carrying its payment.
        /// </summary>
        private static List<RetornoAdapter> ObterRetornosCNAB240Adapter(List<PagamentoNet.DetalheRetornoPagamento> detalhesRetorno, int codigoBanco)
        {
            List<RetornoAdapter> retornosAdapter = new List<RetornoAdapter>();
            foreach (PagamentoNet.DetalheRetornoPagamento detalhe in detalhesRetorno)
            {
                // Each detail is wrapped in a one-element list so that UtilitarioRetorno's slip
                // mapping can be reused. Index 0 is the only result, and the Pagamento set on the
                // next line comes from the same detail.
                RetornoAdapter retornoAdapter = UtilitarioRetorno.ObterRetornosCNAB240Adapter(new List<BoletoNet.DetalheRetornoCNAB240> { detalhe }, codigoBanco)[0];
                retornoAdapter.Pagamento = ObterPagamentoCNAB240Adapter(detalhe);
                retornosAdapter.Add(retornoAdapter);
            }
            return retornosAdapter;
        }

        /// <summary>
        /// Parses with PagamentoNet.ArquivoRetornoPagamento instead of BoletoNet's CNAB240 reader;
        /// the open, close and error handling match the other readers.
        /// </summary>
        private static RetornoConsulta<RetornoAdapter> ObterRetornoCNAB240(ConfiguracaoAdapter configuracao, String diretorioArquivo)
        {
            try
            {
                StreamReader streamReader = new StreamReader(diretorioArquivo);
                try
                {
                    PagamentoNet.ArquivoRetornoPagamento arquivoRetorno = new PagamentoNet.ArquivoRetornoPagamento();
                    String cpfCnpjAjustado = configuracao.Beneficiario.CpfCnpj;
                    // Three zeros are prepended to a CPF/CNPJ under 12 characters, which takes an
                    // 11-character CPF to 14 characters for the header comparison.
                    if (configuracao.Beneficiario.CpfCnpj.Length < 12)
                        cpfCnpjAjustado = "000" + configuracao.Beneficiario.CpfCnpj;
                    arquivoRetorno.LerArquivoRetorno(new Banco(configuracao.CodigoBanco), streamReader.BaseStream);
                    streamReader.Close();
                    // Only the first detail's header is compared, as an exact string. A mismatch
                    // throws the message below and an empty list throws on the index; both are
                    // caught and returned as the result.
                    if (arquivoRetorno.ListaDetalhes[0].HeaderArquivo.CpfCnpj == cpfCnpjAjustado)
                        return new RetornoConsulta<RetornoAdapter>(ObterRetornosCNAB240Adapter(arquivoRetorno.ListaDetalhes, configuracao.CodigoBanco));
                    throw new Exception("O CNPJ ou CPF do retorno é diferente do CNPJ ou CPF do Beneficiario");
                }
                catch (Exception ex)
                {
                    streamReader.Close();
                    return new RetornoConsulta<RetornoAdapter>(ex.Message);
                }
            }
            catch (Exception ex)
            {
                return new RetornoConsulta<RetornoAdapter>(ex.Message);
            }
        }
        #endregion CNAB240

        /// <summary>
        /// Metodo que Verifica o Layout do Arquivo Retorno CNAB400, CNAB240
        /// </summary>
        public static String VerificaCNABArquivo(String diretorioArquivo)
        {
            // Works as UtilitarioRetorno.VerificaCNABArquivo does. The first line's length, read
            // as UTF-8, must match every other line, and a length of 400 or 240 names the layout.
            // A mismatch, an empty file or any other length gives "". Errors from opening the file
            // are thrown to the caller.
            StreamReader streamReader = new StreamReader(diretorioArquivo);
            StreamReader leitorArq = new StreamReader(streamReader.BaseStream, Encoding.UTF8);
            int linhaNum = 1;
            int tamLinha = 0;
            String linha = "";
            while ((linha = leitorArq.ReadLine()) != null)
            {
                if (linhaNum == 1)
                {
                    tamLinha = linha.Length;
                }
                else
                {
                    if (linha.Length != tamLinha)
                    {
                        leitorArq.Close();
                        streamReader.Close();
                        return "";
                    }
                }
                linhaNum++;
            }
            leitorArq.Close();
            streamReader.Close();
            if (tamLinha == 400)
                return "CNAB400";
            else if (tamLinha == 240)
                return "CNAB240";
            else
                return "";
        }


        /// <summary>
        /// Entry point for payment returns: detection errors come back as their message, and an
        /// unrecognised layout comes back as "Arquivo incompatível!". The file is then opened again
        /// by the chosen reader.
        /// </summary>
        public static RetornoConsulta<RetornoAdapter> ObterRetorno(ConfiguracaoAdapter configuracao, String diretorioArquivo)
        {
            String layout;
            try
            {
                layout = VerificaCNABArquivo(diretorioArquivo);
            }
            catch (Exception ex)
            {
                return new RetornoConsulta<RetornoAdapter>(ex.Message);
            }
            switch (layout)
            {
                case "CNAB240":
                    return ObterRetornoCNAB240(configuracao, diretorioArquivo);
                case "CNAB400":
                    return ObterRetornoCNAB400(configuracao, diretorioArquivo);
                default:
                    return new RetornoConsulta<RetornoAdapter>("Arquivo incompatível!");
            }
        }
    }
}
