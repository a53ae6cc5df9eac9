/*
 * Maps between the domain's boleto and payment entities and the connector's adapter types, in both
 * directions. Outbound, configuration, beneficiary, payer, messages, boletos and payments are
 * copied field by field into new adapters, with nested parts built by the other converters in this
 * class and ConsolidarBoleto or ConsolidarPagamento called once the fields are filled. Inbound, a
 * return record is rebuilt as a RetornoCobranca holding a Boleto with its payer, address and
 * account. The methods keep no state; several nested objects are dereferenced without checks, and
 * a payment without Favorecido stops with a message box and an InvalidOperationException.
 */
using GalraRex.DominioProblema.Cadastros;
using GalraRex.DominioProblema.Papel;
using MivoZa.DominioProblema.Entidades;
using BoletoConector.Adapters;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Utilitarios;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MivoZa.Controle.Utilitarios
{
    public abstract class UtilitarioAdaptacao
    {
        /// <summary>
        /// Copies a boleto configuration in full; the bank code is taken from the beneficiary's
        /// account bank rather than from the configuration, so Beneficiario, ContaCorrente and
        /// Banco must all be set.
        /// </summary>
        public static ConfiguracaoAdapter ConverterConfiguracaoParaAdapter(ConfiguracaoBoleto configuracao)
        {
            ConfiguracaoAdapter configuracaoAdapter = new ConfiguracaoAdapter();
            configuracaoAdapter.Beneficiario = ConverterBeneficiarioParaAdapter(configuracao.Beneficiario);
            configuracaoAdapter.CodigoBanco = configuracao.Beneficiario.ContaCorrente.Banco.CodigoBanco;
            configuracaoAdapter.ProximoNossoNumero = configuracao.ProximoNossoNumero;
            configuracaoAdapter.InicioNossoNumero = configuracao.InicioNossoNumero;
            configuracaoAdapter.FimNossoNumero = configuracao.FimNossoNumero;
            configuracaoAdapter.SequenciaArquivoRemessa = configuracao.SequenciaArquivoRemessa;
            configuracaoAdapter.Carteira = configuracao.Carteira;
            configuracaoAdapter.VariacaoCarteira = configuracao.VariacaoCarteira;
            configuracaoAdapter.Especie = configuracao.Especie;
            configuracaoAdapter.Aceite = configuracao.Aceite;
            configuracaoAdapter.LeiauteRemessa = configuracao.LeiauteRemessa;
            configuracaoAdapter.LeiauteRetorno = configuracao.LeiauteRetorno;
            configuracaoAdapter.DiretorioArquivoRemessa = configuracao.DiretorioArquivoRemessa;
            configuracaoAdapter.DiretorioArquivoRetorno = configuracao.DiretorioArquivoRetorno;
            configuracaoAdapter.DiretorioArquivoBoleto = configuracao.DiretorioArquivoBoleto;
            configuracaoAdapter.LocalPagamento = configuracao.LocalPagamento;
            configuracaoAdapter.ComprovanteEntregaVenda = configuracao.ComprovanteEntregaVenda;
            configuracaoAdapter.ComprovanteEntregaComum = configuracao.ComprovanteEntregaComum;
            configuracaoAdapter.ReciboPagadorVenda = configuracao.ReciboPagadorVenda;
            configuracaoAdapter.ReciboPagadorComum = configuracao.ReciboPagadorComum;
            configuracaoAdapter.FormatoCarneVenda = configuracao.FormatoCarneVenda;
            configuracaoAdapter.FormatoCarneComum = configuracao.FormatoCarneComum;
            configuracaoAdapter.VersaoLayoutArquivoRemessa = configuracao.VersaoLayoutArquivoRemessa;

            return configuracaoAdapter;
        }

        /// <summary>
        /// Flattens the beneficiary and its ContaCorrente into one adapter: agency, account, their
        /// check digits and OperacaoConta all come from the account, and address fields are written
        /// into the adapter's own Endereco object.
        /// </summary>
        public static BeneficiarioAdapter ConverterBeneficiarioParaAdapter(Beneficiario beneficiario)
        {
            BeneficiarioAdapter beneficiarioAdapter = new BeneficiarioAdapter();
            beneficiarioAdapter.CodigoBeneficiario = beneficiario.CodigoBeneficiario;
            beneficiarioAdapter.DvBeneficiario = beneficiario.DvBeneficiario;
            beneficiarioAdapter.CpfCnpj = beneficiario.CpfCnpj;
            beneficiarioAdapter.Nome = beneficiario.Nome;
            beneficiarioAdapter.CodigoAgencia = beneficiario.ContaCorrente.NumeroAgencia;
            beneficiarioAdapter.DvAgencia = beneficiario.ContaCorrente.DvAgencia;
            beneficiarioAdapter.NumeroContaCorrente = beneficiario.ContaCorrente.NumeroContaCorrente;
            beneficiarioAdapter.DvContaCorrente = beneficiario.ContaCorrente.DvContaCorrente;
            beneficiarioAdapter.TipoPessoa = beneficiario.TipoPessoa;
            beneficiarioAdapter.Endereco.Cep = beneficiario.Endereco.Cep;
            beneficiarioAdapter.Endereco.Logradouro = beneficiario.Endereco.Logradouro;
            beneficiarioAdapter.Endereco.Bairro = beneficiario.Endereco.Bairro;
            // Only the city is optional here: without Cidade, the adapter's Cidade and Uf keep
            // whatever the new adapter starts with, while Endereco and ContaCorrente are still
            // required.
            if (beneficiario.Endereco.Cidade != null)
            {
                beneficiarioAdapter.Endereco.Cidade = beneficiario.Endereco.Cidade.Nome;
                beneficiarioAdapter.Endereco.Uf = beneficiario.Endereco.Cidade.Uf;
            }

            beneficiarioAdapter.Endereco.Numero = beneficiario.Endereco.Numero;
            beneficiarioAdapter.Endereco.Complemento = beneficiario.Endereco.Complemento;
            beneficiarioAdapter.OperacaoConta = beneficiario.ContaCorrente.OperacaoConta;
            return beneficiarioAdapter;
        }

        /// <summary>
        /// Builds a boleto payer from a client, choosing the display name by person type and
        /// copying e-mail and address.
        /// </summary>
        public static PagadorAdapter ConverterPagadorParaAdapter(Cliente pagador)
        {
            PagadorAdapter pagadorAdapter = new PagadorAdapter();
            pagadorAdapter.CpfCnpj = pagador.CpfCnpj;
            // Fisica uses Nome; every other type, Juridica included, uses RazaoSocial. Pessoa must
            // be set.
            if(pagador.Pessoa.TipoPessoa == ETipoPessoa.Fisica)
            {
                pagadorAdapter.Nome = pagador.Nome;
            }
            else
            {
                pagadorAdapter.Nome = pagador.RazaoSocial;
            }

            pagadorAdapter.Email = pagador.Pessoa.EMail;
            pagadorAdapter.Endereco.Cep = pagador.Endereco.Cep;
            pagadorAdapter.Endereco.Logradouro = pagador.Endereco.Logradouro;
            pagadorAdapter.Endereco.Bairro = pagador.Endereco.Bairro;
            // Unlike the beneficiary conversion there is no null check, so a client address
            // without Cidade throws NullReferenceException here.
            pagadorAdapter.Endereco.Cidade = pagador.Endereco.Cidade.Nome;
            pagadorAdapter.Endereco.Uf = pagador.Endereco.Cidade.Uf;
            pagadorAdapter.Endereco.Numero = pagador.Endereco.Numero;
            pagadorAdapter.Endereco.Complemento = pagador.Endereco.Complemento;

            return pagadorAdapter;
        }

        /// <summary>
        /// Payer built from a payment: only CpfCnpj and the payment's NomeBeneficiario are set, and
        /// the address stays as the new adapter has it.
        /// </summary>
        public static PagadorAdapter ConverterPagadorPagamentoParaAdapter(Pagamento pagamento)
        {
            PagadorAdapter pagadorAdapter = new PagadorAdapter();
            pagadorAdapter.CpfCnpj = pagamento.CpfCnpj;
           
                pagadorAdapter.Nome = pagamento.NomeBeneficiario;
           

       

            return pagadorAdapter;
        }

       


        /// <summary>
        /// One adapter per message in input order; ReferenciaLivre becomes Referencia. An empty
        /// list gives an empty list, while a null list throws on the foreach.
        /// </summary>
        public static List<MensagemAdapter> ConverterMensagensParaAdapter(List<MensagemBoleto> mensagens)
        {
            List<MensagemAdapter> mensagensAdapter = new List<MensagemAdapter>();
            foreach (var mensagem in mensagens)
            {
                MensagemAdapter mensagemAdapter = new MensagemAdapter();
                mensagemAdapter.Mensagem = mensagem.Mensagem;
                mensagemAdapter.Referencia = mensagem.ReferenciaLivre;
                mensagemAdapter.Valor = mensagem.Valor;
                mensagensAdapter.Add(mensagemAdapter);
            }

            return mensagensAdapter;
        }

        /// <summary>
        /// Converts a boleto for the connector, drawing the beneficiary and carteira variation from
        /// its Configuracao and the payer and messages from the boleto itself, so Titulo,
        /// Configuracao, Pagador and Mensagens must be set.
        /// </summary>
        public static BoletoAdapter ConverterBoletoParaAdapter(Boleto boleto)
        {
            BoletoAdapter boletoAdapter = new BoletoAdapter();
            // The title's document number travels as NumeroControle, separate from the boleto's
            // own NumeroDocumento set further down.
            boletoAdapter.NumeroControle = boleto.Titulo.NumeroDocumento;
            boletoAdapter.CodigoProtesto = boleto.CodigoProtesto.ToString();
            boletoAdapter.Beneficiario = ConverterBeneficiarioParaAdapter(boleto.Configuracao.Beneficiario);
            boletoAdapter.Pagador = ConverterPagadorParaAdapter(boleto.Pagador);
            boletoAdapter.Mensagens = ConverterMensagensParaAdapter(boleto.Mensagens);
            boletoAdapter.CodigoBanco = boleto.CodigoBanco;
            // The carteira number goes into the adapter's Carteira object, while VariacaoCarteira
            // comes from the configuration, not the boleto.
            boletoAdapter.Carteira.Numero = boleto.Carteira;
            boletoAdapter.VariacaoCarteira = boleto.Configuracao.VariacaoCarteira;
            boletoAdapter.LinhaDigitavel = boleto.LinhaDigitavel;
            boletoAdapter.NossoNumero = boleto.NossoNumero;
            // A stored sequence above zero wins. Otherwise a NossoNumero made of digits is handed
            // to the connector together with the bank code to derive the sequence; a non-numeric
            // one leaves the adapter's default.
            if (boleto.SequenciaNossoNumero > 0)
            {
                boletoAdapter.SequenciaNossoNumero = boleto.SequenciaNossoNumero;
            }
            else if (UtilitarioNumerico.IsNumeric(boleto.NossoNumero))
            {
                boletoAdapter.SequenciaNossoNumero = BoletoConector.Utilitarios.UtilitarioNossoNumero.ObterSequenciaNossoNumero(boleto.CodigoBanco, boleto.NossoNumero);
            }
            boletoAdapter.NumeroDocumento = boleto.NumeroDocumento;
            boletoAdapter.DataDocumento = boleto.DataDocumento;
            boletoAdapter.DataVencimento = boleto.DataVencimento;
            boletoAdapter.DataProcessamento = boleto.DataProcessamento;
            boletoAdapter.LocalPagamento = boleto.LocalPagamento;
            boletoAdapter.DadosPagador = boleto.DadosPagador;
            boletoAdapter.Especie = boleto.Especie;
            boletoAdapter.Aceite = boleto.Aceite;
            boletoAdapter.Moeda = boleto.Moeda;
            boletoAdapter.ValorDocumento = boleto.ValorDocumento;
            boletoAdapter.Juros = boleto.Juros;
            boletoAdapter.Multa = boleto.Multa;
            boletoAdapter.Desconto = boleto.Desconto;
            boletoAdapter.DiasProtesto = boleto.DiasProtesto;
            boletoAdapter.ProtestoDiasUteis = boleto.ProtestoDiasUteis;
            boletoAdapter.ModalidadeCobranca = boleto.CodigoModalidade;
            
            // Called after every field above is set so it works on the complete boleto;
            // NomeArquivo is assigned only after this call, so moving it earlier would change what
            // the call can see.
            boletoAdapter.ConsolidarBoleto();
            boletoAdapter.NomeArquivo = boleto.NomeArquivo;
            
            

            return boletoAdapter;
        }

        /// <summary>
        /// Converts each boleto in order through ConverterBoletoParaAdapter; the first one that
        /// throws aborts the whole list.
        /// </summary>
        public static List<BoletoAdapter> ConverterBoletosParaAdapter(List<Boleto> boletos)
        {
            List<BoletoAdapter> boletosAdapter = new List<BoletoAdapter>();
            foreach (var boleto in boletos)
            {
                boletosAdapter.Add(ConverterBoletoParaAdapter(boleto));
            }
            return boletosAdapter;
        }

        /// <summary>
        /// Reduced configuration for payments: only beneficiary, bank code, file sequence, layouts
        /// and the remittance and return directories are copied, and the other adapter fields keep
        /// their defaults. GerarRemessa and ObterRetorno both go through this.
        /// </summary>
        public static ConfiguracaoAdapter ConverterConfiguracaoPagamentoParaAdapter(ConfiguracaoPagamento configuracao)
        {
            ConfiguracaoAdapter configuracaoAdapter = new ConfiguracaoAdapter();
            configuracaoAdapter.Beneficiario = ConverterBeneficiarioParaAdapter(configuracao.Beneficiario);
            configuracaoAdapter.CodigoBanco = configuracao.Beneficiario.ContaCorrente.Banco.CodigoBanco;
            configuracaoAdapter.SequenciaArquivoRemessa = configuracao.SequenciaArquivoRemessa;
            configuracaoAdapter.LeiauteRemessa = configuracao.LeiauteRemessa;
            configuracaoAdapter.LeiauteRetorno = configuracao.LeiauteRetorno;
            configuracaoAdapter.DiretorioArquivoRemessa = configuracao.DiretorioArquivoRemessa;
            configuracaoAdapter.DiretorioArquivoRetorno = configuracao.DiretorioArquivoRetorno;
          
            return configuracaoAdapter;
        }

        /// <summary>
        /// One adapter per payment in input order; because GerarRemessa calls this before the
        /// connector writes anything, a single payment lacking Favorecido makes it fail with no
        /// file written.
        /// </summary>
        public static List<PagamentoAdapter> ConverterPagamentosParaAdapter(List<Pagamento> pagamentos)
        {

            List<PagamentoAdapter> pagamentosAdapter = new List<PagamentoAdapter>();
            foreach (var pagamento in pagamentos)
            {
                pagamentosAdapter.Add(ConverterPagamentoParaAdapter(pagamento));
            }
            return pagamentosAdapter;
        }

        /// <summary>
        /// Maps one payment for the connector: the paying side comes from the payment's configured
        /// beneficiary and the receiving side from its Favorecido, so ConfiguracaoPagamento with
        /// its beneficiary, account and bank must be set.
        /// </summary>
        public static PagamentoAdapter ConverterPagamentoParaAdapter(Pagamento pagamento)
        {
            PagamentoAdapter pagamentoAdapter = new PagamentoAdapter();
            pagamentoAdapter.NumeroDocumento = pagamento.NumeroDocumento;

            // Pagador here is the configured beneficiary, built by the beneficiary converter, not
            // the payment's payee.
            pagamentoAdapter.Pagador = ConverterBeneficiarioParaAdapter(pagamento.ConfiguracaoPagamento.Beneficiario);
            // If the payment has no Favorecido, this call throws InvalidOperationException, so any
            // conversion of a payment list can throw.
            pagamentoAdapter.Favorecido = ObterFavorecidoParaAdapter(pagamento);
            // Same bank source as ConverterConfiguracaoPagamentoParaAdapter, so payment and
            // configuration adapters carry matching bank codes.
            pagamentoAdapter.CodigoBanco = pagamento.ConfiguracaoPagamento.Beneficiario.ContaCorrente.Banco.CodigoBanco;
            pagamentoAdapter.LinhaDigitavel = pagamento.LinhaDigitavel;
            pagamentoAdapter.NossoNumero = pagamento.NossoNumero;


            pagamentoAdapter.NumeroDocumento = pagamento.NumeroDocumento;
            pagamentoAdapter.DataVencimento = pagamento.DataVencimento;
            pagamentoAdapter.LinhaDigitavel = pagamento.LinhaDigitavel;
            pagamentoAdapter.DataPagamento = pagamento.DataPagamento;
            // Field names differ between the sides: Espcie goes to Especie, ValorTitulo to
            // ValorDocumento and Acrescimo to Acrescimos.
            pagamentoAdapter.Especie = pagamento.Espcie;
            pagamentoAdapter.Moeda = pagamento.Moeda;
            pagamentoAdapter.ValorDocumento = pagamento.ValorTitulo;
            pagamentoAdapter.Acrescimos = pagamento.Acrescimo;
            pagamentoAdapter.Multa = pagamento.Multa;
            pagamentoAdapter.Desconto = pagamento.Desconto;
            // Called once amounts and dates are filled; NomeArquivo, Segmento and Empresa are set
            // only after it.
            pagamentoAdapter.ConsolidarPagamento();
            pagamentoAdapter.NomeArquivo = pagamento.NomeArquivo;
            pagamentoAdapter.Segmento = pagamento.Segmento;
            pagamentoAdapter.Empresa = pagamento.Empresa;

           

            return pagamentoAdapter;
        }


        /// <summary>
        /// Rebuilds a domain address; city name and UF are written into the Cidade object of the
        /// new Endereco instead of a new Cidade.
        /// </summary>
        public static Endereco ConverterAdapterParaEndereco(EnderecoAdapter enderecoAdapter)
        {
            Endereco endereco = new Endereco();
            endereco.Cep = enderecoAdapter.Cep;
            endereco.Logradouro = enderecoAdapter.Logradouro;
            endereco.Cidade.Nome = enderecoAdapter.Cidade;
            endereco.Cidade.Uf = enderecoAdapter.Uf;
            endereco.Bairro = enderecoAdapter.Bairro;
            endereco.Numero = enderecoAdapter.Numero;
            endereco.Complemento = enderecoAdapter.Complemento;

            return endereco;
        }



        /// <summary>
        /// Only agency, account and their check digits are restored; Banco and OperacaoConta are
        /// not set from the adapter.
        /// </summary>
        public static ContaCorrente ConverterAdapterParaContaCorrente(BeneficiarioAdapter beneficiarioAdapter)
        {
            ContaCorrente contaCorrente = new ContaCorrente();
            contaCorrente.NumeroAgencia = beneficiarioAdapter.CodigoAgencia;
            contaCorrente.DvAgencia = beneficiarioAdapter.DvAgencia;
            contaCorrente.NumeroContaCorrente = beneficiarioAdapter.NumeroContaCorrente;
            contaCorrente.DvContaCorrente = beneficiarioAdapter.DvContaCorrente;
            return contaCorrente;
        }

        /// <summary>
        /// Inverse of ConverterBeneficiarioParaAdapter for return records, with account and address
        /// rebuilt by the two converters above.
        /// </summary>
        public static Beneficiario ConverterAdapterParaBeneficiario(BeneficiarioAdapter beneficiarioAdapter)
        {
            Beneficiario beneficiario = new Beneficiario();

            beneficiario.CodigoBeneficiario = beneficiarioAdapter.CodigoBeneficiario;
            beneficiario.DvBeneficiario = beneficiarioAdapter.DvBeneficiario;
            beneficiario.Nome = beneficiarioAdapter.Nome;
            beneficiario.CpfCnpj = beneficiarioAdapter.CpfCnpj;
            beneficiario.TipoPessoa = beneficiarioAdapter.TipoPessoa;
            beneficiario.ContaCorrente = ConverterAdapterParaContaCorrente(beneficiarioAdapter);
            beneficiario.Endereco = ConverterAdapterParaEndereco(beneficiarioAdapter.Endereco);

            return beneficiario;
        }

        /// <summary>
        /// Rebuilds a client from a payer adapter; Nome is stored as given whatever the person
        /// type, and RazaoSocial is not set.
        /// </summary>
        public static Cliente ConverterAdapterParaPagador(PagadorAdapter pagadorAdapter)
        {
            Cliente pagador = new Cliente();
            pagador.Nome = pagadorAdapter.Nome;
            pagador.CpfCnpj = pagadorAdapter.CpfCnpj;
            // TipoPessoa 1 maps to Fisica; every other value, 0 included, maps to Juridica.
            if(pagadorAdapter.TipoPessoa == 1)
            {
                pagador.Pessoa.TipoPessoa = ETipoPessoa.Fisica;
            }
            else
            {
                pagador.Pessoa.TipoPessoa = ETipoPessoa.Juridica;
            }
           
            pagador.Pessoa.EMail = pagadorAdapter.Email;
            pagador.Endereco = ConverterAdapterParaEndereco(pagadorAdapter.Endereco);

            return pagador;
           
        }

        /// <summary>
        /// Rebuilds a boleto from a connector record; of the beneficiary only its code and name are
        /// kept, and no Configuracao is assigned here.
        /// </summary>
        public static Boleto ConverterAdapterParaBoleto(BoletoAdapter boletoAdapter)
        {
            Boleto boleto = new Boleto();
            // NumeroControle returns to Titulo.NumeroDocumento, mirroring
            // ConverterBoletoParaAdapter; ObterRetorno looks up the stored payment by this value
            // together with NossoNumero.
            boleto.Titulo.NumeroDocumento = boletoAdapter.NumeroControle;
            boleto.Aceite = boletoAdapter.Aceite;
            boleto.Carteira = boletoAdapter.Carteira.Numero;
            boleto.CodigoBanco = boletoAdapter.CodigoBanco;
            boleto.CodigoBeneficiario = boletoAdapter.Beneficiario.CodigoBeneficiario;
            boleto.DadosPagador = boletoAdapter.DadosPagador;
            boleto.DataDocumento = boletoAdapter.DataDocumento;
            boleto.DataProcessamento = boletoAdapter.DataProcessamento;
            boleto.DataVencimento = boletoAdapter.DataVencimento;
            boleto.Desconto = boletoAdapter.Desconto;
            boleto.DiasProtesto = boletoAdapter.DiasProtesto;
            boleto.ProtestoDiasUteis = boletoAdapter.ProtestoDiasUteis;
            boleto.Especie = boletoAdapter.Especie;
            boleto.Juros = boletoAdapter.Juros;
            boleto.LinhaDigitavel = boletoAdapter.LinhaDigitavel;
            boleto.LocalPagamento = boletoAdapter.LocalPagamento;
            boleto.Moeda = boletoAdapter.Moeda;
            boleto.Multa = boletoAdapter.Multa;
            boleto.NomeBeneficiario = boletoAdapter.Beneficiario.Nome;
            boleto.NossoNumero = boletoAdapter.NossoNumero;
            boleto.NumeroDocumento = boletoAdapter.NumeroDocumento;
            // OutrasDeducoes, OutrosAcrescimos, QuantidadeMoeda and ValorCobrado only travel
            // inbound; ConverterBoletoParaAdapter does not send them.
            boleto.OutrasDeducoes = boletoAdapter.OutrasDeducoes;
            boleto.OutrosAcrescimos = boletoAdapter.OutrosAcrescimos;
            boleto.Pagador = ConverterAdapterParaPagador(boletoAdapter.Pagador);
            boleto.QuantidadeMoeda = boletoAdapter.QuantidadeMoeda;
            boleto.SequenciaNossoNumero = boletoAdapter.SequenciaNossoNumero;
            boleto.ValorCobrado = boletoAdapter.ValorCobrado;
            boleto.ValorDocumento = boletoAdapter.ValorDocumento;
            boleto.NomeArquivo = boletoAdapter.NomeArquivo;
          
            return boleto;
        }

        /// <summary>
        /// Used by ObterRetorno for every parsed record: the boleto is rebuilt first, then
        /// occurrence code and description, dates and amounts are copied one to one.
        /// </summary>
        public static RetornoCobranca ConverterAdapterParaRetornoCobranca(RetornoAdapter retornoAdapter)
        {
            RetornoCobranca retorno = new RetornoCobranca();
            retorno.Boleto = ConverterAdapterParaBoleto(retornoAdapter.Boleto);
            retorno.CodigoOcorrencia = retornoAdapter.CodigoOcorrencia;
            retorno.DescricaoOcorrencia = retornoAdapter.DescricaoOcorrencia;
            retorno.DataOcorrencia = retornoAdapter.DataOcorrencia;
            retorno.DataLiquidacao = retornoAdapter.DataLiquidacao;
            retorno.DataCredito = retornoAdapter.DataCredito;
            retorno.ValorAbatimento = retornoAdapter.ValorAbatimento;
            retorno.ValorDescontos = retornoAdapter.ValorDescontos;
            retorno.ValorDespesas = retornoAdapter.ValorDespesas;
            retorno.ValorJurosMulta = retornoAdapter.ValorJurosMulta;
            retorno.ValorOutrasDespesas = retornoAdapter.ValorOutrasDespesas;
            retorno.ValorOutrosCreditos = retornoAdapter.ValorOutrosCreditos;
            retorno.ValorTaxas = retornoAdapter.ValorTaxas;
            retorno.ValorTitulo = retornoAdapter.ValorTitulo;
            retorno.ValorPago = retornoAdapter.ValorPago;
            return retorno;
        }

        
        /// <summary>
        /// Builds the receiving party of a payment from its Favorecido.
        /// </summary>
        public static FavorecidoAdapter ObterFavorecidoParaAdapter(Pagamento pagamento)
        {
            FavorecidoAdapter favorecidoAdapter = new FavorecidoAdapter();
            // The dialog is modal, so the calling thread waits here until the user closes it.
            if (pagamento.Favorecido == null)
            {
                MessageBox.Show("Ajuste o Cadastro do Favorecido.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // After the message an exception is thrown, so the caller never gets an
                // adapter back.
                throw new InvalidOperationException("Ajuste o Cadastro do Favorecido.");
                

            }

            // The name comes from the payment's NomeBeneficiario, not from Favorecido; bank data
            // and address come from Favorecido, whose Endereco and Cidade are dereferenced without
            // checks.
            favorecidoAdapter.Nome = pagamento.NomeBeneficiario;
            favorecidoAdapter.CpfCnpj = pagamento.Favorecido.CpfCnpj;
            favorecidoAdapter.Banco = pagamento.Favorecido.CodigoBanco;
            favorecidoAdapter.Agencia = pagamento.Favorecido.Agencia;
            favorecidoAdapter.AgenciaDV = pagamento.Favorecido.DVAgencia;
            favorecidoAdapter.Conta = pagamento.Favorecido.Conta;
            favorecidoAdapter.ContaDV = pagamento.Favorecido.DVConta;
            favorecidoAdapter.Endereco = pagamento.Favorecido.Endereco.Logradouro;
            favorecidoAdapter.Cidade = pagamento.Favorecido.Endereco.Cidade.Nome;
            favorecidoAdapter.Bairro = pagamento.Favorecido.Endereco.Bairro;
            favorecidoAdapter.Uf = pagamento.Favorecido.Endereco.Cidade.Uf;
            favorecidoAdapter.Cep = pagamento.Favorecido.Endereco.Cep;

            return favorecidoAdapter;
        }
        
    }
}
