/*
 * Reads a bank return file and turns each detail record into a RetornoAdapter holding the
 * occurrence, dates, amounts and a BoletoAdapter for the slip. ObterRetorno first detects the
 * layout from line lengths with VerificaCNABArquivo. It then hands the path to the CNAB400 or
 * CNAB240 reader, which reopens the file, parses it with BoletoNet and maps the details in file
 * order. Read, parse and mapping errors inside the readers come back as a RetornoConsulta built
 * from the exception message instead of being thrown. Only the CNAB240 reader checks the file
 * against the configured beneficiary's CPF/CNPJ.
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
    public abstract class UtilitarioRetorno
    {
        #region CNAB400

        /// <summary>
        /// The beneficiary code, its check digit and the name are set to empty strings. The
        /// CPF/CNPJ is passed through RemoverCaracteresEspeciais, agency and account numbers with
        /// their check digits are turned into text, and CodigoInscricao becomes TipoPessoa.
        /// </summary>
        private static BeneficiarioAdapter ObterBeneficiarioCNAB400Adapter(BoletoNet.DetalheRetorno detalhe)
        {
            BeneficiarioAdapter beneficiarioAdapter = new BeneficiarioAdapter();
            beneficiarioAdapter.CodigoBeneficiario = "";
            beneficiarioAdapter.DvBeneficiario = "";
            beneficiarioAdapter.Nome = "";
            beneficiarioAdapter.CpfCnpj = UtilitarioTexto.RemoverCaracteresEspeciais(detalhe.NumeroInscricao);
            beneficiarioAdapter.CodigoAgencia = detalhe.AgenciaCobradora.ToString();
            beneficiarioAdapter.DvAgencia = detalhe.DACAgenciaCobradora.ToString();
            beneficiarioAdapter.NumeroContaCorrente = detalhe.ContaCorrente.ToString();
            beneficiarioAdapter.DvContaCorrente = detalhe.DACConta.ToString();
            beneficiarioAdapter.TipoPessoa = detalhe.CodigoInscricao;
            return beneficiarioAdapter;
        }

        /// <summary>
        /// Translates the especie code of a CNAB400 detail before the document-type lookup, and is
        /// used only when the configured bank code is 1. For example, 10 gives 1, 2 gives 12 and 25
        /// gives 29. Codes 1, 4, 6, 7, 11 and 14, and any code not listed, all give 2.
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
        /// Builds the slip for one CNAB400 detail; it is internal because the payment reader reuses
        /// it. NumeroControle is filled only when the detail's text is non-blank and numeric, and
        /// otherwise stays 0. Carteira and NossoNumero are parsed with int.Parse and long.Parse
        /// without a check, so a non-numeric value throws. The caller then reports that message for
        /// the whole file instead of returning a list.
        /// </summary>
        internal static BoletoAdapter ObterBoletoCNAB400Adapter(BoletoNet.DetalheRetorno detalhe, int codigoBanco)
        {
            BoletoAdapter boletoAdapter = new BoletoAdapter();
            if (detalhe.NumeroControle.Trim() != "" && UtilitarioNumerico.IsNumeric(detalhe.NumeroControle))
                boletoAdapter.NumeroControle = long.Parse(detalhe.NumeroControle);
            boletoAdapter.Beneficiario = ObterBeneficiarioCNAB400Adapter(detalhe);
            boletoAdapter.Pagador.Nome = detalhe.NomeSacado;
            boletoAdapter.Carteira = new CarteiraAdapter() { Numero = int.Parse(detalhe.Carteira) };

            boletoAdapter.CodigoBanco = detalhe.CodigoBanco;
            boletoAdapter.DataVencimento = detalhe.DataVencimento;
            // The configured bank code passed in, not the detail's CodigoBanco, decides whether
            // the especie is translated first.
            if (codigoBanco == 1)
                boletoAdapter.Especie = UtilitarioBanco.ObterEspecieDocumento(codigoBanco, ObterCodigoEscpecieBBCNAB240(detalhe.Especie)).Sigla;
            else
                boletoAdapter.Especie = UtilitarioBanco.ObterEspecieDocumento(codigoBanco, detalhe.Especie).Sigla;
            // SequenciaNossoNumero holds the bare number parsed as a long; NossoNumero keeps the
            // text with its check digit.
            boletoAdapter.SequenciaNossoNumero = long.Parse(detalhe.NossoNumero);
            boletoAdapter.NossoNumero = detalhe.NossoNumeroComDV;
            boletoAdapter.NumeroDocumento = detalhe.NumeroDocumento;
            // Amounts are moved to double by formatting them to text and parsing them back, both
            // steps using the current culture.
            boletoAdapter.ValorCobrado = double.Parse(detalhe.ValorPago.ToString());
            boletoAdapter.ValorDocumento = double.Parse(detalhe.ValorTitulo.ToString());
            return boletoAdapter;
        }

        /// <summary>
        /// Maps each detail to one RetornoAdapter in the same order; an empty list gives an empty
        /// result.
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
                // Interest and fine are summed before conversion, so 1.50 of JurosMora and 2.00 of
                // ValorMulta give 3.50.
                retornoAdapter.ValorJurosMulta = double.Parse((detalhe.JurosMora + detalhe.ValorMulta).ToString());
                retornoAdapter.ValorTaxas = double.Parse(detalhe.TarifaCobranca.ToString());
                retornoAdapter.ValorOutrasDespesas = double.Parse(detalhe.OutrasDespesas.ToString());
                retornoAdapter.ValorOutrosCreditos = double.Parse(detalhe.OutrosCreditos.ToString());
                retornoAdapter.ValorPago = double.Parse(detalhe.ValorPago.ToString());
                retornoAdapter.ValorTitulo = double.Parse(detalhe.ValorTitulo.ToString());
                retornoAdapter.Boleto = ObterBoletoCNAB400Adapter(detalhe, codigoBanco);
                retornosAdapter.Add(retornoAdapter);
            }
            return retornosAdapter;
        }

        /// <summary>
        /// The outer catch handles a path that cannot be opened, and the inner one closes the
        /// reader when parsing or mapping fails. The Banco is built from the configured code, and
        /// the reader is closed right after parsing, before the details are mapped. Unlike the
        /// CNAB240 reader, this path makes no CPF/CNPJ check.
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
        /// Unlike the CNAB400 mapping, every filled field here, including the name and TipoPessoa,
        /// comes from the file header attached to the detail. The code and its check digit are left
        /// empty.
        /// </summary>
        private static BeneficiarioAdapter ObterBeneficiarioCNAB240Adapter(BoletoNet.DetalheRetornoCNAB240 detalhe)
        {
            BeneficiarioAdapter beneficiarioAdapter = new BeneficiarioAdapter();

            beneficiarioAdapter.CodigoBeneficiario = "";
            beneficiarioAdapter.DvBeneficiario = "";
            beneficiarioAdapter.Nome = detalhe.HeaderArquivo.Nome;
            beneficiarioAdapter.CpfCnpj = UtilitarioTexto.RemoverCaracteresEspeciais(detalhe.HeaderArquivo.CpfCnpj);
            beneficiarioAdapter.CodigoAgencia = detalhe.HeaderArquivo.CodigoAgencia.ToString();
            beneficiarioAdapter.DvAgencia = detalhe.HeaderArquivo.DvAgencia.ToString();
            beneficiarioAdapter.NumeroContaCorrente = detalhe.HeaderArquivo.NumeroContaCorrente.ToString();
            beneficiarioAdapter.DvContaCorrente = detalhe.HeaderArquivo.DvContaCorrente.ToString();

            beneficiarioAdapter.TipoPessoa = detalhe.HeaderArquivo.TipoPessoa;

            return beneficiarioAdapter;
        }

        /// <summary>
        /// NumeroControle and SequenciaNossoNumero are set only when the source text is numeric,
        /// and otherwise stay 0, while NossoNumero is copied as text either way. Especie is not
        /// filled here. ValorCobrado comes from SegmentoU and ValorDocumento from SegmentoT.
        /// </summary>
        private static BoletoAdapter ObterBoletoCNAB240Adapter(BoletoNet.DetalheRetornoCNAB240 detalhe, int codigoBanco)
        {
            BoletoAdapter boletoAdapter = new BoletoAdapter();

            if (UtilitarioNumerico.IsNumeric(detalhe.SegmentoT.IdentificacaoTituloEmpresa))
                boletoAdapter.NumeroControle = long.Parse(detalhe.SegmentoT.IdentificacaoTituloEmpresa);
            boletoAdapter.Beneficiario = ObterBeneficiarioCNAB240Adapter(detalhe);
            boletoAdapter.Pagador.Nome = detalhe.SegmentoT.NomeSacado;
            boletoAdapter.Carteira = new CarteiraAdapter() { Numero = detalhe.SegmentoT.CodigoCarteira };

            boletoAdapter.CodigoBanco = detalhe.SegmentoT.CodigoBanco;
            boletoAdapter.DataVencimento = detalhe.SegmentoT.DataVencimento;
            if (UtilitarioNumerico.IsNumeric(detalhe.SegmentoT.NossoNumero))
                boletoAdapter.SequenciaNossoNumero = long.Parse(detalhe.SegmentoT.NossoNumero);
            boletoAdapter.NossoNumero = detalhe.SegmentoT.NossoNumero;
            boletoAdapter.NumeroDocumento = detalhe.SegmentoT.NumeroDocumento;
            boletoAdapter.ValorCobrado = double.Parse(detalhe.SegmentoU.ValorPagoPeloSacado.ToString());
            boletoAdapter.ValorDocumento = double.Parse(detalhe.SegmentoT.ValorTitulo.ToString());
            return boletoAdapter;
        }

        /// <summary>
        /// This is internal so the payment reader can reuse it. The occurrence code and description
        /// come from SegmentoT.CodigoMovimento, the dates and most amounts from SegmentoU, and the
        /// tariffs and title value from SegmentoT. DataLiquidacao and ValorDespesas are not set and
        /// keep their defaults.
        /// </summary>
        internal static List<RetornoAdapter> ObterRetornosCNAB240Adapter(List<BoletoNet.DetalheRetornoCNAB240> detalhesRetorno, int codigoBanco)
        {
            List<RetornoAdapter> retornosAdapter = new List<RetornoAdapter>();
            foreach (BoletoNet.DetalheRetornoCNAB240 detalhe in detalhesRetorno)
            {
                RetornoAdapter retornoAdapter = new RetornoAdapter();
                retornoAdapter.CodigoOcorrencia = detalhe.SegmentoT.CodigoMovimento.Codigo;
                retornoAdapter.DescricaoOcorrencia = detalhe.SegmentoT.CodigoMovimento.Descricao;
                retornoAdapter.DataOcorrencia = detalhe.SegmentoU.DataOcorrencia;
                retornoAdapter.DataCredito = detalhe.SegmentoU.DataCredito;
                retornoAdapter.ValorAbatimento = double.Parse(detalhe.SegmentoU.ValorAbatimentoConcedido.ToString());
                retornoAdapter.ValorJurosMulta = double.Parse(detalhe.SegmentoU.JurosMultaEncargos.ToString());
                retornoAdapter.ValorDescontos = double.Parse(detalhe.SegmentoU.ValorDescontoConcedido.ToString());
                retornoAdapter.ValorTaxas = double.Parse(detalhe.SegmentoT.ValorTarifas.ToString());
                retornoAdapter.ValorOutrasDespesas = double.Parse(detalhe.SegmentoU.ValorOutrasDespesas.ToString());
                retornoAdapter.ValorOutrosCreditos = double.Parse(detalhe.SegmentoU.ValorOutrosCreditos.ToString());
                retornoAdapter.ValorPago = double.Parse(detalhe.SegmentoU.ValorPagoPeloSacado.ToString());
                retornoAdapter.ValorTitulo = double.Parse(detalhe.SegmentoT.ValorTitulo.ToString());
                retornoAdapter.Boleto = ObterBoletoCNAB240Adapter(detalhe, codigoBanco);
                retornosAdapter.Add(retornoAdapter);
            }
            return retornosAdapter;
        }

        /// <summary>
        /// Follows the same open, parse and close sequence as the CNAB400 reader, with a
        /// beneficiary check added before mapping.
        /// </summary>
        private static RetornoConsulta<RetornoAdapter> ObterRetornoCNAB240(ConfiguracaoAdapter configuracao, String diretorioArquivo)
        {
            try
            {
                StreamReader streamReader = new StreamReader(diretorioArquivo);
                try
                {
                    ArquivoRetornoCNAB240 arquivoRetorno = new ArquivoRetornoCNAB240();
                    String cpfCnpjAjustado = configuracao.Beneficiario.CpfCnpj;
                    // A configured CPF/CNPJ shorter than 12 characters gets three leading zeros
                    // before it is compared with the header. An 11-character CPF thus becomes 14
                    // characters, the length of a CNPJ.
                    if (configuracao.Beneficiario.CpfCnpj.Length < 12)
                        cpfCnpjAjustado = "000" + configuracao.Beneficiario.CpfCnpj;
                    arquivoRetorno.LerArquivoRetorno(new Banco(configuracao.CodigoBanco), streamReader.BaseStream);
                    streamReader.Close();
                    // Only the first detail's header is compared, as an exact string with no
                    // character removal. A mismatch throws, and an empty detail list throws on the
                    // index; both are caught below and returned as the message.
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
            // A second reader decodes the same stream as UTF-8. The first line's length is the
            // reference, and any later line of another length returns an empty string at once. For
            // example, a 240-character first line followed by a 239-character line gives "". An
            // empty file leaves the length at 0 and also gives "". A file that cannot be opened
            // throws to the caller.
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
        /// Entry point: the file is opened once for layout detection and again by the chosen
        /// reader. A detection error is returned as its message, and any layout other than CNAB240
        /// or CNAB400 returns "Arquivo incompatível!".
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
