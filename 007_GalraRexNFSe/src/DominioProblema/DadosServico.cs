/*
 * Holds the service part of a declaration: tax flags, codes, the free-text description and,
 * through a nested object created with the instance, the monetary values. Every property is a
 * plain get/set over a backing field with no validation. Rules are applied by the code that reads
 * it: the XML mapper pads the municipality code, omits Brazil's country code and skips blank text.
 */
using GalraRex.NFSe.Enumeradores;

namespace GalraRex.NFSe.DominioProblema
{
    public class DadosServico
    {

        /// <summary>
        /// Created with the instance, so the amounts can be filled in place without first assigning
        /// a ValoresDeclaracaoServico.
        /// </summary>
        private ValoresDeclaracaoServico _valoresDeclaracaoServico = new ValoresDeclaracaoServico();
        private ESimNao _issRetido;
        private EResponsavelRetencao _responsavelRetencao;
        private string _itemListaServico;
        private string _codigoCnae;
        private string _codigoTributacaoMunicipio;
        /// <summary>
        /// Written as Discriminacao only when it has non-whitespace text; it must not be null when
        /// the XML is generated, since the writer calls Trim on it.
        /// </summary>
        private string _discriminacao;
        /// <summary>
        /// The mapper left-pads this with zeros to seven characters, so it must not be null at that
        /// point.
        /// </summary>
        private string _codigoMunicipio;
        private string _codigoPais;
        private EExigibilidadeIss _exigibilidadeIss;
        private string _codigoMunicipioIncidencia;
        /// <summary>
        /// Optional: the mapper writes NumeroProcesso only when this is neither null nor empty.
        /// </summary>
        private string _numeroProcesso;

        public ValoresDeclaracaoServico ValoresDeclaracaoServico
        {
            get { return _valoresDeclaracaoServico; }
            set { _valoresDeclaracaoServico = value; }
        }

        public ESimNao IssRetido
        {
            get { return _issRetido; }
            set { _issRetido = value; }
        }

        public EResponsavelRetencao ResponsavelRetencao
        {
            get { return _responsavelRetencao; }
            set { _responsavelRetencao = value; }
        }

        public string ItemListaServico
        {
            get { return _itemListaServico; }
            set { _itemListaServico = value; }
        }

        public string CodigoCnae
        {
            get { return _codigoCnae; }
            set { _codigoCnae = value; }
        }

        public string CodigoTributacaoMunicipio
        {
            get { return _codigoTributacaoMunicipio; }
            set { _codigoTributacaoMunicipio = value; }
        }

        public string Discriminacao
        {
            get { return _discriminacao; }
            set { _discriminacao = value; }
        }

        public string CodigoMunicipio
        {
            get { return _codigoMunicipio; }
            set { _codigoMunicipio = value; }
        }

        public string CodigoPais
        {
            get { return _codigoPais; }
            set { _codigoPais = value; }
        }

        public EExigibilidadeIss ExigibilidadeIss
        {
            get { return _exigibilidadeIss; }
            set { _exigibilidadeIss = value; }
        }

        public string CodigoMunicipioIncidencia
        {
            get { return _codigoMunicipioIncidencia; }
            set { _codigoMunicipioIncidencia = value; }
        }

        public string NumeroProcesso
        {
            get { return _numeroProcesso; }
            set { _numeroProcesso = value; }
        }

    }
}
