/*
 * Produces the output files for a batch of boletos: PDFs in three layouts and the bank remittance
 * file. EmitirBoletos picks a layout. Each layout converts every adapter with
 * UtilitarioAdaptacaoBoletoNet.ObterBoletoNet and wraps it in a BoletoBancario with display flags
 * from ConfiguracaoAdapter. It then validates the boleto and writes bytes through EscreverArquivo.
 * GerarRemessa builds the same Boleto objects and hands them to a BoletoNet ArquivoRemessa. Each
 * generator creates its target directory when missing and reports any exception as a Retorno with
 * Status false and the message.
 */
using BoletoConector.Adapters;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using BoletoNet;
using System;

namespace BoletoConector.Utilitarios
{

    /// <summary>
    /// Classe utilitária responsável por gerar o arquivo pdf dos boletos 
    /// </summary>
    public abstract class UtilitarioBoleto
    {
        /// <summary>
        /// Escreve um arquivo a partir de bytes
        /// </summary>
        private static Retorno EscreverArquivo(byte[] arquivo, string localArquivo)
        {
            // FileMode.Create overwrites an existing file of the same name. Any I/O error, such as
            // a missing directory or a locked file, becomes a failed Retorno carrying the
            // exception message instead of propagating.
            try
            {
                using (MemoryStream memoryStream = new MemoryStream(arquivo))
                {
                    FileStream fileStream = new FileStream(localArquivo, FileMode.Create, FileAccess.Write);
                    memoryStream.WriteTo(fileStream);
                    fileStream.Close();
                    memoryStream.Close();
                }
                return new Retorno(true);
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }
        }

        /// <summary>
        /// Gera os arquivos dos boletos no formato Padrão
        /// </summary>
        private static Retorno GerarArquivosBoletoPadrao(List<BoletoAdapter> boletos, ConfiguracaoAdapter configuracao, bool visualizarBoleto)
        {
            try
            {
                // This instance is used only to merge the list into one PDF; each boleto is
                // rendered by its own BoletoBancario below.
                BoletoBancario boletoBancario = new BoletoBancario();
                List<BoletoBancario> boletosBancarios = new List<BoletoBancario>();
                Retorno retorno = new Retorno();
                if (!Directory.Exists(configuracao.DiretorioArquivoBoleto))
                    Directory.CreateDirectory(configuracao.DiretorioArquivoBoleto);
                foreach (BoletoAdapter boleto in boletos)
                {
                    BoletoBancario boletoBancarioTemporario = new BoletoBancario();
                    Boleto boletoNet = UtilitarioAdaptacaoBoletoNet.ObterBoletoNet(boleto);

                    boletoBancarioTemporario.CodigoBanco = short.Parse(boleto.CodigoBanco.ToString());
                    boletoBancarioTemporario.MostrarEnderecoCedente = true;
                    boletoBancarioTemporario.MostrarComprovanteEntrega = configuracao.ComprovanteEntregaComum;
                    boletoBancarioTemporario.ExibirDemonstrativo = configuracao.ReciboPagadorComum;
                    boletoBancarioTemporario.FormatoCarne = configuracao.FormatoCarneComum;
                    boletoBancarioTemporario.OcultarInstrucoes = true;
                    boletoBancarioTemporario.Boleto = boletoNet;
                    // Valida runs after the Boleto is attached and before MontaBytesPDF; an
                    // exception from it lands in the catch below and ends the whole batch.
                    boletoNet.Valida();
                    boletosBancarios.Add(boletoBancarioTemporario);
                    // Each boleto is written to its own file, named by NomeArquivo. The first
                    // failed write returns at once, leaving files already written in place.
                    retorno = EscreverArquivo(boletoBancarioTemporario.MontaBytesPDF(false), configuracao.DiretorioArquivoBoleto + "\\" + boleto.NomeArquivo);
                    if (!retorno.Status)
                        return retorno;
                }
                if (visualizarBoleto)
                {
                    // The timestamp is taken once, so the name used for writing and the name
                    // passed to Process.Start are built from the same value and match.
                    DateTime datetime = DateTime.Now;
                    byte[] arquivo = boletoBancario.MontaBytesListaBoletosPDF(boletosBancarios, "", "", "", true, false, 1, 100);
                    retorno = EscreverArquivo(arquivo, configuracao.DiretorioArquivoBoleto + "\\BOLETOS " + UtilitarioTexto.RemoverCaracteresEspeciais(datetime.ToString()) + ".pdf");
                    // The merged PDF is opened with the system's default handler only when it was
                    // written; otherwise the failed Retorno is returned.
                    if (retorno.Status)
                        Process.Start(configuracao.DiretorioArquivoBoleto + "\\BOLETOS " + UtilitarioTexto.RemoverCaracteresEspeciais(datetime.ToString()) + ".pdf");
                }

                // Without visualizarBoleto, this is the Retorno of the last per-boleto write, or
                // the initial Retorno when the list is empty.
                return retorno;
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }
        }

        /// <summary>
        /// Gera o arquivo dos boletos no formato Venda
        /// </summary>
        /// <param name="boletos">Lista de boletos adapter</param>
        /// <param name="configuracao">Configurações</param>
        private static Retorno GerarArquivoBoletoVenda(List<BoletoAdapter> boletos, ConfiguracaoAdapter configuracao, string nomeArquivo)
        {
            try
            {
                // Same per-boleto steps as the Padrão layout but with the Venda display settings,
                // and the merged PDF is always written under nomeArquivo.
                BoletoBancario boletoBancario = new BoletoBancario();
                List<BoletoBancario> boletosBancarios = new List<BoletoBancario>();
                Retorno retorno = new Retorno();
                if (!Directory.Exists(configuracao.DiretorioArquivoBoleto))
                    Directory.CreateDirectory(configuracao.DiretorioArquivoBoleto);
                foreach (BoletoAdapter boleto in boletos)
                {
                    BoletoBancario boletoBancarioTemporario = new BoletoBancario();
                    Boleto boletoNet = UtilitarioAdaptacaoBoletoNet.ObterBoletoNet(boleto);

                    boletoBancarioTemporario.CodigoBanco = short.Parse(boleto.CodigoBanco.ToString());
                    boletoBancarioTemporario.MostrarEnderecoCedente = true;
                    boletoBancarioTemporario.MostrarComprovanteEntrega = configuracao.ComprovanteEntregaVenda;
                    boletoBancarioTemporario.ExibirDemonstrativo = configuracao.ReciboPagadorVenda;
                    boletoBancarioTemporario.FormatoCarne = configuracao.FormatoCarneVenda;
                    boletoBancarioTemporario.Boleto = boletoNet;
                    boletoBancarioTemporario.OcultarInstrucoes = true;

                    boletoNet.Valida();
                    boletosBancarios.Add(boletoBancarioTemporario);
                    retorno = EscreverArquivo(boletoBancarioTemporario.MontaBytesPDF(false), configuracao.DiretorioArquivoBoleto + "\\" + boleto.NomeArquivo);
                    if (!retorno.Status)
                        return retorno;
                }
                // Unlike Padrão, the merged file is built and opened with no flag to skip it,
                // since this method takes no visualizarBoleto.
                byte[] arquivo = boletoBancario.MontaBytesListaBoletosPDF(boletosBancarios, "", "", "", true, false, 1, 100);
                retorno = EscreverArquivo(arquivo, configuracao.DiretorioArquivoBoleto + "\\" + nomeArquivo);
                if (retorno.Status)
                    Process.Start(configuracao.DiretorioArquivoBoleto + "\\" + nomeArquivo);
                return retorno;
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }
        }

        /// <summary>
        /// Gera o arquivo dos boletos no formato Carnê
        /// </summary>
        private static Retorno GerarArquivoBoletoCarne(List<BoletoAdapter> boletos, ConfiguracaoAdapter configuracao, string nomeArquivo, bool visualizarBoleto)
        {
            try
            {
                BoletoBancario boletoBancario = new BoletoBancario();
                List<BoletoBancario> boletosBancarios = new List<BoletoBancario>();
                int formatoCarne = 0;
                if (!Directory.Exists(configuracao.DiretorioArquivoBoleto))
                    Directory.CreateDirectory(configuracao.DiretorioArquivoBoleto);

                // No individual files are written in this layout; the boletos are only collected
                // for the merged carnê.
                foreach (BoletoAdapter boleto in boletos)
                {
                    BoletoBancario boletoBancarioTemporario = new BoletoBancario();
                    Boleto boletoNet = UtilitarioAdaptacaoBoletoNet.ObterBoletoNet(boleto);

                    boletoBancarioTemporario.CodigoBanco = short.Parse(boleto.CodigoBanco.ToString());
                    boletoBancarioTemporario.MostrarEnderecoCedente = true;
                    boletoBancarioTemporario.MostrarComprovanteEntrega = configuracao.ComprovanteEntregaComum;
                    boletoBancarioTemporario.ExibirDemonstrativo = configuracao.ReciboPagadorComum;
                    boletoBancarioTemporario.FormatoCarne = configuracao.FormatoCarneComum;
                    boletoBancarioTemporario.Boleto = boletoNet;
                    boletoBancarioTemporario.OcultarInstrucoes = true;
                    boletoNet.Valida();
                    boletosBancarios.Add(boletoBancarioTemporario);
                }

                // The format value for the merged PDF follows the Comum flags in priority order:
                // ComprovanteEntregaComum gives 1 even when ReciboPagadorComum is also set,
                // ReciboPagadorComum alone gives 2, and neither gives 3.
                if (configuracao.ComprovanteEntregaComum)
                {
                    formatoCarne = 1;
                }
                else if (configuracao.ReciboPagadorComum)
                {
                    formatoCarne = 2;
                }
                else
                {
                    formatoCarne = 3;
                }

                byte[] arquivo = boletoBancario.MontaBytesListaBoletosPDF(boletosBancarios, "", "", "", true, false, formatoCarne, 100);
                Retorno retorno = EscreverArquivo(arquivo, configuracao.DiretorioArquivoBoleto + "\\" + nomeArquivo);
                if (retorno.Status)
                {
                    // The file is written regardless of visualizarBoleto; the flag only controls
                    // opening it.
                    if (visualizarBoleto)
                        Process.Start(configuracao.DiretorioArquivoBoleto + "\\" + nomeArquivo);
                }
                return retorno;
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }
        }

        /// <summary>
        /// Gera os boletos no formato selecionado
        /// </summary>
        public static Retorno EmitirBoletos(List<BoletoAdapter> boletos, ConfiguracaoAdapter configuracao, ETipoGeracaoBoleto tipoGeracao, string nomeArquivo, bool visualizarBoleto)
        {
            // Each layout uses only some arguments: Padrão ignores nomeArquivo, Venda ignores
            // visualizarBoleto, and Carnê uses both. An unrecognised value returns a failed
            // Retorno without touching the disk.
            switch (tipoGeracao)
            {
                case ETipoGeracaoBoleto.Padrao:
                    return GerarArquivosBoletoPadrao(boletos, configuracao, visualizarBoleto);
                case ETipoGeracaoBoleto.Carne:
                    return GerarArquivoBoletoCarne(boletos, configuracao, nomeArquivo, visualizarBoleto);
                case ETipoGeracaoBoleto.Venda:
                    return GerarArquivoBoletoVenda(boletos, configuracao, nomeArquivo);
                default:
                    return new Retorno(false, "Nenhum tipo de boleto selecionado");
            }
        }

        /// <summary>
        /// Gera o arquivo de remessa para ser enviado para o banco referente ao layout selecionado na configuração
        /// </summary>
        public static Retorno GerarRemessa(List<BoletoAdapter> boletos, ConfiguracaoAdapter configuracao, string nomeArquivo)
        {
            try
            {
                if (!Directory.Exists(configuracao.DiretorioArquivoRemessa))
                    Directory.CreateDirectory(configuracao.DiretorioArquivoRemessa);

                ArquivoRemessa arquivoRemessa;
                // The layout text must match one of the three names exactly, case included;
                // anything else falls back to TipoArquivo.Outro.
                switch (configuracao.LeiauteRemessa)
                {
                    case "CNAB240":
                        arquivoRemessa = new ArquivoRemessa(TipoArquivo.CNAB240);
                        break;
                    case "CNAB400":
                        arquivoRemessa = new ArquivoRemessa(TipoArquivo.CNAB400);
                        break;
                    case "CBR643":
                        arquivoRemessa = new ArquivoRemessa(TipoArquivo.CBR643);
                        break;
                    default:
                        arquivoRemessa = new ArquivoRemessa(TipoArquivo.Outro);
                        break;
                }

                string caminhoArquivo;
                if (configuracao.CodigoBanco == 748) // Não incluir a extensão ".rem" no fim de arquivo de remessa do Sicredi, exigência do próprio banco
                    caminhoArquivo = configuracao.DiretorioArquivoRemessa + "\\" + nomeArquivo;
                else
                    caminhoArquivo = configuracao.DiretorioArquivoRemessa + "\\" + nomeArquivo + ".rem";

                // The writer is opened before the inner try, so a failure to open it goes straight
                // to the outer catch. Once it is open, the finally disposes its stream whether
                // generation succeeds or throws.
                StreamWriter arquivo = new StreamWriter(caminhoArquivo);
                try
                {
                Boletos boletosBRemessa = new Boletos();

                //Remessa modelo para gerar o cedente
                CarteiraAdapter carteiraAdapter = new CarteiraAdapter { Numero = configuracao.Carteira };
                // ObterCedentePreenchido reads Beneficiario, CodigoBanco, VariacaoCarteira and
                // Carteira.Numero from this model, so the file's header cedente comes from
                // configuration and not from any individual boleto.
                BoletoAdapter boletoAdapterRemessa = new BoletoAdapter
                {
                    Beneficiario = configuracao.Beneficiario,
                    CodigoBanco = configuracao.CodigoBanco,
                    VariacaoCarteira = configuracao.VariacaoCarteira,
                    Carteira = carteiraAdapter
                };

                // One Remessa instance is shared by every boleto in the file, so all of them carry
                // the same TipoDocumento and CodigoOcorrencia.
                Remessa remessa = new Remessa();
                remessa.TipoDocumento = "1";
                remessa.CodigoOcorrencia = "01";

                foreach (BoletoAdapter boletoAdapter in boletos)
                {
                    Boleto boleto = UtilitarioAdaptacaoBoletoNet.ObterBoletoNet(boletoAdapter);
                    boleto.Remessa = remessa;
                    boletosBRemessa.Add(boleto);
                }

                // SequenciaArquivoRemessa is converted through its string form and must parse as
                // int; otherwise the outer catch reports the error.
                arquivoRemessa.GerarArquivoRemessa("0", new Banco(configuracao.CodigoBanco), UtilitarioAdaptacaoBoletoNet.ObterCedentePreenchido(boletoAdapterRemessa), boletosBRemessa, arquivo.BaseStream, int.Parse(configuracao.SequenciaArquivoRemessa.ToString()), configuracao.VersaoLayoutArquivoRemessa);
                return new Retorno(true);
                }
                finally
                {
                    arquivo.BaseStream.Dispose();
                }
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }
        }
    }
}
