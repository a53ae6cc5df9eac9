/*
 * Root object for XmlSerializer, with each IntegracaoNeoGrid element placed directly under it and
 * no wrapping list element.
 */
using System.Collections.Generic;

namespace ExportadorDeDados.DominioProblema.NeoGrid.XML
{
    public class Configuracoes
    {
        [System.Xml.Serialization.XmlElement("IntegracaoNeoGrid")]
        public List<IntegracaoNeoGrid> IntegracaoNeoGrid { get; set; }
    }
}
