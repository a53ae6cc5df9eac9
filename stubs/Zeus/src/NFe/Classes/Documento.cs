// Stand-in for the outside NF-e library (NFe.Classes.* namespaces), written for this suite from the calls
// of part 025: the NF-e / NFC-e 4.00 document, its parts in the layout's order, and its protocol.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using DFe.Classes.Entidades;
using DFe.Classes.Flags;
using NFe.Classes.Informacoes;
using NFe.Classes.Informacoes.Identificacao.Tipos;
using NFe.Classes.Protocolo;

namespace NFe.Classes
{
    public class NFe
    {
        public infNFe infNFe;
        public infNFeSupl infNFeSupl;
        public XmlElement Signature;
    }

    /// <summary>The NFC-e's supplementary data: QR code and the public consultation address.</summary>
    public class infNFeSupl
    {
        public string qrCode;
        public string urlChave;
    }

    /// <summary>The authorised document: the NF-e with the authority's protocol.</summary>
    public class nfeProc
    {
        [XmlAttribute] public string versao;
        public NFe NFe;
        public protNFe protNFe;
    }
}

namespace NFe.Classes.Protocolo
{
    public class protNFe
    {
        [XmlAttribute] public string versao;
        public infProt infProt;
    }

    public class infProt
    {
        [XmlAttribute] public string Id;
        public TipoAmbiente tpAmb;
        public string verAplic;
        public string chNFe;
        public DateTime? dhRecbto;
        public string nProt;
        public string digVal;
        public int cStat;
        public string xMotivo;
    }
}

namespace NFe.Classes.Informacoes
{
    using Detalhe;
    using Identificacao;
    using Emitente;
    using Destinatario;
    using Total;
    using Transporte;
    using Cobranca;
    using Pagamento;
    using Observacoes;

    public class infNFe
    {
        [XmlAttribute] public string versao;
        [XmlAttribute] public string Id;
        public ide ide;
        public emit emit;
        public dest dest;
        public entrega entrega;
        public List<det> det = new List<det>();
        public total total;
        public transp transp;
        public cobr cobr;
        public pag pag;
        public infAdic infAdic;
        public exporta exporta;
        public InfRespTec.infRespTec infRespTec;
    }

    public class entrega
    {
        public string CNPJ;
        public string CPF;
        public string xLgr;
        public string nro;
        public string xCpl;
        public string xBairro;
        public long cMun;
        public string xMun;
        public string UF;
    }

    public class exporta
    {
        public string UFSaidaPais;
        public string xLocExporta;
        public string xLocDespacho;
    }
}

namespace NFe.Classes.Informacoes.Identificacao
{
    public class ide
    {
        public Estado cUF;
        public string cNF;
        public string natOp;
        public ModeloDocumento mod;
        public int serie;
        public long nNF;
        [XmlIgnore] public DateTime? dEmi;
        [XmlIgnore] public DateTime? dSaiEnt;
        /// <summary>
        /// This stub uses a plain DateTime, which drops the UTC offset. The library holds dhEmi and
        /// dhSaiEnt as DateTimeOffset and writes them with the offset the layout requires.
        /// </summary>
        public DateTime dhEmi;
        public DateTime? dhSaiEnt;
        public TipoNFe tpNF;
        public DestinoOperacao idDest;
        public long cMunFG;
        public TipoImpressao tpImp;
        public TipoEmissao tpEmis;
        public int cDV;
        public TipoAmbiente tpAmb;
        public FinalidadeNFe finNFe;
        public ConsumidorFinal indFinal;
        public PresencaComprador indPres;
        public ProcessoEmissao procEmi;
        public string verProc;
        public DateTime? dhCont;
        public string xJust;
        public List<NFref> NFref;
    }

    public class NFref
    {
        public string refNFe;
        public refNF refNF;
        public refNFP refNFP;
        public refECF refECF;
    }

    public class refNF
    {
        public Estado cUF;
        public string AAMM;
        public string CNPJ;
        public refMod mod;
        public int serie;
        public int nNF;
    }

    public class refNFP
    {
        public Estado cUF;
        public string AAMM;
        public string CPF;
        public string IE;
        public string mod;
        public int serie;
        public int nNF;
    }

    public class refECF
    {
        public string mod;
        public int nECF;
        public int nCOO;
    }
}

namespace NFe.Classes.Informacoes.Emitente
{
    public class emit
    {
        public string CNPJ;
        public string xNome;
        public string xFant;
        public enderEmit enderEmit;
        public string IE;
        public string IEST;
        public string IM;
        public string CNAE;
        public CRT CRT;
    }

    public class enderEmit
    {
        public string xLgr;
        public string nro;
        public string xCpl;
        public string xBairro;
        public long cMun;
        public string xMun;
        public string UF;
        public string CEP;
        public int? cPais;
        public string xPais;
        public long? fone;
    }
}

namespace NFe.Classes.Informacoes.Destinatario
{
    using Servicos.Tipos;

    public class dest
    {
        public dest() { }

        /// <summary>A recipient for the given service version (this stand-in writes layout 4.00 only).</summary>
        public dest(VersaoServico versao) { }

        public string CNPJ;
        public string CPF;
        public string idEstrangeiro;
        public string xNome;
        public enderDest enderDest;
        public indIEDest indIEDest;
        public string IE;
        public string ISUF;
        public string IM;
        public string email;
    }

    public class enderDest
    {
        public string xLgr;
        public string nro;
        public string xCpl;
        public string xBairro;
        public long cMun;
        public string xMun;
        public string UF;
        public string CEP;
        public int? cPais;
        public string xPais;
        public long? fone;
    }
}

namespace NFe.Classes.Informacoes.Total
{
    public class total
    {
        public ICMSTot ICMSTot;
        public ISSQNtot ISSQNtot;
        public retTrib retTrib;
    }

    public class ICMSTot
    {
        public decimal vBC;
        public decimal vICMS;
        public decimal vICMSDeson;
        public decimal? vFCPUFDest;
        public decimal? vICMSUFDest;
        public decimal? vICMSUFRemet;
        public decimal vFCP;
        public decimal vBCST;
        public decimal vST;
        public decimal vFCPST;
        public decimal vFCPSTRet;
        public decimal vProd;
        public decimal vFrete;
        public decimal vSeg;
        public decimal vDesc;
        public decimal vII;
        public decimal vIPI;
        public decimal vIPIDevol;
        public decimal vPIS;
        public decimal vCOFINS;
        public decimal vOutro;
        public decimal vNF;
        public decimal? vTotTrib;
    }

    public class ISSQNtot
    {
        public decimal? vServ;
        public decimal? vBC;
        public decimal? vISS;
        public string dCompet;
    }

    public class retTrib
    {
        public decimal? vRetPIS;
        public decimal? vRetCOFINS;
        public decimal? vRetCSLL;
        public decimal? vBCIRRF;
        public decimal? vIRRF;
        public decimal? vBCRetPrev;
    }
}

namespace NFe.Classes.Informacoes.Transporte
{
    public class transp
    {
        public ModalidadeFrete modFrete;
        public transporta transporta;
        public veicTransp veicTransp;
        public List<vol> vol;
    }

    public class transporta
    {
        public string CNPJ;
        public string CPF;
        public string xNome;
        public string IE;
        public string xEnder;
        public string xMun;
        public string UF;
    }

    public class veicTransp
    {
        public string placa;
        public string UF;
        public string RNTC;
    }

    public class vol
    {
        public int? qVol;
        public string esp;
        public string marca;
        public string nVol;
        public decimal? pesoL;
        public decimal? pesoB;
    }
}

namespace NFe.Classes.Informacoes.Cobranca
{
    public class cobr
    {
        public fat fat;
        public List<dup> dup;
    }

    public class fat
    {
        public string nFat;
        public decimal? vOrig;
        public decimal? vDesc;
        public decimal? vLiq;
    }

    public class dup
    {
        public string nDup;
        public DateTime? dVenc;
        public decimal? vDup;
    }
}

namespace NFe.Classes.Informacoes.Pagamento
{
    public class pag
    {
        public List<detPag> detPag = new List<detPag>();
        public decimal? vTroco;
    }

    public class detPag
    {
        public int? indPag;
        public FormaPagamento tPag;
        public string xPag;
        public decimal vPag;
        public card card;
    }

    public class card
    {
        public int tpIntegra;
        public string CNPJ;
        public BandeiraCartao? tBand;
        public string cAut;
    }
}

namespace NFe.Classes.Informacoes.Observacoes
{
    public class infAdic
    {
        public string infAdFisco;
        public string infCpl;
    }
}

namespace NFe.Classes.Informacoes.InfRespTec
{
    public class infRespTec
    {
        public string CNPJ;
        public string xContato;
        public string email;
        public string fone;
        public int? idCSRT;
        public string hashCSRT;
    }
}
