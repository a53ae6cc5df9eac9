/*
 * Handles the collection flows: reading configurations, titles, boletos, remittances and payments
 * through persistence facades, and generating boletos, remittance files and payment remittances.
 * GerarBoletos is the longest path. It checks the number range, builds one Boleto per title, and
 * lets the adapters compute each nosso número and digitable line. It then emits the documents and
 * stores the boletos together with the next nosso número in one transaction. The other generating
 * methods follow a similar pattern: produce the file or call, then update records. They return the
 * Retorno of the first step that fails and skip the rest.
 */
using BoletoConector.Adapters;
using BoletoConector.Utilitarios;
using GalraRex.DominioProblema.Financeiro;
using GalraRex.DominioProblema.Papel;
using GalraRex.FachadaPersistencia.Mapeadores;
using MivoZa.Controle.Processos;
using MivoZa.Controle.Utilitarios;
using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Movimentações;
using MivoZa.FachadaPersistencia.Fachadas;
using SabreFramework.DominioProblema;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MivoZa.Controle.Movimentações
{
    /// <summary>
    /// Controlador das movimentações da cobrança: geração e reimpressão de boletos, remessas de
    /// cobrança e de pagamento e a consulta das remessas geradas.
    /// </summary>
    public class ControladorCobranca
    {
        /// <summary>
        /// Used only for the two configuration reads; every other method creates its own facade per
        /// call.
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

        public List<TituloFinanceiro> ObterTitulosSemBoleto(DateTime dataInicial, DateTime dataFinal)
        {
            return new FachadaFinanceiro().ObterTitulosSemBoleto(dataInicial, dataFinal);
        }

        public List<Boleto> ObterBoletosGerados(long codigoConfiguracao, DateTime dataInicial, DateTime dataFinal)
        {
            // The facade returns a query result object, and only its Registros list is handed
            // back.
            return new FachadaBoletos().ObterBoletosGerados(new ConsultaBoletos { CodigoConfiguracao = codigoConfiguracao, DataInicial = dataInicial, DataFinal = dataFinal }).Registros;
        }

        public List<Remessa> ObterRemessas(DateTime dataInicial, DateTime dataFinal)
        {
            return new FachadaBoletos().ObterRemessas(new ConsultaRemessa { DataInicial = dataInicial, DataFinal = dataFinal }).Registros;
        }

        /// <summary>
        /// Gera um boleto por título, com o próximo nosso número da configuração: escreve os
        /// documentos na pasta de boletos, grava os boletos e avança o nosso número.
        /// </summary>
        public Retorno GerarBoletos(ConfiguracaoBoleto configuracao, List<TituloFinanceiro> titulos)
        {
            // Ensures the whole batch fits in the configured range, last number included. Example:
            // ProximoNossoNumero 100, three titles, FimNossoNumero 102 gives 100+3-1 = 102, which
            // is accepted; with FimNossoNumero 101 the batch is refused and nothing is emitted.
            if (configuracao.ProximoNossoNumero + titulos.Count - 1 > configuracao.FimNossoNumero)
                return new Retorno(false, "A faixa do nosso número da configuração não comporta os boletos!");

            List<Boleto> boletos = new List<Boleto>();
            // This local counter assigns the numbers; after the loop it holds the next free
            // number, which is what gets stored.
            long nossoNumero = configuracao.ProximoNossoNumero;
            foreach (TituloFinanceiro titulo in titulos)
            {
                Boleto boleto = new Boleto
                {
                    Configuracao = configuracao,
                    Titulo = titulo,
                    Pagador = new MapeadorCliente().ObterRegistro(titulo.Cliente.Codigo) ?? titulo.Cliente,
                    CodigoBanco = configuracao.Beneficiario.ContaCorrente.Banco.CodigoBanco,
                    CodigoBeneficiario = configuracao.Beneficiario.CodigoBeneficiario,
                    NomeBeneficiario = configuracao.Beneficiario.Nome,
                    Carteira = configuracao.Carteira,
                    SequenciaNossoNumero = nossoNumero++,
                    NumeroDocumento = titulo.NumeroDocumento.ToString(),
                    DataDocumento = titulo.DataEmissao,
                    DataVencimento = titulo.DataVencimento,
                    DataProcessamento = DateTime.Today,
                    LocalPagamento = configuracao.LocalPagamento,
                    Especie = configuracao.Especie,
                    Aceite = configuracao.Aceite,
                    Moeda = "9",
                    ValorDocumento = titulo.Valor,
                    CodigoProtesto = configuracao.CodigoProtesto,
                    DiasProtesto = configuracao.DiasNegativar,
                    ProtestoDiasUteis = configuracao.ProtestarDiasUteisComum,
                    CodigoModalidade = (short)configuracao.ModalidadeCobranca,
                    Mensagens = configuracao.Mensagens.Select(m => new MensagemBoleto { Mensagem = m }).ToList()
                };
                // Example: document 1234 with sequence 100 gives "BOLETO_1234_100.pdf".
                boleto.NomeArquivo = "BOLETO_" + boleto.NumeroDocumento + "_" + boleto.SequenciaNossoNumero.ToString() + ".pdf";
                boletos.Add(boleto);
            }

            // adapters[i] is paired with boletos[i] by position, so this loop depends on the
            // converted list keeping the order and count of boletos.
            List<BoletoAdapter> adapters = UtilitarioAdaptacao.ConverterBoletosParaAdapter(boletos);
            for (int i = 0; i < boletos.Count; i++)
            {
                // The adapter computes the formatted nosso número and the digitable line; they are
                // copied back so the stored boletos carry them.
                adapters[i].GerarLinhaDigitavel();
                boletos[i].NossoNumero = adapters[i].NossoNumero;
                boletos[i].LinhaDigitavel = adapters[i].LinhaDigitavel;
            }

            // The documents are emitted before the database is touched, so a failure here returns
            // with no boleto stored and the range unchanged.
            Retorno retorno = UtilitarioBoleto.EmitirBoletos(adapters, UtilitarioAdaptacao.ConverterConfiguracaoParaAdapter(configuracao), ETipoGeracaoBoleto.Padrao, "", false);
            if (!retorno.Status)
                return retorno;

            FachadaBoletos fachada = new FachadaBoletos();
            // The inserts and the range update share this transaction; any failure rejects it
            // before returning.
            fachada.IniciarTransacao();
            foreach (Boleto boleto in boletos)
            {
                retorno = fachada.CriarBoleto(boleto);
                if (!retorno.Status)
                {
                    fachada.RejeitarTransacao();
                    return retorno;
                }
            }
            // nossoNumero is now ProximoNossoNumero plus the number of titles, 103 in the example.
            retorno = fachada.AtualizarNossoNumero(configuracao.Codigo, nossoNumero);
            if (!retorno.Status)
            {
                fachada.RejeitarTransacao();
                return retorno;
            }
            fachada.AceitarTransacao();
            return new Retorno(true);
        }

        /// <summary>
        /// Escreve de novo os documentos dos boletos e marca os títulos como impressos.
        /// </summary>
        public Retorno ReimprimirBoletos(ConfiguracaoBoleto configuracao, List<Boleto> boletos)
        {
            // Reprinting reuses the numbers already on the boletos; nothing new is assigned or
            // inserted.
            Retorno retorno = UtilitarioBoleto.EmitirBoletos(UtilitarioAdaptacao.ConverterBoletosParaAdapter(boletos), UtilitarioAdaptacao.ConverterConfiguracaoParaAdapter(configuracao), ETipoGeracaoBoleto.Padrao, "", false);
            if (!retorno.Status)
                return retorno;

            FachadaBoletos fachada = new FachadaBoletos();
            foreach (Boleto boleto in boletos)
            {
                // Each title is updated on its own, outside any transaction; on a failure the loop
                // stops and titles already marked stay marked.
                retorno = fachada.AtualizarImpressaoTitulo(boleto.Titulo.NumeroDocumento, boleto.NossoNumero);
                if (!retorno.Status)
                    return retorno;
            }
            return new Retorno(true);
        }

        /// <summary>
        /// Escreve o arquivo de remessa dos boletos (nome CBddMMnn, nn a remessa do dia), avança a
        /// sequência da configuração e grava a remessa.
        /// </summary>
        public Retorno GerarRemessa(ConfiguracaoBoleto configuracao, List<Boleto> boletos)
        {
            FachadaBoletos fachada = new FachadaBoletos();
            Remessa remessa = new Remessa { DataGeracao = DateTime.Now, ConfiguracaoBoleto = configuracao, Boletos = boletos };
            // The day's existing remittance count comes back in CodigoRegistro and is incremented
            // for the new file. Example: two earlier remittances on 5 March give 3, and the name
            // "CB050303".
            long quantidadeRemessaDia = fachada.ObterQuandidadeRemessasDia(remessa.DataGeracao).CodigoRegistro + 1;
            remessa.NomeArquivo = "CB" + remessa.DataGeracao.ToString("ddMM") + quantidadeRemessaDia.ToString().PadLeft(2, '0');

            // The file is written first; the sequence update and the record insert happen only if
            // it succeeds.
            Retorno retorno = UtilitarioBoleto.GerarRemessa(UtilitarioAdaptacao.ConverterBoletosParaAdapter(boletos), UtilitarioAdaptacao.ConverterConfiguracaoParaAdapter(configuracao), remessa.NomeArquivo);
            if (!retorno.Status)
                return retorno;

            // The new sequence is computed from the configuration object passed in, not re-read
            // from storage.
            retorno = fachada.AtualizarSequenciaRemessa(configuracao.Codigo, configuracao.SequenciaArquivoRemessa + 1);
            if (!retorno.Status)
                return retorno;
            return fachada.CriarRegistroRemessa(remessa);
        }

        /// <summary>
        /// Registra no banco, online, cada boleto da configuração; para no primeiro que o banco
        /// recusa, com a mensagem do banco.
        /// </summary>
        public Retorno RegistrarBoletosOnline(ConfiguracaoBoleto configuracao, List<Boleto> boletos)
        {
            foreach (Boleto boleto in boletos)
            {
                // RegistrarBoleto takes the credentials, convênio and carteira variation from
                // boleto.Configuracao, so it is set on each boleto before the call.
                boleto.Configuracao = configuracao;
                Retorno retorno = ProcessoRegistroOnline.RegistrarBoleto(boleto);
                if (!retorno.Status)
                    return new Retorno(false, "Boleto " + boleto.NumeroDocumento + " não registrado: " + retorno.Mensagem);
            }
            return new Retorno(true);
        }

        /// <summary>
        /// Títulos a pagar do período (pela data escolhida), com ou sem remessa.
        /// </summary>
        public List<Pagamento> ObterPagamentos(string tipoData, DateTime dataInicial, DateTime dataFinal, string filtroRemessa)
        {
            return new FachadaPagamento().ObterRegistros(new ConsultaPagamento { TipoData = tipoData, DataInicial = dataInicial, DataFinal = dataFinal, FiltroRemessa = filtroRemessa }).Registros;
        }

        /// <summary>
        /// Gera a remessa de pagamento dos títulos pela configuração (cada título com seu
        /// favorecido) e marca os títulos como agendados.
        /// </summary>
        public Retorno GerarRemessaPagamento(ConfiguracaoPagamento configuracao, List<Pagamento> pagamentos)
        {
            FachadaPagamento fachada = new FachadaPagamento();
            foreach (Pagamento pagamento in pagamentos)
            {
                pagamento.ConfiguracaoPagamento = configuracao;
                // Each payment's payee is looked up by its CodigoBeneficiario and TipoPessoa
                // before the remittance is built, because the remittance needs it.
                pagamento.Favorecido = fachada.ObterFavorecido(pagamento.CodigoBeneficiario, pagamento.TipoPessoa);
            }

            // The payables are only marked after the whole remittance succeeds.
            Retorno retorno = ProcessoPagamento.GerarRemessa(new Remessa { ConfiguracaoPagamento = configuracao, Pagamentos = pagamentos });
            if (!retorno.Status)
                return retorno;
            foreach (Pagamento pagamento in pagamentos)
            {
                // Updates run one by one with no transaction; the first failure stops the loop.
                retorno = fachada.AtualizarContasAPagar(pagamento.Codigo);
                if (!retorno.Status)
                    return retorno;
            }
            return new Retorno(true);
        }
    }
}
