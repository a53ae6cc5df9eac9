/*
 * Serializes the NFSe data held by a ServiceNfse into an XML request file, written straight to
 * disk through one XmlWriter. The constructor opens the file and caches whether the provider opts
 * into Simples Nacional. Gerar then writes the root, an Rps element and the nested
 * InfDeclaracaoPrestacaoServico tree, and closes the writer. Each ConstruaBloco method writes one
 * block by calling the level below it, so element order in the file follows call order. Leaf
 * values go through EscrevaElemento and are dropped when blank; amounts and municipality codes are
 * normalized by FormateValor and FormateCodigoMunicipio first.
 */
using System;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using GalraRex.NFSe.DominioProblema;
using GalraRex.NFSe.Enumeradores;

namespace GalraRex.NFSe.Service {
    public class MapeadorXmlNfse {
        /// <summary>
        /// Country code treated as Brazil; an address or service with exactly this code gets no
        /// CodigoPais element.
        /// </summary>
        private const string CODIGO_PAIS_BACEN_BRASIL = "01058";
        /// <summary>
        /// Source of all data written; the mapper only reads from it.
        /// </summary>
        private ServiceNfse _serviceNfse;
        /// <summary>
        /// Opened on the target file in the constructor and closed at the end of GereArquivoXml, so
        /// each instance writes one file; a second Gerar would write to a closed writer.
        /// </summary>
        private XmlWriter _xmlWriter;
        private X509Certificate2 _certificadoDigital;
        private string _diretorioDestinoArquivoXml;
        private XmlWriterSettings _xmlWriterSettings;
        /// <summary>
        /// When true, both Aliquota elements (service values and NFSe values) are left out; later
        /// changes to the data do not update it.
        /// </summary>
        private bool _optanteSimplesNacional;

        /// <summary>
        /// Must run after _serviceNfse is assigned, since it reads the flag through the whole
        /// Nfse.InfNfse.DeclaracaoPrestacaoServico chain.
        /// </summary>
        private void PreencheContextoDaClasse() {
            _optanteSimplesNacional = _serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.OptanteSimplesNacional
                .Equals(ESimNao.Sim);
        }

        /// <summary>
        /// Two decimals with a period separator whatever the machine's culture, e.g. 1500 gives
        /// "1500.00" and 0 gives "0.00"; the result is never blank, so every amount passed here is
        /// written, zeros included.
        /// </summary>
        private string FormateValor(double valor) {
            return valor.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Left-pads with zeros to seven characters, e.g. "520870" gives "0520870"; longer values
        /// are unchanged, and an empty string becomes "0000000" and is still written. The value
        /// must not be null.
        /// </summary>
        private string FormateCodigoMunicipio(string valor) {
            return valor.PadLeft(7, '0');
        }

        /// <summary>
        /// True only for an exact match with the constant: "1058" or " 01058" return false and so
        /// are written as CodigoPais; null or empty also return false.
        /// </summary>
        private bool EhCodigoPaisBrasilBacen(string codigo) {
            if (string.IsNullOrEmpty(codigo))
                return false;

            if (codigo.Equals(CODIGO_PAIS_BACEN_BRASIL))
                return true;

            return false;
        }

        /// <summary>
        /// Order matters: the settings exist before XmlWriter.Create uses them, and _serviceNfse is
        /// set before PreencheContextoDaClasse reads it. Creating the writer opens the file at
        /// once, so constructing a mapper creates or overwrites the file even if Gerar is never
        /// called.
        /// </summary>
        public MapeadorXmlNfse(ServiceNfse serviceNfse, string diretorioDestinoArquivoXml, X509Certificate2 certificadoDigital) {
            _serviceNfse = serviceNfse;

            CrieConfiguracoesXmlWriter();

            _xmlWriter = XmlWriter.Create(diretorioDestinoArquivoXml, _xmlWriterSettings);
            _certificadoDigital = certificadoDigital;

            _diretorioDestinoArquivoXml = diretorioDestinoArquivoXml;

            PreencheContextoDaClasse();
        }


        /// <summary>
        /// Indented UTF-8 output; every other XmlWriterSettings option keeps its default.
        /// </summary>
        private void CrieConfiguracoesXmlWriter() {
            _xmlWriterSettings = new XmlWriterSettings();
            _xmlWriterSettings.Indent = true;
            _xmlWriterSettings.Encoding = Encoding.UTF8;
        }



        /// <summary>
        /// Writes a simple element only when the value has non-whitespace content; the test trims,
        /// but the original value is written, so "  abc " keeps its spaces. The value must not be
        /// null, as Trim is called on it. Every leaf goes through here, which is why blank optional
        /// fields vanish from the output.
        /// </summary>
        public void EscrevaElemento(string nomeDoElemento, string valorDoElemento) {
            if (string.IsNullOrEmpty(valorDoElemento.Trim()) == false)
                _xmlWriter.WriteElementString(nomeDoElemento, valorDoElemento);
        }


        /// <summary>
        /// Single public entry point; call it once per instance, since it closes the writer.
        /// </summary>
        public void Gerar() {
            GereArquivoXml();
        }

        /// <summary>
        /// The root GerarNfseEnvio tags are written raw, so the XmlWriter never tracks them: Rps is
        /// the first element it sees, and the raw closing tag must come only after Rps is ended.
        /// </summary>
        private void GereArquivoXml() {
            _xmlWriter.WriteStartDocument();
            _xmlWriter.WriteRaw(string.Format(@"<GerarNfseEnvio xmlns ={0}http://nfse.goiania.go.gov.br/xsd/nfse_gyn_v02.xsd{0}>", '"'));
            _xmlWriter.WriteStartElement("Rps");

            // This outer Rps wraps InfDeclaracaoPrestacaoServico, which holds its own inner Rps
            // with the Id attribute.
            ConstruaBlocoTcDeclaracaoPrestacaoServico();


            _xmlWriter.WriteFullEndElement();
            _xmlWriter.WriteRaw("</GerarNfseEnvio>");
            // Flush and Close finish the file; the writer cannot be used after this.
            _xmlWriter.Flush();
            _xmlWriter.Close();
        }


        private void ConstruaBlocoReference() {
            _xmlWriter.WriteStartElement("Reference");
            _xmlWriter.WriteAttributeString("URI", "");

            _xmlWriter.WriteStartElement("Transforms");
            _xmlWriter.WriteStartElement("Transform", "");
            _xmlWriter.WriteAttributeString("Algorith", "http://www.w3.org/2000/09/xmldsig#enveloped-signature");
            _xmlWriter.WriteFullEndElement();
            _xmlWriter.WriteStartElement("Transform", "");
            _xmlWriter.WriteAttributeString("Algorith", "http://www.w3.org/2000/09/xmldsig#enveloped-signature");
            _xmlWriter.WriteFullEndElement();
            _xmlWriter.WriteFullEndElement();

            _xmlWriter.WriteStartElement("DigestMethod", "");
            _xmlWriter.WriteAttributeString("Algorith", "http://www.w3.org/2000/09/xmldsig#sha1");
            _xmlWriter.WriteFullEndElement();

            _xmlWriter.WriteRaw("<DigestValue></DigestValue>");

            _xmlWriter.WriteFullEndElement();
        }

        private void ConstruaBlocoSignedInfo() {
            _xmlWriter.WriteStartElement("CanonicalizationMethod", "");
            _xmlWriter.WriteAttributeString("Algorith", "http://www.w3.org/TR/2001/REC-xml-c14n-20010315");
            _xmlWriter.WriteFullEndElement();

            _xmlWriter.WriteStartElement("SignatureMethod", "");
            _xmlWriter.WriteAttributeString("Algorith", "http://www.w3.org/2000/09/xmldsig#rsa-sha1");
            _xmlWriter.WriteFullEndElement();

            ConstruaBlocoReference();
        }

        /// <summary>
        /// The Signature tags and the DigestValue, SignatureValue and X509Certificate elements are
        /// raw text, so the writer balances only SignedInfo, KeyInfo and their children; each
        /// WriteStartElement here has a matching WriteFullEndElement.
        /// </summary>
        private void ConstruaBlocoSignature() {
            _xmlWriter.WriteRaw(string.Format(@"<Signature xmlns={0}http://www.w3.org/2000/09/xmldsig#{0}>", '"'));

            _xmlWriter.WriteStartElement("SignedInfo");
            ConstruaBlocoSignedInfo();
            _xmlWriter.WriteFullEndElement();

            _xmlWriter.WriteRaw("<SignatureValue></SignatureValue>");

            _xmlWriter.WriteStartElement("KeyInfo");
            ConstruaBlocoKeyInfo();
            _xmlWriter.WriteFullEndElement();

            _xmlWriter.WriteRaw("</Signature>");
        }

        private void ConstruaBlocoKeyInfo() {
            _xmlWriter.WriteStartElement("X509Data");
            _xmlWriter.WriteRaw("<X509Certificate></X509Certificate>");
            _xmlWriter.WriteFullEndElement();
        }


        /// <summary>
        /// Reads from _serviceNfse.IdentificacaoNfse rather than the Nfse tree; the municipality
        /// code is zero-padded to seven characters.
        /// </summary>
        private void ConstruaBlocoTcIdentificacaoNfse() {
            _xmlWriter.WriteStartElement("IdentificacaoNfse");
            EscrevaElemento("Numero", _serviceNfse.IdentificacaoNfse.Numero);
            ConstruaBlocoTcCpfCnpj(_serviceNfse.IdentificacaoNfse.CpfCnpj);
            EscrevaElemento("InscricaoMunicipal", _serviceNfse.IdentificacaoNfse.IncricaoMunicipal);
            EscrevaElemento("CodigoMunicipio", FormateCodigoMunicipio(_serviceNfse.IdentificacaoNfse.CodigoMunicipio));
            _xmlWriter.WriteFullEndElement();
        }

        private void ConstruaBlocoTcNfse() {
            _xmlWriter.WriteStartElement("Nfse");

            ConstruaBlocoTcInfNfse();
            EscrevaElemento("Signature", _serviceNfse.Nfse.Assinatura);
            EscrevaElemento("versao", _serviceNfse.Nfse.Versao);

            _xmlWriter.WriteFullEndElement();
        }

        private void ConstruaBlocoTcInfNfse() {
            _xmlWriter.WriteStartElement("InfNfse");
            _xmlWriter.WriteAttributeString("Id", _serviceNfse.Nfse.InfNfse.Id);
            EscrevaElemento("Numero", _serviceNfse.Nfse.InfNfse.Numero);
            EscrevaElemento("CodigoVerificacao", _serviceNfse.Nfse.InfNfse.CodigoVerificacao);
            EscrevaElemento("DataEmissao", _serviceNfse.Nfse.InfNfse.DataEmissao.ToString("yyyy/MM/dd hh:mm:ss"));
            EscrevaElemento("NfseSubstituida", _serviceNfse.Nfse.InfNfse.NfseSubstituida);
            EscrevaElemento("OutrasInformacoes", _serviceNfse.Nfse.InfNfse.OutrasInformacoes);
            _xmlWriter.WriteStartElement("ValoresNfse");
            ConstruaBlocoTcValoresNfse();
            _xmlWriter.WriteFullEndElement();
            // ValorCredito goes through FormateValor, so it is written even when zero.
            EscrevaElemento("ValorCredito", FormateValor(_serviceNfse.Nfse.InfNfse.ValorCredito));
            _xmlWriter.WriteStartElement("PrestadorServico");
            ConstruaBlocoTcDadosPrestador();
            _xmlWriter.WriteFullEndElement();
            _xmlWriter.WriteStartElement("OrgaoGerador");
            ConstruaBlocoTcIdentificacaoOrgaoGerador();
            _xmlWriter.WriteFullEndElement();
            ConstruaBlocoTcDeclaracaoPrestacaoServico();
        }

        private void ConstruaBlocoTcValoresNfse() {
            EscrevaElemento("BaseCalculo", FormateValor(_serviceNfse.Nfse.InfNfse.ValoresNfse.BaseCalculo));
            // Same rule as in the declaration values: no Aliquota for a Simples Nacional provider.
            if (_optanteSimplesNacional == false) {
                EscrevaElemento("Aliquota", FormateValor(_serviceNfse.Nfse.InfNfse.ValoresNfse.Aliquota));
            }
            EscrevaElemento("ValorLiquidoNfse", FormateValor(_serviceNfse.Nfse.InfNfse.ValoresNfse.ValorLiquidoNfse));
        }

        private void ConstruaBlocoTcDadosPrestador() {
            ConstruaBlocoTcIdentificacaoPrestador(_serviceNfse.Nfse.InfNfse.PrestadorServico.IdentificacaoPrestador);
            EscrevaElemento("RazaoSocial", _serviceNfse.Nfse.InfNfse.PrestadorServico.NomeFantasia);
            ConstruaBlocoTcEndereco(_serviceNfse.Nfse.InfNfse.PrestadorServico.Endereco);
            ConstruaBlocoTcContato(_serviceNfse.Nfse.InfNfse.PrestadorServico.Contato);
        }

        /// <summary>
        /// Wraps the shared identification block in a Prestador element; used for both the InfNfse
        /// provider and the declaration's Prestador.
        /// </summary>
        private void ConstruaBlocoTcIdentificacaoPrestador(Identificador identificador) {
            _xmlWriter.WriteStartElement("Prestador");
            ConstruaBlocoTcIdentificacao(identificador);
            _xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// Writes only leaves; the caller opens and closes OrgaoGerador around them.
        /// </summary>
        private void ConstruaBlocoTcIdentificacaoOrgaoGerador() {
            EscrevaElemento("CodigoMunicipio", FormateCodigoMunicipio(_serviceNfse.Nfse.InfNfse.IdentificacaoOrgaoGerador.CodigoMunicipioIbge));
            EscrevaElemento("Uf", _serviceNfse.Nfse.InfNfse.IdentificacaoOrgaoGerador.Uf);
        }

        private void ConstruaBlocoTcDeclaracaoPrestacaoServico() {
            _xmlWriter.WriteStartElement("InfDeclaracaoPrestacaoServico");
            ConstruaBlocoTcInfDeclaracaoPrestacaoServico();
            _xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// Children are written in this order: Rps, Servico, Prestador, Tomador, Intermediario,
        /// then RegimeEspecialTributacao; moving a call moves its element in the file. Tomador and
        /// Intermediario are always written, holding whichever of their parts are non-blank.
        /// </summary>
        private void ConstruaBlocoTcInfDeclaracaoPrestacaoServico() {
            _xmlWriter.WriteStartElement("Rps");
            ConstruaBlocoTcInfRps();

            _xmlWriter.WriteFullEndElement();
            _xmlWriter.WriteStartElement("Servico");
            ConstruaBlocoTcDadosServico(_serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Servico);
            _xmlWriter.WriteFullEndElement();
            ConstruaBlocoTcIdentificacaoPrestador(_serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Prestador);
            ConstruaBlocoTcDadosTomador();
            ConstruaBlocoTcDadosIntermediario();

            // A null regime leaves the element out rather than failing on .Id; otherwise the Id is
            // written as text.
            if (_serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.RegimeEspecialTributacao != null)
                EscrevaElemento("RegimeEspecialTributacao",
                    _serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.RegimeEspecialTributacao.Id.ToString());
        }

        private void ConstruaBlocoTcInfRps() {
            // The Id attribute must be written before any child of Rps: XmlWriter rejects
            // attributes once element content has started, so this call stays first.
            _xmlWriter.WriteAttributeString("Id", _serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Rps.Id);
            _xmlWriter.WriteStartElement("IdentificacaoRps");
            ConstruaBlocoIdentificacaoRps(_serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Rps.IdentificacaoRps);
            _xmlWriter.WriteFullEndElement();
            // 24-hour time with seven fractional-second digits and the UTC offset as ±hh:mm; the T
            // is a literal separator.
            EscrevaElemento("DataEmissao", _serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Rps.DataEmissao.ToString("yyyy-MM-ddTHH:mm:ss.fffffffzzz"));
            // Status, and TipoRps below, are enumerator objects whose Id is written as text, e.g.
            // ETipoRps.Rps gives "1".
            EscrevaElemento("Status", _serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Rps.Status.Id.ToString());
        }

        private void ConstruaBlocoIdentificacaoRps(IdentificacaoRps identificacaoRps) {
            EscrevaElemento("Numero", identificacaoRps.NumeroRps);
            EscrevaElemento("Serie", identificacaoRps.SerieRps);
            EscrevaElemento("Tipo", identificacaoRps.TipoRps.Id.ToString());
        }

        private void ConstruaBlocoTcDadosServico(DadosServico servico) {
            _xmlWriter.WriteStartElement("Valores");
            ConstruaBlocoTcValoresDeclaracaoServico(servico.ValoresDeclaracaoServico);
            _xmlWriter.WriteFullEndElement();
            EscrevaElemento("CodigoTributacaoMunicipio", servico.CodigoTributacaoMunicipio);
            EscrevaElemento("Discriminacao", servico.Discriminacao);
            EscrevaElemento("CodigoMunicipio", FormateCodigoMunicipio(servico.CodigoMunicipio));

            // Brazil's exact code is omitted; any other value, including one that differs only in
            // format, is written.
            if (EhCodigoPaisBrasilBacen(servico.CodigoPais) == false)
                EscrevaElemento("CodigoPais", servico.CodigoPais);

            // Checked for null here before EscrevaElemento, so an unset process number is simply
            // left out.
            if (string.IsNullOrEmpty(servico.NumeroProcesso) == false)
                EscrevaElemento("NumeroProcesso", servico.NumeroProcesso);
        }

        /// <summary>
        /// Writes ValorServicos, ValorPis, ValorCofins, ValorInss, ValorCsll, the optional Aliquota
        /// and DescontoIncondicionado in that order; the other amounts of ValoresDeclaracaoServico
        /// are not written here. Each amount is always present because FormateValor never returns
        /// blank.
        /// </summary>
        private void ConstruaBlocoTcValoresDeclaracaoServico(ValoresDeclaracaoServico valoresDeclaracaoServico) {
            EscrevaElemento("ValorServicos", FormateValor(valoresDeclaracaoServico.ValorServicos));
            EscrevaElemento("ValorPis", FormateValor(valoresDeclaracaoServico.ValorPis));
            EscrevaElemento("ValorCofins", FormateValor(valoresDeclaracaoServico.ValorCofins));

            EscrevaElemento("ValorInss", FormateValor(valoresDeclaracaoServico.ValorInss));
            EscrevaElemento("ValorCsll", FormateValor(valoresDeclaracaoServico.ValorCsll));

            if (_optanteSimplesNacional == false) {
                EscrevaElemento("Aliquota", FormateValor(valoresDeclaracaoServico.Aliquota));
            }
            EscrevaElemento("DescontoIncondicionado", FormateValor(valoresDeclaracaoServico.DescontoIncondicionado));
        }

        /// <summary>
        /// Nests identification as Tomador, IdentificacaoTomador, CpfCnpj, then adds RazaoSocial,
        /// Endereco and Contato; the Tomador element is written even when all its data is blank.
        /// </summary>
        private void ConstruaBlocoTcDadosTomador() {
            DadosTomador tomador = _serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Tomador;

            _xmlWriter.WriteStartElement("Tomador");
            _xmlWriter.WriteStartElement("IdentificacaoTomador");
            ConstruaBlocoTcIdentificacao(tomador.IdentificacaoTomador);
            _xmlWriter.WriteFullEndElement();

            EscrevaElemento("RazaoSocial", tomador.RazaoSocial);
            ConstruaBlocoTcEndereco(tomador.Endereco);
            ConstruaBlocoTcContato(tomador.Contato);

            _xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// Shared by the provider, taker and intermediary identifications. InscricaoMunicipal is
        /// skipped for an empty string here and, through EscrevaElemento, also when it is only
        /// whitespace.
        /// </summary>
        private void ConstruaBlocoTcIdentificacao(Identificador identificador) {
            ConstruaBlocoTcCpfCnpj(identificador.CpfCnpj);

            if (identificador.IncricaoMunicipal != "")
                EscrevaElemento("InscricaoMunicipal", identificador.IncricaoMunicipal);

        }

        /// <summary>
        /// The child element name comes from the value's length: 11 characters are written as Cpf
        /// and 14 as Cnpj. Other lengths give an empty name, so values must have one of those two
        /// lengths.
        /// </summary>
        private void ConstruaBlocoTcCpfCnpj(CpfCnpj cpfCnpj) {
            _xmlWriter.WriteStartElement("CpfCnpj");
            EscrevaElemento(cpfCnpj.NomeCpfCnpj, cpfCnpj.ValorCpfCnpj);
            _xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// The Intermediario block and its CpfCnpj wrapper are always emitted; only the leaves
        /// inside are dropped when blank.
        /// </summary>
        private void ConstruaBlocoTcDadosIntermediario() {
            _xmlWriter.WriteStartElement("Intermediario");
            _xmlWriter.WriteStartElement("IdentificacaoIntermediario");
            ConstruaBlocoTcIdentificacao(_serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Intermediario.IdentificacaoIntermediario);
            _xmlWriter.WriteFullEndElement();
            EscrevaElemento("RazaoSocial", _serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Intermediario.RazaoSocial);

            _xmlWriter.WriteFullEndElement();

        }

        /// <summary>
        /// Writes CodigoObra and Art inside ConstrucaoCivil, each omitted when blank.
        /// </summary>
        private void ConstruaBlocoTcDadosConstrucaoCivil() {
            _xmlWriter.WriteStartElement("ConstrucaoCivil");
            EscrevaElemento("CodigoObra", _serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.ConstrucaoCivil.CodigoObra);
            EscrevaElemento("Art", _serviceNfse.Nfse.InfNfse.DeclaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.ConstrucaoCivil.Art);
            _xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// The name Endereco is used for both the wrapper and the street line. Codes follow the
        /// shared rules: the municipality is zero-padded to seven characters, and the country is
        /// omitted when it equals the Brazil code.
        /// </summary>
        private void ConstruaBlocoTcEndereco(Endereco endereco) {
            _xmlWriter.WriteStartElement("Endereco");
            EscrevaElemento("Endereco", endereco.TipoENomeLogradouro);
            EscrevaElemento("Numero", endereco.NumeroEndereco);
            EscrevaElemento("Complemento", endereco.ComplementoEndereco);
            EscrevaElemento("Bairro", endereco.Bairro);
            EscrevaElemento("CodigoMunicipio", FormateCodigoMunicipio(endereco.CodigoMunicipioIbge));
            EscrevaElemento("Uf", endereco.Uf);
            if (EhCodigoPaisBrasilBacen(endereco.CodigoPaisBacen) == false) {
                EscrevaElemento("CodigoPais", endereco.CodigoPaisBacen);
            }
            EscrevaElemento("Cep", endereco.Cep);
            _xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// A blank phone or email is dropped, but Contato itself is always written;
        /// WriteFullEndElement gives &lt;Contato&gt;&lt;/Contato&gt; rather than a self-closing tag
        /// when both are blank.
        /// </summary>
        private void ConstruaBlocoTcContato(Contato contato) {
            _xmlWriter.WriteStartElement("Contato");
            EscrevaElemento("Telefone", contato.Telefone);
            EscrevaElemento("Email", contato.Email);
            _xmlWriter.WriteFullEndElement();
        }
    }
}
