/*
 * Carries one bank slip's data and computes its bank-formatted parts with BoletoNet. Each Gerar
 * method and ConsolidarBoleto builds a fresh BoletoNet Boleto from this object through
 * UtilitarioAdaptacaoBoletoNet.ObterBoletoNet. It formats that Boleto with a Banco created from
 * CodigoBanco and copies one result back. CodigoBanco and the fields the conversion reads must
 * therefore be set before these methods are called. The return-file readers fill instances of this
 * class from each detail record.
 */
using BoletoNet;
using System;
using System.Collections.Generic;

namespace BoletoConector.Adapters
{
    public class BoletoAdapter
    {
        public int CodigoBanco { get; set; }
        public BeneficiarioAdapter Beneficiario { get; set; }
        public PagadorAdapter Pagador { get; set; }
        public CarteiraAdapter Carteira { get; set; }
        public String VariacaoCarteira { get; set; }
        public String LinhaDigitavel { get; set; }
        public String CodigoBarra { get; set; }
        public String NossoNumero { get; set; }
        /// <summary>
        /// The return-file readers store the nosso numero parsed as a number here, and the text
        /// with its check digit in NossoNumero.
        /// </summary>
        public Int64 SequenciaNossoNumero { get; set; }
        public Int64 NumeroControle { get; set; }
        public String NumeroDocumento { get; set; }
        public DateTime DataDocumento { get; set; }
        public DateTime DataVencimento { get; set; }
        public DateTime DataProcessamento { get; set; }
        public DateTime DataPagamento { get; set; }
        public String LocalPagamento { get; set; }
        public String DadosPagador { get; set; }
        public String Moeda { get; set; }
        public Double QuantidadeMoeda { get; set; }
        public String Especie { get; set; }
        public String Aceite { get; set; }
        public Double ValorDocumento { get; set; }
        public Int32 DiasProtesto { get; set; }
        public Boolean ProtestoDiasUteis { get; set; }
        public Double Juros { get; set; }
        public Double Multa { get; set; }
        public Double Desconto { get; set; }
        public Double OutrasDeducoes { get; set; }
        public Double OutrosAcrescimos { get; set; }
        public Double ValorCobrado { get; set; }
        public Boolean Alterado { get; set; }
        public Boolean EmRemessa { get; set; }
        public List<MensagemAdapter> Mensagens { get; set; }
        public String NomeArquivo { get; set; }
        public String CodigoProtesto { get; set; }
        public Int16 ModalidadeCobranca { get; set; }
        /// <summary>
        /// Creates the payer, the wallet and the message list so they are non-null; Beneficiario is
        /// left null until it is assigned.
        /// </summary>
        public BoletoAdapter()
        {
            Pagador = new PagadorAdapter();
            Carteira = new CarteiraAdapter();
            Mensagens = new List<MensagemAdapter>();
        }

        /// <summary>
        /// The Boleto is rebuilt on every call, so each call formats from the object's current
        /// fields.
        /// </summary>
        public void GerarNossoNumero()
        {
            Banco banco = new Banco(CodigoBanco);
            Boleto boletoNet = Utilitarios.UtilitarioAdaptacaoBoletoNet.ObterBoletoNet(this);
            banco.FormataNossoNumero(boletoNet);
            NossoNumero = boletoNet.NossoNumero;
        }

        public void GerarLinhaDigitavel()
        {
            Banco banco = new Banco(CodigoBanco);
            Boleto boletoNet = Utilitarios.UtilitarioAdaptacaoBoletoNet.ObterBoletoNet(this);
            banco.FormataLinhaDigitavel(boletoNet);
            LinhaDigitavel = boletoNet.CodigoBarra.LinhaDigitavel;
        }

        public void GerarCodigoBarras()
        {
            Banco banco = new Banco(CodigoBanco);
            Boleto boletoNet = Utilitarios.UtilitarioAdaptacaoBoletoNet.ObterBoletoNet(this);
            banco.FormataCodigoBarra(boletoNet);
            CodigoBarra = boletoNet.CodigoBarra.Codigo;
        }

        /// <summary>
        /// Formats the barcode, the linha digitavel and the nosso numero on one Boleto in that
        /// order, but copies back only NossoNumero. LinhaDigitavel and CodigoBarra keep their
        /// current values unless GerarLinhaDigitavel and GerarCodigoBarras are called.
        /// </summary>
        public void ConsolidarBoleto()
        {
            Banco banco = new Banco(CodigoBanco);
            Boleto boletoNet = Utilitarios.UtilitarioAdaptacaoBoletoNet.ObterBoletoNet(this);
            banco.FormataCodigoBarra(boletoNet);
            banco.FormataLinhaDigitavel(boletoNet);
            banco.FormataNossoNumero(boletoNet);
            NossoNumero = boletoNet.NossoNumero;
        }
    }
}
