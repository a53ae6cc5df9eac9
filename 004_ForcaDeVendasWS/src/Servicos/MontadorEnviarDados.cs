/*
 * Packs six ObjetoComunicacao slots into one UTF-8 XML document held in an in-memory stream. The
 * caller fills the public slots and then calls ConstruaXml once. ConstruaXml adds a listas root,
 * passes each slot to Construa in a fixed order and saves the document into Ms. Construa writes
 * either one element for an authentication object or one element per list item, each holding JSON
 * in a CDATA section.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ForcaDeVendasWS.DominioProblema.DTO;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
using System.Collections;

namespace ForcaDeVendasWS.Servicos
{
    #region Montador Enviar Dados
    public class MontadorEnviarDados
    {
        /// <summary>
        /// The listas root element; ConstruaXml sets it and Construa requires it, so Construa
        /// cannot run first.
        /// </summary>
        private XmlElement TagExterna { get; set; }

        public MemoryStream Ms { get; private set; }
        public XmlDocument doc { get; private set; }

        public ObjetoComunicacao ClientesMblJson { get; set; }
        public ObjetoComunicacao MotivosNaoVendaMblJson { get; set; }
        public ObjetoComunicacao MovimentacoesMblJson { get; set; }
        public ObjetoComunicacao AgendasMblJson { get; set; }
        public ObjetoComunicacao ObjetoAutenticacao { get; set; }
        public ObjetoComunicacao VersaoProdutoJson { get; set; }

        public MontadorEnviarDados()
        {
            this.Ms = new MemoryStream();
            this.doc = new XmlDocument();

            XmlNode xnode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(xnode);
        }

        /// <summary>
        /// Call once per instance: a second call would append another root element, which
        /// XmlDocument refuses. All six slots must be non-null.
        /// </summary>
        public void ConstruaXml()
        {
            TagExterna = doc.CreateElement("listas");
            doc.AppendChild(TagExterna);
            Construa(ClientesMblJson, "ClientesMblJson");
            Construa(ObjetoAutenticacao, "ObjetoAutenticacao");
            Construa(MotivosNaoVendaMblJson, "MotivosNaoVendaMblJson");
            Construa(VersaoProdutoJson, "VersaoProdutoJson");
            Construa(MovimentacoesMblJson, "MovimentacoesMblJson");
            Construa(AgendasMblJson, "AgendasMblJson");
            // After Save, Ms is positioned past the written XML, so a reader must seek back to
            // zero first.
            doc.Save(Ms);
        }

        private void Construa(ObjetoComunicacao objetoComunicacao, string propertName)
        {
            XmlNode TagInterna = doc.CreateElement(propertName);
            XmlCDataSection data;
            var list = objetoComunicacao.ObjetoRetorno as IList;
            // A slot with an authentication object is written as one nested element of the same
            // name holding only that object, and its ObjetoRetorno is ignored.
            if (objetoComunicacao.ObjetoAutenticacao != null)
            {
                TagExterna.AppendChild(TagInterna);
                var objCom = new ObjetoComunicacao { ObjetoAutenticacao = objetoComunicacao.ObjetoAutenticacao };
                XmlElement element1 = doc.CreateElement(propertName);
                var ss = ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objCom);
                data = doc.CreateCDataSection(ss);
                element1.AppendChild(data);
                TagInterna.AppendChild(element1);
            }
            else
            {
                TagExterna.AppendChild(TagInterna);
                // ObjetoRetorno must be an IList here, or list is null and the loop throws; an
                // empty list leaves an empty element.
                foreach (var lst in list)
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
    #endregion
}
