/*
 * Processes bank return files for collection and payment. ObterRetorno parses the file through
 * UtilitarioRetorno with the configuration converted for it, converts each record and matches it
 * to the stored boleto, or flags it as not found. That list, together with a BaixaDescontoTitulos,
 * is what BaixarTitulos or DescontarTitulos take. Both of those run every record inside one
 * FachadaFinanceiro transaction and return through Rejeitar, which rolls the transaction back, at
 * the first failure. ImprimirRelatorioRetorno writes a plain-text report to the temporary folder
 * and returns its path.
 */
using GalraRex.DominioProblema.Financeiro;
using GalraRex.DominioProblema.Papel;
using GalraRex.FachadaPersistencia.Mapeadores;
using BoletoConector.Utilitarios;
using MivoZa.Controle.Processos;
using MivoZa.Controle.Utilitarios;
using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Movimentações;
using MivoZa.DominioProblema.Relatorios;
using MivoZa.FachadaPersistencia.Fachadas;
using SabreFramework.DominioProblema;
using SabreFramework.Seguranca.Contexto;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MivoZa.Controle.Movimentações
{
    /// <summary>
    /// Controlador da baixa de retorno (cobrança e pagamento): lê o arquivo de retorno, liga cada
    /// registro ao boleto/pagamento gravado, baixa ou desconta os títulos escolhidos e imprime o
    /// relatório do retorno.
    /// </summary>
    public class ControladorBaixaRetorno
    {
        /// <summary>
        /// Only the configuration lookups use this field; the other methods create their own facade
        /// or mapper on each call.
        /// </summary>
        private readonly FachadaConsultaCadastrosCobranca fachadaConsulta = new FachadaConsultaCadastrosCobranca();

        public ConfiguracaoBoleto ObterConfiguracaoBoleto(long codigo)
        {
            return fachadaConsulta.ObterConfiguracaoBoleto(codigo);
        }

        public ConfiguracaoPagamento ObterConfiguracaoPagamento(long codigo)
        {
            return fachadaConsulta.ObterConfiguracaoPagamento(codigo);
        }

        public Cliente ObterCliente(long codigo)
        {
            // Clients are read through a new mapper on each call.
            return new MapeadorCliente().ObterRegistro(codigo);
        }

        /// <summary>
        /// Lê o arquivo de retorno de cobrança e liga cada registro ao boleto gravado (pelo número do
        /// título ou pelo nosso número); sem boleto, o título fica como não encontrado.
        /// </summary>
        public RetornoConsulta<RetornoCobranca> ObterRetorno(ConfiguracaoBoleto configuracao, string diretorioArquivo)
        {
            // A failed read returns at once with the adapter's message and no records.
            var retornoAdapter = UtilitarioRetorno.ObterRetorno(UtilitarioAdaptacao.ConverterConfiguracaoParaAdapter(configuracao), diretorioArquivo);
            if (!retornoAdapter.Retorno.Status)
                return new RetornoConsulta<RetornoCobranca>(retornoAdapter.Retorno.Mensagem);

            FachadaBoletos fachadaBoletos = new FachadaBoletos();
            List<RetornoCobranca> retornos = new List<RetornoCobranca>();
            foreach (var registro in retornoAdapter.Registros)
            {
                RetornoCobranca retorno = UtilitarioAdaptacao.ConverterAdapterParaRetornoCobranca(registro);
                // The boleto is looked up by configuration code, document number and nosso número.
                Boleto boleto = fachadaBoletos.ObterBoleto(configuracao.Codigo, retorno.Boleto.Titulo.NumeroDocumento, retorno.Boleto.NossoNumero);
                if (boleto != null)
                {
                    // The stored title and payer replace those converted from the file, so later
                    // steps work with the stored title and its Codigo.
                    retorno.Boleto.Titulo = boleto.Titulo;
                    retorno.Boleto.Pagador = boleto.Pagador;
                }
                else
                {
                    // Unmatched records are kept and flagged NãoEncontrado; BaixarTitulos uses
                    // that flag to post them as not-found titles.
                    retorno.Boleto.Titulo.Status = EStatusTituloFinanceiro.NãoEncontrado;
                }
                retornos.Add(retorno);
            }
            return new RetornoConsulta<RetornoCobranca>(retornos);
        }

        public RetornoConsulta<RetornoCobranca> ObterRetornoPagamento(ConfiguracaoPagamento configuracao, string diretorioArquivo)
        {
            // Payment returns are read and matched entirely by ProcessoPagamento.
            return ProcessoPagamento.ObterRetorno(configuracao, diretorioArquivo);
        }

        /// <summary>
        /// Baixa os títulos dos registros (os não encontrados são lançados já baixados; os de
        /// pagamento baixam o título a pagar e saem do caixa da empresa dele; os de pagamento sem
        /// título a pagar não são baixados), lança cada valor no caixa escolhido e na
        /// contabilidade, tudo numa transação.
        /// </summary>
        public Retorno BaixarTitulos(BaixaDescontoTitulos baixaDesconto, List<RetornoCobranca> retornos)
        {
            FachadaFinanceiro fachada = new FachadaFinanceiro();
            // Falls back to 0 when no principal or credential is set; this code goes into the
            // daily cash check and into each cash movement.
            long usuario = ContextoPrincipal.Principal != null && ContextoPrincipal.Principal.Credencial != null ? ContextoPrincipal.Principal.Credencial.Codigo : 0;

            // Every record below shares this one transaction, and each failure path rolls it back
            // through Rejeitar before returning.
            fachada.IniciarTransacao();
            try
            {
                foreach (RetornoCobranca retorno in retornos)
                {
                    TituloFinanceiro titulo = retorno.Boleto.Titulo;
                    // There are three cases here. A payment record takes its company from the
                    // payment. A collection record whose title has Codigo 0 and is not
                    // NãoEncontrado is skipped entirely. Any other record goes on.
                    if (retorno.Pagamento != null)
                        titulo.CodigoEmpresa = retorno.Pagamento.Empresa;
                    else if (titulo.Codigo == 0 && titulo.Status != EStatusTituloFinanceiro.NãoEncontrado)
                        continue;
                    // The bank's liquidation date is used when set; DateTime.MinValue, the unset
                    // value, falls back to the closing date chosen for the batch.
                    titulo.DataPagamento = retorno.DataLiquidacao > DateTime.MinValue ? retorno.DataLiquidacao : baixaDesconto.DataBaixa;
                    titulo.ValorPago = retorno.ValorPago;
                    titulo.ValorJuros = retorno.ValorJurosMulta;
                    titulo.ValorDesconto = retorno.ValorDescontos;

                    // This check runs for every record because the company can differ between
                    // records; the first closed daily cash rejects the whole batch.
                    if (baixaDesconto.TipoCaixa == ETipoCaixa.Diario && !fachada.VerificarCaixaDiarioAberto(baixaDesconto.CodigoCaixa, titulo.CodigoEmpresa, baixaDesconto.DataBaixa, usuario))
                        return Rejeitar(fachada, "O caixa diário não está aberto!");

                    Retorno retornoBaixa;
                    // A payment settles the payable through a new title that carries only the
                    // payment's Codigo, the document number, the date and the amount paid.
                    if (retorno.Pagamento != null)
                        retornoBaixa = fachada.BaixarTituloPagar(new TituloFinanceiro { Codigo = retorno.Pagamento.Codigo, NumeroDocumento = titulo.NumeroDocumento, DataPagamento = titulo.DataPagamento, ValorPago = titulo.ValorPago });
                    else if (titulo.Status == EStatusTituloFinanceiro.NãoEncontrado)
                    {
                        // A not-found title has no stored data, so its value and due date come
                        // from the return record.
                        titulo.Valor = retorno.ValorTitulo;
                        titulo.DataVencimento = retorno.Boleto.DataVencimento;
                        retornoBaixa = fachada.BaixarTituloNaoEncontrado(titulo);
                    }
                    else
                        retornoBaixa = fachada.BaixarTitulo(titulo);
                    if (!retornoBaixa.Status)
                        return Rejeitar(fachada, retornoBaixa.Mensagem);

                    // The movement code is taken from the sequence of the chosen cash type. A
                    // payment leaves the cash, so its amount is negated: 150.00 paid posts
                    // −150.00, while 150.00 collected posts 150.00.
                    MovimentoCaixa movimento = new MovimentoCaixa
                    {
                        Codigo = fachada.ObterProximoIdentificadorMovimentoCaixa(baixaDesconto.TipoCaixa),
                        TipoCaixa = baixaDesconto.TipoCaixa,
                        CodigoEmpresa = titulo.CodigoEmpresa,
                        CodigoUsuario = usuario,
                        Data = baixaDesconto.DataBaixa,
                        NumeroDocumento = titulo.NumeroDocumento,
                        Historico = baixaDesconto.Historico,
                        Valor = retorno.Pagamento != null ? -titulo.ValorPago : titulo.ValorPago
                    };
                    Retorno retornoMovimento = fachada.CriarMovimentoCaixa(movimento);
                    // The accounting entry is made only if the movement was created, and it
                    // receives that movement's code.
                    if (retornoMovimento.Status)
                        retornoMovimento = fachada.InserirMovimentacaoContabil(baixaDesconto, titulo, new List<long> { movimento.Codigo });
                    if (!retornoMovimento.Status)
                        return Rejeitar(fachada, retornoMovimento.Mensagem);
                }
                // The commit happens only after every record has passed all the steps above.
                fachada.AceitarTranscao();
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                // Any exception also rolls back, and its message is returned as a failure.
                return Rejeitar(fachada, ex.Message);
            }
        }

        /// <summary>
        /// Marca os títulos dos registros como descontados pelo portador da baixa, numa transação.
        /// </summary>
        public Retorno DescontarTitulos(BaixaDescontoTitulos baixaDesconto, List<RetornoCobranca> retornos)
        {
            // Only each record's document number and the bearer from the closing data are used;
            // the amounts and dates of the records play no part.
            FachadaFinanceiro fachada = new FachadaFinanceiro();
            fachada.IniciarTransacao();
            foreach (RetornoCobranca retorno in retornos)
            {
                Retorno retornoDesconto = fachada.DescontarTitulo(retorno.Boleto.Titulo.NumeroDocumento, baixaDesconto.CodigoPortador, baixaDesconto.NomePortador);
                // The first failed discount rolls back the ones already made in this transaction.
                if (!retornoDesconto.Status)
                    return Rejeitar(fachada, retornoDesconto.Mensagem);
            }
            fachada.AceitarTranscao();
            return new Retorno(true);
        }

        /// <summary>
        /// Rolls back first and then returns a failed Retorno with the message, so callers can
        /// return its result directly.
        /// </summary>
        private static Retorno Rejeitar(FachadaFinanceiro fachada, string mensagem)
        {
            fachada.RejeitarTransacao();
            return new Retorno(false, mensagem);
        }

        /// <summary>
        /// Escreve o relatório do retorno (registros por ocorrência, com os totais) num arquivo de
        /// texto na pasta temporária; o caminho vem na mensagem do retorno.
        /// </summary>
        public Retorno ImprimirRelatorioRetorno(DTORelatorioRetorno relatorio)
        {
            try
            {
                StringBuilder texto = new StringBuilder();
                texto.AppendLine("Relatório de Retorno - " + relatorio.Banco);
                texto.AppendLine("Arquivo: " + relatorio.ArquivoRetorno);
                foreach (DTORetornoPorOcorrencia ocorrencia in relatorio.ListaRetornoPorOcorrencia)
                {
                    texto.AppendLine();
                    // Each occurrence forms a block: a blank line, then the code and description,
                    // then one line per record.
                    texto.AppendLine(ocorrencia.CodigoOcorrencia.ToString() + " - " + ocorrencia.DescricaoOcorrencia);
                    // The columns are fixed: document left-aligned in 15, nosso número in 20, due
                    // date as dd/MM/yyyy, then value and paid amount right-aligned in 12 with two
                    // decimals. For example, 150 appears as 150.00 padded on the left to 12
                    // characters.
                    foreach (RetornoCobranca retorno in ocorrencia.ListaRetorno)
                        texto.AppendLine(string.Format("  {0,-15} {1,-20} {2:dd/MM/yyyy} {3,12:0.00} {4,12:0.00}", retorno.Boleto.NumeroDocumento, retorno.Boleto.NossoNumero, retorno.Boleto.DataVencimento, retorno.ValorTitulo, retorno.ValorPago));
                }
                // The file name carries the current time to the second.
                string arquivo = Path.Combine(Path.GetTempPath(), "RelatorioRetorno_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt");
                File.WriteAllText(arquivo, texto.ToString(), Encoding.UTF8);
                // On success the file path travels in the Retorno message rather than as a
                // separate value.
                return new Retorno(true, arquivo);
            }
            catch (Exception ex)
            {
                // Write or formatting errors come back as a failed Retorno with the exception
                // message instead of propagating.
                return new Retorno(false, ex.Message);
            }
        }
    }
}
