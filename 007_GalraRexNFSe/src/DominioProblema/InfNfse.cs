/*
 * Holds the data of an issued NFS-e: number, verification code, emission date, reference to a
 * replaced NFS-e, extra information, credit amount and Id, plus four nested parts for values,
 * provider, generating body and service declaration. The nested parts are created with the object,
 * so callers such as ServiceNfse can write into InfNfse.ValoresNfse straight away without building
 * it first. Other parts are swapped for filled instances through their setters.
 */
using System;

namespace GalraRex.NFSe.DominioProblema
{
    public class InfNfse
    {
        private string _numero;
        private string _codigoVerificacao;
        /// <summary>
        /// Stays at DateTime.MinValue until assigned; the RPS date that ServiceNfse sets lives on
        /// InfRps, not here.
        /// </summary>
        private DateTime _dataEmissao;
        private string _nfseSubstituida;
        private string _outrasInformacoes;
        private double _valorCredito;
        private string _id;

        /// <summary>
        /// Created eagerly so these four properties are non-null on a new object, although the
        /// setters accept any replacement, null included.
        /// </summary>
        private ValoresNfse _valoresNfse = new ValoresNfse();
        private DadosPrestador _prestadorServico = new DadosPrestador();
        private IdentificacaoOrgaoGerador _identificacaoOrgaoGerador = new IdentificacaoOrgaoGerador();
        /// <summary>
        /// ServiceNfse replaces this instance and the generating-body one with its own filled
        /// objects after its fill steps finish.
        /// </summary>
        private DeclaracaoPrestacaoServico _declaracaoPrestacaoServico = new DeclaracaoPrestacaoServico();

        public string Numero
        {
            get { return _numero; }
            set { _numero = value; }
        }

        public string CodigoVerificacao
        {
            get { return _codigoVerificacao; }
            set { _codigoVerificacao = value; }
        }

        public DateTime DataEmissao
        {
            get { return _dataEmissao; }
            set { _dataEmissao = value; }
        }

        public string NfseSubstituida
        {
            get { return _nfseSubstituida; }
            set { _nfseSubstituida = value; }
        }

        public string OutrasInformacoes
        {
            get { return _outrasInformacoes; }
            set { _outrasInformacoes = value; }
        }

        public ValoresNfse ValoresNfse
        {
            get { return _valoresNfse; }
            set { _valoresNfse = value; }
        }

        public double ValorCredito
        {
            get { return _valorCredito; }
            set { _valorCredito = value; }
        }

        public DadosPrestador PrestadorServico
        {
            get { return _prestadorServico; }
            set { _prestadorServico = value; }
        }

        public IdentificacaoOrgaoGerador IdentificacaoOrgaoGerador
        {
            get { return _identificacaoOrgaoGerador; }
            set { _identificacaoOrgaoGerador = value; }
        }

        public DeclaracaoPrestacaoServico DeclaracaoPrestacaoServico
        {
            get { return _declaracaoPrestacaoServico; }
            set { _declaracaoPrestacaoServico = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
