/*
 * Per-company settings for issuing electronic fiscal documents. It links an IEmpresa to the
 * emission platform, UF code, partner and communication keys, time zone, and the RT fields with
 * idCSRT and CSRT. It also holds one nested configuration each for NF-e, NFC-e, NFS-e, MDF-e and
 * e-mail. Every member is an auto-property, so the nested sections stay null until assigned.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfiguracaoDocumentoFiscalEletronico))]
    public class ConfiguracaoDocumentoFiscalEletronico : IConfiguracaoDocumentoFiscalEletronico
    {
        public long Codigo { get; set; }
        public IEmpresa Empresa { get; set; }
        public int PlataformaEmissao { get; set; }
        public int CodigoUF { get; set; }
        public string ChaveParceiro { get; set; }
        public string ChaveComunicacao { get; set; }
        public string FusoHorario { get; set; }
        public string RTCNPJ { get; set; }
        public string RTContato { get; set; }
        public string RTEmail { get; set; }
        public string RTTelefone { get; set; }
        public int idCSRT { get; set; }
        public string CSRT { get; set; }
        public IConfiguracaoNFe ConfiguracaoNFe { get; set; }
        public IConfiguracaoNFCe ConfiguracaoNFCe { get; set; }
        public IConfiguracaoNFSe ConfiguracaoNFSe { get; set; }
        public IConfiguracaoMDFe ConfiguracaoMDFe { get; set; }
        public IConfigEmail ConfiguracaoEmail { get; set; }
    }
}
