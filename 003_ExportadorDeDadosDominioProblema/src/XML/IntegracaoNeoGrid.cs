/*
 * Describes one company's integration settings as read from XML: Empresa is an XML attribute and
 * every other property is a child element. Each report kind has a bool switch and a version
 * string, and the same entry carries a file sequence number, an output directory and an export
 * interval.
 */
namespace ExportadorDeDados.DominioProblema.NeoGrid.XML
{
    public class IntegracaoNeoGrid
    {
        [System.Xml.Serialization.XmlAttribute()]
        public long Empresa { get; set; }
        public long CodigoUsuario { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public string CodigoFornecedor {  get; set; }
        public string CodigoBonificacao {  get; set; }
        public bool RelatorioDeClientes { get; set; }
        public string VersaoRelatorioDeClientes {  get; set; }
        public bool RelatorioDeVendedores { get; set; }
        public string VersaoRelatorioDeVendedores { get; set; }
        public bool RelatorioDeProdutos { get; set; }
        public string VersaoRelatorioDeProdutos {  get; set; }
        public bool RelatorioDeEstoque { get; set; }
        public string VersaoRelatorioDeEstoque {  get; set; }
        public bool RelatorioDeVendas { get; set; }
        public string VersaoRelatorioDeVendas {  get; set; }
        public long NumeroSequencialArquivo { get; set; }
        public string DiretorioArquivos {  get; set; }
        /// <summary>
        /// Kept as a string, so XmlSerializer reads the raw text and does no date parsing.
        /// </summary>
        public string DataUltimaExportacao { get; set; }
        public long IntervaloExportacao {  get; set; }
        public bool SegmentoIndustrial { get; set; }

    }
}
