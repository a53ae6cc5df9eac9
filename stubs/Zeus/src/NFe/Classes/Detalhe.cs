// Stand-in for the outside NF-e library (NFe.Classes.Informacoes.Detalhe.* namespaces), written for this
// suite from the calls of part 025: an item of the document, its product and its taxes, in the
// layout's order. The abstract bases stand for a choice of elements (ICMS00, ICMS10...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace NFe.Classes.Informacoes.Detalhe
{
    using DeclaracaoImportacao;
    using ProdEspecifico;
    using Tributacao;

    public class det
    {
        [XmlAttribute] public int nItem;
        public prod prod;
        public imposto imposto;
        public impostoDevol impostoDevol;
        public string infAdProd;
    }

    public class prod
    {
        public string cProd;
        public string cEAN;
        public string cBarra;
        public string xProd;
        public string NCM;
        public string CEST;
        public string cBenef;
        public string EXTIPI;
        public int CFOP;
        public string uCom;
        public decimal qCom;
        public decimal vUnCom;
        public decimal vProd;
        public string cEANTrib;
        public string cBarraTrib;
        public string uTrib;
        public decimal qTrib;
        public decimal vUnTrib;
        public decimal? vFrete;
        public decimal? vSeg;
        public decimal? vDesc;
        public decimal? vOutro;
        public int indTot;
        public List<DI> DI;
        public string xPed;
        public int? nItemPed;
        public string nFCI;
        public List<rastro> rastro = new List<rastro>();
        public ProdutoEspecifico ProdutoEspecifico;
    }

    public class impostoDevol
    {
        public decimal pDevol;
        public IPIDevolvido IPI;
    }

    public class IPIDevolvido
    {
        public decimal vIPIDevol;
    }
}

namespace NFe.Classes.Informacoes.Detalhe.ProdEspecifico
{
    /// <summary>The specific product group of an item: medicine, fuel or vehicle.</summary>
    public abstract class ProdutoEspecifico { }

    public class rastro
    {
        public string nLote;
        public decimal qLote;
        /// <summary>
        /// No [XmlIgnore] marks dFab or dVal here, so they are written as elements beside their
        /// proxies. The library ignores both fields and writes only the proxies.
        /// </summary>
        public DateTime dFab;
        public DateTime dVal;

        /// <summary>The manufacturing date given as text (in the current culture).</summary>
        public string ProxydFab { get { return dFab.ToString(); } set { dFab = DateTime.Parse(value, CultureInfo.CurrentCulture); } }

        /// <summary>
        /// Both proxy getters give the current culture's date-and-time text. The library writes the
        /// layout's date form (yyyy-MM-dd) instead. The setters parse in the current culture, as
        /// the library's do.
        /// </summary>
        public string ProxydVal { get { return dVal.ToString(); } set { dVal = DateTime.Parse(value, CultureInfo.CurrentCulture); } }
    }

    public class med : ProdutoEspecifico
    {
        public string cProdANVISA;
        public decimal vPMC;
    }

    public class comb : ProdutoEspecifico
    {
        public string cProdANP;
        public string descANP;
        public string CODIF;
        public decimal? qTemp;
        public string UFCons;
    }

    public class veicProd : ProdutoEspecifico
    {
        public TipoOperacao tpOp;
        public string chassi;
        public string cCor;
        public string xCor;
        public string pot;
        public string cilin;
        public decimal pesoL;
        public decimal pesoB;
        public string nSerie;
        public string tpComb;
        public string nMotor;
        public decimal CMT;
        public string dist;
        public int anoMod;
        public int anoFab;
        public string tpPint;
        public string tpVeic;
        public int espVeic;
        public CondicaoVin VIN;
        public CondicaoVeiculo condVeic;
        public string cMod;
        public string cCorDENATRAN;
        public int lota;
        public TipoRestricao tpRest;
    }
}

namespace NFe.Classes.Informacoes.Detalhe.DeclaracaoImportacao
{
    public class DI
    {
        public string nDI;
        public DateTime dDI;
        public string xLocDesemb;
        public string UFDesemb;
        public DateTime dDesemb;
        public int tpViaTransp;
        public decimal? vAFRMM;
        public TpcnTipoIntermedio tpIntermedio;
        public string CNPJ;
        public string UFTerceiro;
        public string cExportador;
        public List<adi> adi;
    }

    public class adi
    {
        public int? nAdicao;
        public int nSeqAdic;
        public string cFabricante;
        public decimal? vDescDI;
        public string nDraw;
    }
}

namespace NFe.Classes.Informacoes.Detalhe.Tributacao
{
    using Estadual;
    using Federal;
    using Municipal;

    public class imposto
    {
        public decimal? vTotTrib;
        public ICMS ICMS;
        public IPI IPI;
        public II II;
        public ISSQN ISSQN;
        public PIS PIS;
        public COFINS COFINS;
        public ICMSUFDest ICMSUFDest;
    }
}

namespace NFe.Classes.Informacoes.Detalhe.Tributacao.Estadual.Tipos
{
    /// <summary>One of the ICMS groups (by CST or, for the Simples Nacional, by CSOSN).</summary>
    public abstract class ICMSBasico { }
}

namespace NFe.Classes.Informacoes.Detalhe.Tributacao.Estadual
{
    using Tipos;

    public class ICMS
    {
        public ICMSBasico TipoICMS;
    }

    public class ICMS00 : ICMSBasico
    {
        public int orig; public Csticms CST; public DeterminacaoBaseIcms modBC; public decimal vBC; public decimal pICMS; public decimal vICMS;
    }

    public class ICMS10 : ICMSBasico
    {
        public int orig; public Csticms CST; public DeterminacaoBaseIcms modBC; public decimal vBC; public decimal pICMS; public decimal vICMS;
        public DeterminacaoBaseIcmsSt modBCST; public decimal? pMVAST; public decimal? pRedBCST; public decimal vBCST; public decimal pICMSST; public decimal vICMSST;
        public decimal? vBCFCPST; public decimal? pFCPST; public decimal? vFCPST; public decimal? vICMSSTDeson; public int? motDesICMSST;
    }

    public class ICMS20 : ICMSBasico
    {
        public int orig; public Csticms CST; public DeterminacaoBaseIcms modBC; public decimal pRedBC; public decimal vBC; public decimal pICMS; public decimal vICMS;
        public decimal? vBCFCP; public decimal? pFCP; public decimal? vFCP;
        public decimal? vICMSDeson; public MotivoDesoneracaoIcms? motDesICMS; public IndDeduzDeson? indDeduzDeson;
    }

    public class ICMS30 : ICMSBasico
    {
        public int orig; public Csticms CST;
        public DeterminacaoBaseIcmsSt modBCST; public decimal? pMVAST; public decimal? pRedBCST; public decimal vBCST; public decimal pICMSST; public decimal vICMSST;
        public decimal? vBCFCPST; public decimal? pFCPST; public decimal? vFCPST;
        public decimal? vICMSDeson; public MotivoDesoneracaoIcms? motDesICMS; public IndDeduzDeson? indDeduzDeson;
    }

    /// <summary>CST 40, 41 and 50.</summary>
    public class ICMS40 : ICMSBasico
    {
        public int orig; public Csticms CST; public decimal? vICMSDeson; public MotivoDesoneracaoIcms? motDesICMS; public IndDeduzDeson? indDeduzDeson;
    }

    public class ICMS51 : ICMSBasico
    {
        public int orig; public Csticms CST; public DeterminacaoBaseIcms? modBC; public decimal? pRedBC; public decimal? vBC; public decimal? pICMS; public decimal? vICMS;
        public decimal? vBCFCP; public decimal? pFCP; public decimal? vFCP; public decimal? pFCPDif; public decimal? vFCPDif; public decimal? vFCPEfet;
    }

    public class ICMS60 : ICMSBasico
    {
        public int orig; public Csticms CST; public decimal? vBCSTRet; public decimal? pST; public decimal? vICMSSTRet;
        public decimal? vBCFCPSTRet; public decimal? pFCPSTRet; public decimal? vFCPSTRet;
    }

    public class ICMS70 : ICMSBasico
    {
        public int orig; public Csticms CST; public DeterminacaoBaseIcms modBC; public decimal pRedBC; public decimal vBC; public decimal pICMS; public decimal vICMS;
        public DeterminacaoBaseIcmsSt modBCST; public decimal? pMVAST; public decimal? pRedBCST; public decimal vBCST; public decimal pICMSST; public decimal vICMSST;
        public decimal? vBCFCPST; public decimal? pFCPST; public decimal? vFCPST;
        public decimal? vICMSDeson; public MotivoDesoneracaoIcms? motDesICMS; public IndDeduzDeson? indDeduzDeson;
    }

    public class ICMS90 : ICMSBasico
    {
        public int orig; public Csticms CST; public DeterminacaoBaseIcms? modBC; public decimal? vBC; public decimal? pICMS; public decimal? vICMS;
        public DeterminacaoBaseIcmsSt? modBCST; public decimal? pMVAST; public decimal? pRedBCST; public decimal? vBCST; public decimal? pICMSST; public decimal? vICMSST;
        public decimal? vBCFCPST; public decimal? pFCPST; public decimal? vFCPST;
        public decimal? vICMSDeson; public MotivoDesoneracaoIcms? motDesICMS; public IndDeduzDeson? indDeduzDeson;
    }

    public class ICMSSN101 : ICMSBasico
    {
        public int orig; public Csosnicms CSOSN; public decimal pCredSN; public decimal vCredICMSSN;
    }

    /// <summary>CSOSN 102, 103, 300 and 400.</summary>
    public class ICMSSN102 : ICMSBasico
    {
        public int orig; public Csosnicms CSOSN;
    }

    public class ICMSSN201 : ICMSBasico
    {
        public int orig; public Csosnicms CSOSN;
        public DeterminacaoBaseIcmsSt modBCST; public decimal? pMVAST; public decimal? pRedBCST; public decimal vBCST; public decimal pICMSST; public decimal vICMSST;
        public decimal? vBCFCPST; public decimal? pFCPST; public decimal? vFCPST; public decimal pCredSN; public decimal vCredICMSSN;
    }

    public class ICMSSN202 : ICMSBasico
    {
        public int orig; public Csosnicms CSOSN;
        public DeterminacaoBaseIcmsSt modBCST; public decimal? pMVAST; public decimal? pRedBCST; public decimal vBCST; public decimal pICMSST; public decimal vICMSST;
        public decimal? vBCFCPST; public decimal? pFCPST; public decimal? vFCPST;
    }

    public class ICMSSN500 : ICMSBasico
    {
        public int orig; public Csosnicms CSOSN; public decimal? vBCSTRet; public decimal? pST; public decimal? vICMSSTRet;
        public decimal? vBCFCPSTRet; public decimal? pFCPSTRet; public decimal? vFCPSTRet;
    }

    public class ICMSSN900 : ICMSBasico
    {
        public int orig; public Csosnicms CSOSN; public DeterminacaoBaseIcms? modBC; public decimal? vBC; public decimal? pRedBC; public decimal? pICMS; public decimal? vICMS;
        public DeterminacaoBaseIcmsSt? modBCST; public decimal? pMVAST; public decimal? pRedBCST; public decimal? vBCST; public decimal? pICMSST; public decimal? vICMSST;
        public decimal? vBCFCPST; public decimal? pFCPST; public decimal? vFCPST; public decimal? pCredSN; public decimal? vCredICMSSN;
    }

    /// <summary>ICMS shared with the recipient's state (sales to final consumers in other states).</summary>
    public class ICMSUFDest
    {
        public decimal vBCUFDest; public decimal vBCFCPUFDest; public decimal pFCPUFDest; public decimal pICMSUFDest; public decimal pICMSInter;
        public decimal pICMSInterPart; public decimal vFCPUFDest; public decimal vICMSUFDest; public decimal vICMSUFRemet;
    }
}

namespace NFe.Classes.Informacoes.Detalhe.Tributacao.Federal
{
    using Tipos;

    public abstract class PISBasico { }
    public abstract class COFINSBasico { }
    public abstract class IPIBasico { }

    public class PIS { public PISBasico TipoPIS; }
    public class PISAliq : PISBasico { public CSTPIS CST; public decimal vBC; public decimal pPIS; public decimal vPIS; }
    public class PISQtde : PISBasico { public CSTPIS CST; public decimal qBCProd; public decimal vAliqProd; public decimal vPIS; }
    public class PISNT : PISBasico { public CSTPIS CST; }
    public class PISOutr : PISBasico { public CSTPIS CST; public decimal? vBC; public decimal? pPIS; public decimal vPIS; }

    public class COFINS { public COFINSBasico TipoCOFINS; }
    public class COFINSAliq : COFINSBasico { public CSTCOFINS CST; public decimal vBC; public decimal pCOFINS; public decimal vCOFINS; }
    public class COFINSQtde : COFINSBasico { public CSTCOFINS CST; public decimal qBCProd; public decimal vAliqProd; public decimal vCOFINS; }
    public class COFINSNT : COFINSBasico { public CSTCOFINS CST; }
    public class COFINSOutr : COFINSBasico { public CSTCOFINS CST; public decimal? vBC; public decimal? pCOFINS; public decimal vCOFINS; }

    public class IPI
    {
        public string CNPJProd;
        public string cSelo;
        public int? qSelo;
        public int cEnq;
        public IPIBasico TipoIPI;
    }

    public class IPITrib : IPIBasico { public CSTIPI CST; public decimal? vBC; public decimal? pIPI; public decimal? qUnid; public decimal? vUnid; public decimal vIPI; }
    public class IPINT : IPIBasico { public CSTIPI CST; }

    public class II { public decimal vBC; public decimal vDespAdu; public decimal vII; public decimal vIOF; }
}

namespace NFe.Classes.Informacoes.Detalhe.Tributacao.Municipal
{
    public class ISSQN
    {
        public decimal vBC;
        public decimal vAliq;
        public decimal vISSQN;
        public long cMunFG;
        public string cListServ;
        public decimal? vDeducao;
        public decimal? vOutro;
        public decimal? vDescIncond;
        public decimal? vDescCond;
        public decimal? vISSRet;
        public IndicadorISS indISS;
        public string cServico;
        public long? cMun;
        public int? cPais;
        public string nProcesso;
        public indIncentivo indIncentivo;
    }
}
