/*
 * Builds the XML package of reference data sent to the mobile client, with one CDATA-wrapped JSON
 * element per record, in a UTF-8 document saved to an in-memory stream. The caller fills the slots
 * and calls ConstruaXml once with the last sync timestamp string. Only the sentinel value that
 * marks a first sync adds the full catalog of cities, products, prices and similar lists. Client
 * groups, clients, agendas, movements and receivables are written on every call.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Collections;
using ForcaDeVendasWS.DominioProblema.DTO;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;

namespace ForcaDeVendasWS.Servicos
{
    public class MontadorReceberDadosXml
    {
        /// <summary>
        /// The listas root created by ConstruaXml; Construa appends each slot's element under it.
        /// </summary>
        private XmlElement TagExterna { get; set; }

        public MemoryStream Ms { get; private set; }
        public XmlDocument doc { get; private set; }

        public ObjetoComunicacao VendedoresMblJson { get; set; }
        public ObjetoComunicacao UsuariosMblJson { get; set; }
        public ObjetoComunicacao GruposProdutoMblJson { get; set; }
        public ObjetoComunicacao ClientesMblJson { get; set; }        
        public ObjetoComunicacao ListasPrecoMblJson { get; set; }
        public ObjetoComunicacao PrecoDasListasMblJson { get; set; }
        public ObjetoComunicacao ProdutosMblJson { get; set; }
        public ObjetoComunicacao CodigoBarrasProdutoMblJson { get; set; }        
        public ObjetoComunicacao UnidadesMblJson { get; set; }
        public ObjetoComunicacao UnidadesSecundariaMblJson { get; set; }
        public ObjetoComunicacao CidadesMblJson { get; set; }
        public ObjetoComunicacao MotivosNaoVendaMblJson { get; set; }
        public ObjetoComunicacao MovimentacoesMblJson { get; set; }
        public ObjetoComunicacao TransportadoraMblJson { get; set; }
        public ObjetoComunicacao CondicoesPagamentoMblJson { get; set; }
        public ObjetoComunicacao GruposClientesMblLazyJson { get; set; }
        public ObjetoComunicacao AgendasMblJson { get; set; }
        public ObjetoComunicacao TitulosReceberMblJson { get; set; }
        public ObjetoComunicacao PrecosClienteMblJson { get; set; }
        public ObjetoComunicacao LoteMblJson { get; set; }
        public ObjetoComunicacao EnderecosEstoqueMblJson { get; set; }
        public ObjetoComunicacao EnderecosEstoqueSaldoMblJson { get; set; }
        public ObjetoComunicacao LigacaoListaPrecoMblJson { get; set; }

        /// <summary>
        /// The declaration is added here so that it comes before the root element appended later.
        /// </summary>
        public MontadorReceberDadosXml()
        {
            this.Ms = new MemoryStream();    
            this.doc = new XmlDocument();            

            XmlNode xnode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(xnode);
        }

        /// <summary>
        /// Call once; a second call would add a second root element, which XmlDocument rejects.
        /// </summary>
        public void ConstruaXml(string dataSincronismo)
        {
            // An exact string match decides the mode: any other value, including null or another
            // format of the same moment, yields an incremental package.
            var todosDados = dataSincronismo == "0001-01-01 01:01:01";
            
            TagExterna = doc.CreateElement("listas");
            doc.AppendChild(TagExterna);
            // Slots read only in this branch may stay null during an incremental sync, because
            // Construa never receives them then.
            if (todosDados)
            {
                Construa(CidadesMblJson, "CidadesMblJson");
                Construa(VendedoresMblJson, "VendedoresMblJson");
                Construa(UsuariosMblJson, "UsuariosMblJson");
                Construa(CondicoesPagamentoMblJson, "CondicoesPagamentoMblJson");
                Construa(GruposProdutoMblJson, "GruposProdutoMblJson");
                Construa(ListasPrecoMblJson, "ListasPrecoMblJson");
                Construa(PrecoDasListasMblJson, "PrecoDasListasMblJson");
                Construa(MotivosNaoVendaMblJson, "MotivosNaoVendaMblJson");
                Construa(ProdutosMblJson, "ProdutosMblJson");
                Construa(CodigoBarrasProdutoMblJson, "CodigoBarrasProdutoMblJson");
                Construa(TransportadoraMblJson, "TransportadoraMblJson");
                Construa(UnidadesMblJson, "UnidadesMblJson");
                Construa(UnidadesSecundariaMblJson, "UnidadesSecundariaMblJson");
                Construa(PrecosClienteMblJson, "PrecosClienteMblJson");
                Construa(LoteMblJson, "LoteMblJson");
                Construa(EnderecosEstoqueMblJson, "EnderecosEstoqueMblJson");
                Construa(EnderecosEstoqueSaldoMblJson, "EnderecosEstoqueSaldoMblJson");
                Construa(LigacaoListaPrecoMblJson, "LigacaoListaPrecoMblJson");
            }
            // These five slots are written in every mode, and each must hold a list.
            Construa(GruposClientesMblLazyJson, "GruposClientesMblLazyJson");
            Construa(ClientesMblJson, "ClientesMblJson");
            Construa(AgendasMblJson, "AgendasMblJson");
            Construa(MovimentacoesMblJson, "MovimentacoesMblJson");
            Construa(TitulosReceberMblJson, "TitulosReceberMblJson");
            // Save leaves Ms positioned at its end, so readers must rewind it before use.
            doc.Save(Ms);
        }

        private void Construa(ObjetoComunicacao objetoComunicacao, string propertName)
        {
            XmlNode TagInterna = doc.CreateElement(propertName);
            XmlCDataSection data;
            // Unlike MontadorEnviarDados there is no authentication branch: ObjetoRetorno must be
            // an IList, or the loop throws on a null list.
            var list = objetoComunicacao.ObjetoRetorno as IList;
            {                
                TagExterna.AppendChild(TagInterna);
                // Example: a slot holding three clients under ClientesMblJson yields one
                // ClientesMblJson element with three ClientesMblJsonList children, each a CDATA
                // section holding one client's JSON envelope.
                foreach(var lst in list)
                {
                    var objCom = new ObjetoComunicacao { ObjetoRetorno = lst };
                    XmlElement element1 = doc.CreateElement(propertName + "List");
                    var ss = ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objCom);
                    data = doc.CreateCDataSection(ss);
                    element1.AppendChild(data);
                    TagInterna.AppendChild(element1);
                }
            }
        }
    }
}
