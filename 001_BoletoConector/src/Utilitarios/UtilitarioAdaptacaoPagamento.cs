/*
 * Converts PagamentoAdapter data into PagamentoNet Pagamento objects, reusing BoletoNet types for
 * the account, cedente and address. ObterPagamentoNet is the entry point. It copies the header and
 * value fields, builds the Cedente from the adapter's Pagador account, and builds the Favorecido
 * from the adapter's Favorecido data. ObterPagamentosNet maps a list in order. Calls share no
 * state, and string fields that must be numeric make the call throw when they are not.
 */
using SabreFramework.Utilitarios;
using BoletoNet;
using PagamentoNet;
using BoletoConector.Adapters;
using System.Collections.Generic;

namespace BoletoConector.Utilitarios
{
    public class UtilitarioAdaptacaoPagamento
    {
        /// <summary>
        /// Obtém conta corrente
        /// </summary>
        private static ContaBancaria ObterContaCorrente(BeneficiarioAdapter beneficiario)
        {
            // Same field-by-field copy as in the boleto conversion, here taking the account of the
            // adapter's Pagador.
            ContaBancaria cc = new ContaBancaria
            {
                Agencia = beneficiario.CodigoAgencia.ToString(),
                DigitoAgencia = beneficiario.DvAgencia.ToString(),
                Conta = beneficiario.NumeroContaCorrente.ToString(),
                DigitoConta = beneficiario.DvContaCorrente.ToString(),
                OperacaConta = beneficiario.OperacaoConta
            };
            return cc;
        }

        /// <summary>
        /// Obtém a instância de cedente preenchida com as informações
        /// </summary>
        public static Cedente ObterCedentePreenchido(PagamentoAdapter pagamento)
        {
            Cedente cedente = new Cedente();
            cedente.ContaBancaria = ObterContaCorrente(pagamento.Pagador);
            // Only bank 341, or bank 748 with OperacaoConta "19", pads the code to five digits, so
            // "42" becomes "00042". Every other bank keeps CodigoBeneficiario as given, unlike the
            // boleto conversion, which pads to six.
            if ((341 == pagamento.CodigoBanco) || ((748 == pagamento.CodigoBanco) && pagamento.Pagador.OperacaoConta == "19"))
                cedente.Codigo = pagamento.Pagador.CodigoBeneficiario.ToString().PadLeft(5, '0');
            else
                cedente.Codigo = pagamento.Pagador.CodigoBeneficiario;
            // DigitoCedente is set only for a numeric DvBeneficiario and otherwise keeps its
            // default.
            if (UtilitarioNumerico.IsNumeric(pagamento.Pagador.DvBeneficiario))
            {
                cedente.DigitoCedente = int.Parse(pagamento.Pagador.DvBeneficiario);
            }
            cedente.CPFCNPJ = pagamento.Pagador.CpfCnpj.ToString();
            cedente.CodigoTransmissao = pagamento.Pagador.CodigoTransmissao;
            cedente.Nome = pagamento.Pagador.Nome;
            cedente.Endereco = new Endereco();
            cedente.Endereco.CEP = pagamento.Pagador.Endereco.Cep;
            cedente.Endereco.End = pagamento.Pagador.Endereco.Logradouro;
            cedente.Endereco.Bairro = pagamento.Pagador.Endereco.Bairro;
            cedente.Endereco.Cidade = pagamento.Pagador.Endereco.Cidade;
            cedente.Endereco.UF = pagamento.Pagador.Endereco.Uf;
            cedente.Endereco.Numero = pagamento.Pagador.Endereco.Numero;
            cedente.Endereco.Complemento = pagamento.Pagador.Endereco.Complemento;
            // Bank codes 1 and 756 also get a Convenio; long.Parse throws when CodigoBeneficiario
            // is not a valid integer.
            if (1 == pagamento.CodigoBanco || pagamento.CodigoBanco == 756)
                cedente.Convenio = long.Parse(pagamento.Pagador.CodigoBeneficiario);
            return cedente;
        }

        /// <summary>
        /// Obtém a instância de sacado preenchida com as informações
        /// </summary>
        private static Sacado ObterSacadoPreenchido(PagadorAdapter pagador)
        {
            // Only Logradouro and Bairro are stripped of special characters; the remaining fields
            // are copied unchanged.
            Sacado sacado = new Sacado();
            UtilitarioTexto uTexto = new UtilitarioTexto();
            sacado.Nome = pagador.Nome;
            sacado.CPFCNPJ = pagador.CpfCnpj;
            sacado.Endereco.CEP = pagador.Endereco.Cep;
            sacado.Endereco.End = UtilitarioTexto.RemoverCaracteresEspeciais(pagador.Endereco.Logradouro);
            sacado.Endereco.Bairro = UtilitarioTexto.RemoverCaracteresEspeciais(pagador.Endereco.Bairro);
            sacado.Endereco.Cidade = pagador.Endereco.Cidade;
            sacado.Endereco.UF = pagador.Endereco.Uf;
            sacado.Endereco.Numero = pagador.Endereco.Numero;
            sacado.Endereco.Complemento = pagador.Endereco.Complemento;
            sacado.Endereco.Email = pagador.Email;

            return sacado;
        }

        /// <summary>
        /// Obtém a instância de pagamento preenchida com as informações
        /// </summary>
        public static Pagamento ObterPagamentoNet(PagamentoAdapter pagamento)
        {
            Pagamento pagamentoNet = new Pagamento();
            pagamentoNet.Banco = new Banco(pagamento.CodigoBanco);
            pagamentoNet.NumeroDocumento = pagamento.NumeroDocumento;
            pagamentoNet.NossoNumero = pagamento.NossoNumero;
            pagamentoNet.LinhaDigitavel = pagamento.LinhaDigitavel;
            pagamentoNet.ContaBancaria.Agencia = pagamento.Pagador.CodigoAgencia;
            pagamentoNet.ContaBancaria.Conta = pagamento.Pagador.NumeroContaCorrente;
            pagamentoNet.DataDocumento = pagamento.DataDocumento;
            pagamentoNet.DataVencimento = pagamento.DataVencimento;
            pagamentoNet.DataPagamento = pagamento.DataPagamento;

            // The Cedente comes from the payer's own account data, and the Favorecido from the
            // receiving account in pagamento.Favorecido.
            pagamentoNet.Cedente = ObterCedentePreenchido(pagamento);
            pagamentoNet.Favorecido = ObterFavorecidoPreenchido(pagamento);
            // Moeda is fixed at 9 here, whereas the boleto conversion parses it from the adapter.
            pagamentoNet.Moeda = 9;
            pagamentoNet.EspecieDocumento = new EspecieDocumento(pagamento.CodigoBanco, UtilitarioBanco.ObterCodigoEspecieDocumento(pagamento.CodigoBanco, pagamento.Especie));
            pagamentoNet.TipoModalidade = "01";
            pagamentoNet.CodigoBarra.Codigo = pagamento.CodigoBarra;
            pagamentoNet.CodigoBarra.LinhaDigitavel = pagamento.LinhaDigitavel;
            // ValorCobrado is the document value converted to decimal through its string form.
            pagamentoNet.ValorCobrado = decimal.Parse(pagamento.ValorDocumento.ToString());
            pagamentoNet.CodJurosMora = "1";
            // Desconto is an amount here, as in ValorPagamento below.
            if (pagamento.Desconto > 0)
            {
                pagamentoNet.ValorDesconto = (decimal)pagamento.Desconto;
            }
            pagamentoNet.EmRemessa = pagamento.EmRemessa;
            pagamentoNet.Segmento = pagamento.Segmento;
            // The amount paid adds Acrescimos and subtracts Desconto: ValorDocumento 100,
            // Acrescimos 5 and Desconto 10 give 95. A zero Desconto leaves ValorDesconto unset and
            // has no effect on this sum.
            pagamentoNet.ValorPagamento = (decimal)(pagamento.ValorDocumento + pagamento.Acrescimos - pagamento.Desconto);

            return pagamentoNet;
        }

        /// <summary>
        /// Obtém a lista de pagamentos net
        /// </summary>
        public static List<Pagamento> ObterPagamentosNet(List<PagamentoAdapter> pagamentos)
        {
            List<Pagamento> pagamentosNet = new List<Pagamento>();
            foreach (var pagamento in pagamentos)
            {
                // One Pagamento per adapter, in input order; an exception from any item ends the
                // call.
                pagamentosNet.Add(ObterPagamentoNet(pagamento));
            }
            return pagamentosNet;
        }

        /// <summary>
        /// Copies the payee's name, document, bank, branch and account with their check digits, and
        /// builds a new BoletoNet Endereco from the flat address fields, with the street going to
        /// Logradouro.
        /// </summary>
        public static Favorecido ObterFavorecidoPreenchido(PagamentoAdapter pagamento)
        {
            Favorecido favorecido = new Favorecido();
            favorecido.Nome = pagamento.Favorecido.Nome;
            favorecido.CPFCNPJ = pagamento.Favorecido.CpfCnpj;
            favorecido.CodigoBanco = pagamento.Favorecido.Banco;
            favorecido.Agencia = pagamento.Favorecido.Agencia;
            favorecido.DigitoAgencia = pagamento.Favorecido.AgenciaDV;
            favorecido.Conta = pagamento.Favorecido.Conta;
            favorecido.DigitoConta = pagamento.Favorecido.ContaDV;

            favorecido.Endereco = new BoletoNet.Endereco();
            favorecido.Endereco.Cidade = pagamento.Favorecido.Cidade;
            favorecido.Endereco.Bairro = pagamento.Favorecido.Bairro;
            favorecido.Endereco.CEP = pagamento.Favorecido.Cep;
            favorecido.Endereco.Logradouro = pagamento.Favorecido.Endereco;
            favorecido.Endereco.UF = pagamento.Favorecido.Uf;

            return favorecido;
        }


    }
}
