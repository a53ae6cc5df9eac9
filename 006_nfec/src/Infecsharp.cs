/*
 * Declares the methods a COM client can call on the component; each returns a string except three
 * that return bool. Because the interface is dual, it serves late-bound calls by name through
 * IDispatch and early-bound calls by slot in declaration order. Reordering or inserting members
 * breaks compiled clients, and renaming one breaks callers that use the name, so new members
 * belong at the end.
 */
using System.Runtime.InteropServices;

namespace nfec
{
    /// <summary>
    /// The COM interface the VB6 host calls nfec.nfecsharp through.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Infecsharp
    {
        string DataCertificado();
        string AssinarArquivoXML(string pathArquivo, string tagURI);
        string GeraCCe(string chnfe, string seq, string tpEvento, string dhEvento, string xCorrecao);
        string GeraManifestacao(string chnfe, string seq, string tpEvento, string dhEvento, string xJust);
        string ConsultaDest(string indNFe, string indEmi, string ultNSU);
        string DonwloadNFe(string chNFe, string pathNFe);
        /// <summary>
        /// Across COM, string[] and string[,] travel as one- and two-dimensional SAFEARRAYs of
        /// strings, so the caller must pass detProd, cobr and med as two-dimensional arrays.
        /// </summary>
        string GeraNFe(string[] ide, string[] emit, string[] dest, string[] total, string[] transp, string[,] detProd, string[,] cobr, string[] infAdic, bool assinar, string[,] med);
        bool ValidarArquivoXML(string pathArquivo, string schema, bool exbForm);
        string GeraDPEC(string pathLoteXML);
        string GerarLote(string pathNFe, int idLote);
        string NfeStatusServico();
        string NfeConsultaCadastro(string UF, string CNPJ);
        string NfeInutilizacao(string ano, string nNFIni, string nNFFin, string xJust);
        string NfeRetAutorizacao(string nRec);
        string NfeAutorizacao(string pathLoteXML);
        string RecepcaoDPEC(string pathDPECXml);
        string NfeConsulta(string chNFe);
        string DPECConsulta(string chaveRegDPEC);
        string NfeCancelamento(string chNFe, string nProt, string xJust);
        string NfeCancelamentoEvento(string idLote, string chnfe, string seqEvento, string nProt, string xJust);
        string ChaveAcessoNFe(string cUF, string dtEmissao, string cnpjEmissor, int modelo, int serie, int noNFe, int tpEmis, int codNum);
        string DistribuicaoNFe(string chNFe);
        bool EnviaEmail(string[] emails, string assunto, string msg, string pathFile, string pathPdf);
        bool ValidaAssinaturaDigital(string path);
    }
}
