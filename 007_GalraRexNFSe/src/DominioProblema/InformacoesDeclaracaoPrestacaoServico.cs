/*
 * Groups everything one service declaration carries: the RPS data, service details, competence
 * date, provider, taker, intermediary, civil construction data and the tax flags. Nested objects
 * are created with the instance, so callers can fill them in place. The XML mapper reaches this
 * object through Nfse.InfNfse.DeclaracaoPrestacaoServico and writes its parts in a fixed order.
 */
using System;
using GalraRex.NFSe.Enumeradores;
using LandaTo.Adapter.Enumeradores;

namespace GalraRex.NFSe.DominioProblema
{
    public class InformacoesDeclaracaoPrestacaoServico
    {
        private InfRps _rps = new InfRps();
        private DadosServico _servicos = new DadosServico();
        private DateTime _competencia;
        private Identificador _prestador = new Identificador();
        private DadosTomador _tomador = new DadosTomador();
        private DadosIntermediario _intermediario = new DadosIntermediario();
        private DadosConstrucaoCivil _construcaoCivil = new DadosConstrucaoCivil();
        /// <summary>
        /// When left null the mapper omits RegimeEspecialTributacao; otherwise it writes the
        /// regime's Id as text.
        /// </summary>
        private ERegimeEspecialTributacao _regimeEspecialTributacao;
        /// <summary>
        /// Read once when the mapper is constructed; when it equals ESimNao.Sim both Aliquota
        /// elements are left out, so it must be set before the mapper is created.
        /// </summary>
        private ESimNao _optanteSimplesNacional;
        private ESimNao _incentivoFiscal;
        private string _id;


        /// <summary>
        /// The mapper writes Rps.Id as an attribute of the inner Rps element, followed by
        /// IdentificacaoRps, DataEmissao and Status.
        /// </summary>
        public InfRps Rps
        {
            get { return _rps; }
            set { _rps = value; }
        }

        public DateTime Competencia
        {
            get { return _competencia; }
            set { _competencia = value; }
        }

        public Identificador Prestador
        {
            get { return _prestador; }
            set { _prestador = value; }
        }

        public DadosTomador Tomador
        {
            get { return _tomador; }
            set { _tomador = value; }
        }

        public DadosIntermediario Intermediario
        {
            get { return _intermediario; }
            set { _intermediario = value; }
        }

        public DadosConstrucaoCivil ConstrucaoCivil
        {
            get { return _construcaoCivil; }
            set { _construcaoCivil = value; }
        }

        public ERegimeEspecialTributacao RegimeEspecialTributacao
        {
            get { return _regimeEspecialTributacao; }
            set { _regimeEspecialTributacao = value; }
        }

        public ESimNao OptanteSimplesNacional
        {
            get { return _optanteSimplesNacional; }
            set { _optanteSimplesNacional = value; }
        }

        public ESimNao IncentivoFiscal
        {
            get { return _incentivoFiscal; }
            set { _incentivoFiscal = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public DadosServico Servico
        {
            get { return _servicos; }
            set { _servicos = value; }
        }
    }
}
