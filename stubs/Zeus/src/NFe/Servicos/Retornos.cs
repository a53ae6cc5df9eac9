// Stand-in for the outside NF-e library (NFe.Servicos.Retorno and the answers' classes), written for this
// suite from the calls of part 025: what each tax authority service answers, read from its XML.
using System.Collections.Generic;
using System.Xml.Serialization;
using NFe.Classes.Protocolo;

namespace NFe.Servicos.Retorno
{
    /// <summary>A service call: the answer as text and the answer read.</summary>
    public class RetornoBasico<T>
    {
        public string RetornoStr { get; set; }
        public T Retorno { get; set; }
    }

    public class RetornoNFeRetAutorizacao : RetornoBasico<Classes.Servicos.retConsReciNFe> { }
}

namespace NFe.Classes.Servicos
{
    public class retConsStatServ
    {
        public int cStat;
        public string xMotivo;
    }

    public class retEnviNFe
    {
        public int cStat;
        public string xMotivo;
        public infRec infRec;
        public protNFe protNFe;

        /// <summary>The lot's receipt number (empty when the lot was answered at once).</summary>
        public string nRec { get { return infRec == null ? string.Empty : infRec.nRec; } }
    }

    public class infRec
    {
        public string nRec;
    }

    public class retConsReciNFe
    {
        public int cStat;
        public string xMotivo;
        public List<protNFe> protNFe = new List<protNFe>();
    }

    public class retConsSitNFe
    {
        public int cStat;
        public string xMotivo;
        public string chNFe;
        public protNFe protNFe;
    }

    public class retEnvEvento
    {
        public int cStat;
        public string xMotivo;
        public List<retEvento> retEvento = new List<retEvento>();
    }

    public class retEvento
    {
        public infEventoRet infEvento;
    }

    public class infEventoRet
    {
        public int cStat;
        public string xMotivo;
        public string chNFe;
        public string nProt;
    }

    public class retInutNFe
    {
        public infInutRet infInut;
    }

    public class infInutRet
    {
        public int cStat;
        public string xMotivo;
        public string nProt;
    }

    public class retDistDFeInt
    {
        public int cStat;
        public string xMotivo;
        public string ultNSU;
        public string maxNSU;
        public loteDistDFeInt loteDistDFeInt;
    }

    public class loteDistDFeInt
    {
        public List<docZip> docZip = new List<docZip>();
    }

    /// <summary>A document of the distribution: gzip, in base 64.</summary>
    public class docZip
    {
        [XmlAttribute] public string NSU;
        [XmlAttribute] public string schema;
        [XmlText] public string conteudo;
    }
}
