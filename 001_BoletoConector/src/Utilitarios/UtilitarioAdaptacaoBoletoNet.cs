/*
 * Converts the connector's BoletoAdapter data into BoletoNet objects, which the PDF and remittance
 * code then consume. ObterBoletoNet is the main entry point. It copies the header fields, then
 * calls the private builders for the carteira, cedente, sacado, demonstrativo and instruções.
 * ObterBoletosNet applies it to a list. Bank rules are keyed on the numeric CodigoBanco, such as
 * the padding width of the cedente code and which banks also get a Convenio. Each call builds
 * fresh objects with no shared state, and input strings that fail to parse surface as exceptions
 * to the caller.
 */
using BoletoConector.Enumeradores;
using System.Collections.Generic;
using SabreFramework.Utilitarios;
using BoletoNet;
using BoletoConector.Adapters;

namespace BoletoConector.Utilitarios
{
    /// <summary>
    /// Classe utilitária responsável por adaptar os dados necessários do boleto para o padrão BoletoNet, visto que este é usado para pdf
    /// </summary>
    public abstract class UtilitarioAdaptacaoBoletoNet
    {
        /// <summary>
        /// Obtém carteira
        /// </summary>
        private static string ObterCarteira(int codigoBanco, Carteira carteira)
        {
            // Picks which Carteira field becomes the text carteira on the boleto: NumeroCarteira
            // converted with ToString for the five listed EBanco cases, and Codigo for any other
            // bank code. For example, a carteira with NumeroCarteira 1 and Codigo "A" yields "1"
            // for EBanco.Itau but "A" for an unlisted bank.
            switch ((EBanco)codigoBanco)
            {
                case EBanco.Sicoob:
                    return carteira.NumeroCarteira.ToString();
                case EBanco.CaixaEconomica:
                    return carteira.Codigo;
                case EBanco.Itau:
                    return carteira.NumeroCarteira.ToString();
                case EBanco.Santander:
                    return carteira.NumeroCarteira.ToString();
                case EBanco.Sicredi:
                    return carteira.NumeroCarteira.ToString();
                default:
                    return carteira.Codigo;
            }
        }

        /// <summary>
        /// Obtém a carteira para gerar o boleto
        /// </summary>
        private static Carteira ObterCarteira(CarteiraAdapter carteiraAdapter, int codigoBanco)
        {
            // Builds a BoletoNet Carteira for the bank code from the adapter's Numero, Codigo and
            // Descricao; ObterBoletoNet passes the result straight into the text overload above.
            Carteira carteira = new Carteira(codigoBanco)
            {
                NumeroCarteira = carteiraAdapter.Numero,
                Codigo = carteiraAdapter.Codigo,
                Descricao = carteiraAdapter.Descricao
            };
            return carteira;
        }

        /// <summary>
        /// Obtém conta corrente
        /// </summary>
        private static ContaBancaria ObterContaCorrente(BeneficiarioAdapter beneficiario)
        {
            // Every account field is copied as text with no digit or length check, so the values
            // reach BoletoNet exactly as given.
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
        public static Cedente ObterCedentePreenchido(BoletoAdapter boleto)
        {
            Cedente cedente = new Cedente();
            cedente.ContaBancaria = ObterContaCorrente(boleto.Beneficiario);
            // Bank 341, and bank 748 when OperacaoConta is "19", take a five-digit cedente code;
            // every other case takes six. CodigoBeneficiario "123" becomes "00123" or "000123",
            // and since PadLeft never truncates, a longer code passes unchanged.
            if ((341 == boleto.CodigoBanco) || ((748 == boleto.CodigoBanco) && boleto.Beneficiario.OperacaoConta == "19"))
                cedente.Codigo = boleto.Beneficiario.CodigoBeneficiario.ToString().PadLeft(5, '0');
            else
                cedente.Codigo = boleto.Beneficiario.CodigoBeneficiario.ToString().PadLeft(6, '0');
            // The check digit is set only when DvBeneficiario is numeric; otherwise DigitoCedente
            // keeps the Cedente default instead of int.Parse throwing.
            if (UtilitarioNumerico.IsNumeric(boleto.Beneficiario.DvBeneficiario))
            {
                cedente.DigitoCedente = int.Parse(boleto.Beneficiario.DvBeneficiario);
            }
            cedente.CPFCNPJ = boleto.Beneficiario.CpfCnpj.ToString();
            cedente.CodigoTransmissao = boleto.Beneficiario.CodigoTransmissao;
            // This is the adapter's carteira Numero as text, not the bank-dependent choice made by
            // the private ObterCarteira.
            cedente.Carteira = boleto.Carteira.Numero.ToString();
            cedente.VariacaoCarteira = boleto.VariacaoCarteira;
            cedente.Nome = boleto.Beneficiario.Nome;
            cedente.Endereco = new Endereco();
            cedente.Endereco.CEP = boleto.Beneficiario.Endereco.Cep;
            cedente.Endereco.End = boleto.Beneficiario.Endereco.Logradouro;
            cedente.Endereco.Bairro = boleto.Beneficiario.Endereco.Bairro;
            cedente.Endereco.Cidade = boleto.Beneficiario.Endereco.Cidade;
            cedente.Endereco.UF = boleto.Beneficiario.Endereco.Uf;
            cedente.Endereco.Numero = boleto.Beneficiario.Endereco.Numero;
            cedente.Endereco.Complemento = boleto.Beneficiario.Endereco.Complemento;
            // Only bank codes 1 and 756 get a Convenio, parsed with long.Parse, which throws when
            // CodigoBeneficiario is not a valid integer.
            if (1 == boleto.CodigoBanco || boleto.CodigoBanco == 756)
                cedente.Convenio = long.Parse(boleto.Beneficiario.CodigoBeneficiario);
            return cedente;
        }

        /// <summary>
        /// Obtém a instância de sacado preenchida com as informações
        /// </summary>
        private static Sacado ObterSacadoPreenchido(PagadorAdapter pagador)
        {
            // Only Logradouro and Bairro pass through RemoverCaracteresEspeciais; name, document,
            // email and the other address fields are copied unchanged.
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
        /// Obtém a instância de demonstrativo preenchida com as informações
        /// </summary>
        private static DemonstrativoValoresBoleto.GrupoDemonstrativo ObterDemonstrativoPreenchido(List<MensagemAdapter> mensagens)
        {
            // Turns each message into one demonstrativo item with its text, reference and value,
            // in list order. An empty list gives an empty group, which ObterBoletoNet still adds.
            DemonstrativoValoresBoleto.GrupoDemonstrativo grupoDemonstrativo = new DemonstrativoValoresBoleto.GrupoDemonstrativo();
            foreach (MensagemAdapter mensagem in mensagens)
            {
                RelatorioValoresBoleto.ItemDemonstrativo itemDemonstrativo = new RelatorioValoresBoleto.ItemDemonstrativo();
                itemDemonstrativo.Descricao = mensagem.Mensagem;
                itemDemonstrativo.Referencia = mensagem.Referencia;
                itemDemonstrativo.Valor = decimal.Parse(mensagem.Valor.ToString());
                grupoDemonstrativo.Itens.Add(itemDemonstrativo);
            }
            return grupoDemonstrativo;
        }

        /// <summary>
        /// Obtém a instância de instruções preenchida com as informações
        /// </summary>
        private static Instrucoes ObterInstrucoesPreenchidas(BoletoAdapter boleto)
        {
            // Instructions are added in a fixed order: multa, juros, desconto, protesto,
            // negativação. Each is added only when its trigger holds and the
            // UtilitarioInstrucaoCobranca helper returns non-null, so a zero or negative rate
            // leaves that instruction out.
            Instrucoes instrucoes = new Instrucoes();
            if (boleto.Multa > 0)
            {
                IInstrucao instrucao = UtilitarioInstrucaoCobranca.ObterInstrucaoMulta(boleto);
                if (instrucao != null)
                    instrucoes.Add(instrucao);
            }
            if (boleto.Juros > 0)
            {
                IInstrucao instrucao = UtilitarioInstrucaoCobranca.ObterInstrucaoJuros(boleto);
                if (instrucao != null)
                    instrucoes.Add(instrucao);
            }
            if (boleto.Desconto > 0)
            {
                IInstrucao instrucao = UtilitarioInstrucaoCobranca.ObterInstrucaoDesconto(boleto);
                if (instrucao != null)
                    instrucoes.Add(instrucao);
            }

            // Protesto needs the bank helper to accept CodigoProtesto as a protest code, and
            // either DiasProtesto above zero or bank 341, which qualifies even with zero days.
            // CodigoProtesto must parse as int, or int.Parse throws and the whole conversion
            // fails.
            if (UtilitarioBanco.VerificarSeECodigoProtestar(boleto.CodigoBanco, int.Parse(boleto.CodigoProtesto)) && (boleto.DiasProtesto > 0 || boleto.CodigoBanco == 341))
            {
                IInstrucao instrucao = UtilitarioInstrucaoCobranca.ObterInstrucaoProtestar(boleto);
                if (instrucao != null)
                    instrucoes.Add(instrucao);
            }
            // Negativação uses the same day and bank gate with the negativar check, so one
            // CodigoProtesto may add either instruction, both or neither, depending on the
            // UtilitarioBanco answers.
            if (UtilitarioBanco.VerificarSeECodigoNegativar(boleto.CodigoBanco, int.Parse(boleto.CodigoProtesto)) && (boleto.DiasProtesto > 0 || boleto.CodigoBanco == 341))
            {
                IInstrucao instrucao = UtilitarioInstrucaoCobranca.ObterInstrucaoNegativar(boleto);
                if (instrucao != null)
                    instrucoes.Add(instrucao);
            }
            return instrucoes;
        }

        /// <summary>
        /// Obtém a instância de boleto preenchida com as informações
        /// </summary>
        public static Boleto ObterBoletoNet(BoletoAdapter boleto)
        {
            Boleto boletoNet = new Boleto();
            boletoNet.NumeroControle = boleto.NumeroControle.ToString();
            boletoNet.Banco = new Banco(boleto.CodigoBanco);
            boletoNet.NumeroDocumento = boleto.NumeroDocumento;
            boletoNet.NossoNumero = UtilitarioBanco.ObterSequenciaNossoNumero(boleto);
            CarteiraAdapter carteira = UtilitarioBanco.ObterCarteira(boleto.CodigoBanco, boleto.Carteira.Numero);
            // UtilitarioBanco maps the carteira number to a CarteiraAdapter, the private overload
            // turns that into a BoletoNet Carteira, and the text overload then picks
            // NumeroCarteira or Codigo by bank.
            boletoNet.Carteira = ObterCarteira(boleto.CodigoBanco, ObterCarteira(carteira, boleto.CodigoBanco));
            boletoNet.ContaBancaria.Agencia = boleto.Beneficiario.CodigoAgencia;
            boletoNet.ContaBancaria.Conta = boleto.Beneficiario.NumeroContaCorrente;
            boletoNet.VariacaoCarteira = boleto.VariacaoCarteira;
            boletoNet.DataDocumento = boleto.DataDocumento;
            boletoNet.DataVencimento = boleto.DataVencimento;
            boletoNet.DataProcessamento = boleto.DataProcessamento;
            // Cedente and Sacado are filled before the bank 104 block, which appends to the Sacado
            // assigned here, so this order has to be kept.
            boletoNet.Cedente = ObterCedentePreenchido(boleto);
            boletoNet.Sacado = ObterSacadoPreenchido(boleto.Pagador);

            #region Caixa Econômica
            // For bank code 104, a fixed customer-service text is appended as a sacado instruction
            // and QuantidadeMoeda is set to zero.
            if (boleto.CodigoBanco == 104)
            {
                Instrucao ouvidoria = new Instrucao(104)
                {
                    Descricao = "SAC CAIXA: 0800 726 0101(informações, reclamações, sugestões e elogios) <br>"
                };
                ouvidoria.Descricao += "Para pessoas com deficiência auditiva ou de fala: 0800 726 2492 <br>";
                ouvidoria.Descricao += "Ouvidoria: 0800 725 7474 <br>";
                ouvidoria.Descricao += "caixa.gov.br";
                boletoNet.Sacado.Instrucoes.Add(ouvidoria);
                boletoNet.QuantidadeMoeda = 0;

            }
            #endregion
            boletoNet.LocalPagamento = boleto.LocalPagamento;
            // Moeda arrives as a string and must parse as int, or the conversion throws.
            boletoNet.Moeda = int.Parse(boleto.Moeda);
            boletoNet.EspecieDocumento = new EspecieDocumento(boleto.CodigoBanco, UtilitarioBanco.ObterCodigoEspecieDocumento(boleto.CodigoBanco, boleto.Especie));
            boletoNet.Aceite = boleto.Aceite;
            boletoNet.TipoModalidade = "01";
            boletoNet.NumeroParcela = 1;
            boletoNet.CodigoBarra.Codigo = boleto.CodigoBarra;
            boletoNet.CodigoBarra.LinhaDigitavel = boleto.LinhaDigitavel;
            boletoNet.ValorBoleto = decimal.Parse(boleto.ValorDocumento.ToString());
            boletoNet.CodJurosMora = "1";
            boletoNet.PercJurosMora = decimal.Parse(boleto.Juros.ToString());
            // JurosMora is the amount derived from the rate: ValorBoleto 200 with PercJurosMora 2
            // gives 200 * 2 / 100 = 4.
            boletoNet.JurosMora = boletoNet.ValorBoleto * boletoNet.PercJurosMora / 100;
            boletoNet.PercMulta = decimal.Parse(boleto.Multa.ToString());
            if (boleto.Desconto > 0)
            {
                // Desconto is read as a percentage of the document value: ValorDocumento 150 with
                // Desconto 10 gives ValorDesconto 15, valid until the due date. With Desconto zero
                // or less, neither field is set.
                boletoNet.ValorDesconto = (decimal)(boleto.ValorDocumento * boleto.Desconto / 100);
                boletoNet.DataDesconto = boleto.DataVencimento;
            }
            boletoNet.Alterado = boleto.Alterado;
            boletoNet.EmRemessa = boleto.EmRemessa;
            boletoNet.Demonstrativos.Add(ObterDemonstrativoPreenchido(boleto.Mensagens));
            // Assigns the whole Instrucoes collection built from the multa, juros, desconto,
            // protesto and negativação rules.
            boletoNet.Instrucoes = ObterInstrucoesPreenchidas(boleto);
            boletoNet.NumeroDias = boleto.DiasProtesto.ToString();
            boletoNet.CodigoProtesto = boleto.CodigoProtesto;
            boletoNet.ModalidadeCobranca = boleto.ModalidadeCobranca;
            return boletoNet;
        }

        /// <summary>
        /// Obtém a lista de boletos net
        /// </summary>
        public static List<Boleto> ObterBoletosNet(List<BoletoAdapter> boletos)
        {
            // Output keeps input order with one Boleto per adapter; an exception from any item
            // aborts the call and no list is returned.
            List<Boleto> boletosNet = new List<Boleto>();
            foreach (BoletoAdapter boleto in boletos)
            {
                boletosNet.Add(ObterBoletoNet(boleto));
            }
            return boletosNet;
        }


    }
}
