namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes
{
    /// <summary>
    /// Per-company settings for all electronic tax documents, with one nested block per document
    /// type plus e-mail.
    /// </summary>
    public interface IConfiguracaoDocumentoFiscalEletronico
    {
        long Codigo { get; set; }
        IEmpresa Empresa { get; set; }

        /// <summary>
        /// Plataforma de emissão de documentos eletrônicos de utilidade geral
        /// NFe.assets.EPlataformaEmisssao
        /// </summary>
        int PlataformaEmissao { get; set; }
        /// <summary>
        /// Numeric state code of the issuing location, kept apart from the company address.
        /// </summary>
        int CodigoUF { get; set; }
        /// <summary>
        /// Código do Parceiro cedido pela Sefaz do Ceará (Sefaz de Roraima e Sefaz do Mato Grosso do Sul, tb.)
        /// para gerar a senha de comunicação entre os SEFAZs e os emissores dos documentos eletrônicos de utilidade geral
        /// ( NFa, NFe, NFC-e, NFSe, MDFe e BPe)
        /// APENAS Sefaz do Ceará
        /// </summary>
        string ChaveParceiro { get; set; }
        /// <summary>
        /// Usada para no cáculo da senha de comunicação entre os Sefaz e os emissores dos documentos de utilidade geral.
        /// ( NFa, NFe, NFC-e, NFSe, MDFe e BPe)
        /// APENAS Sefaz do Ceará
        /// </summary>
        string ChaveComunicacao { get; set; }
        /// <summary>
        ///Fuso horário padrão do local de emissão e transm¡ssão dos documentos eletrônicos.
        ///ex.: UTC-03:00
        /// </summary>
        string FusoHorario { get; set; }
        /// <summary>
        /// RT fields describe the technical contact sent with documents; idCSRT pairs with the CSRT
        /// value below.
        /// </summary>
        string RTCNPJ { get; set; }
        string RTContato { get; set; }
        string RTEmail { get; set; }
        string RTTelefone { get; set; }
        int idCSRT { get; set; }
        string CSRT { get; set; }

        /// <summary>
        /// Each nested block may be absent for a company that does not issue that document type.
        /// </summary>
        IConfiguracaoNFe ConfiguracaoNFe { get; set; }
        IConfiguracaoNFCe ConfiguracaoNFCe { get; set; }
        IConfiguracaoNFSe ConfiguracaoNFSe { get; set; }
        IConfiguracaoMDFe ConfiguracaoMDFe { get; set; }
        IConfigEmail ConfiguracaoEmail { get; set; }
    }
}
