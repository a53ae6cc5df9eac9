/*
 * Concrete data classes behind INFe, one per layout group. Leaf groups use public fields, and
 * properties appear where an interface is implemented. Every group and list is created at
 * construction all the way down (NotaFiscalEletronica → Ide, Transp, Total; Det → Prod, Imposto →
 * ICMS, IPI), so the host can assign nested fields at once and readers need not test for null. As
 * a result, whether an optional group is in use shows in its field values, not in a null. Each
 * ObtenhaColecao method returns its underlying list itself, so items added after the call are seen
 * through the enumerable.
 */
using System;
using System.Collections.Generic;
using BRIREVAN.Utilidades.LeitorNFe.Enumeradores;
using BRIREVAN.Utilidades.LeitorNFe.Intefaces;
using NFe.Classes.Informacoes.Detalhe;

namespace BRIREVAN.Utilidades.LeitorNFe
{
    /// <summary>
    /// The NF-e / NFC-e data the host fills for the connector: groups and fields named as in the
    /// layout; codes are the layout's numbers; amounts are double.
    /// </summary>
    public class NotaFiscalEletronica : INFe
    {
        public Ide ide { get; set; } = new Ide();
        public Emit emit { get; set; } = new Emit();
        public Dest dest { get; set; } = new Dest();
        public Entrega entrega { get; set; } = new Entrega();
        public Transp Transp { get; set; } = new Transp();
        public Cobr Cobr { get; set; } = new Cobr();
        public Pag pag { get; set; } = new Pag();
        public InfAdic InfAdic { get; set; } = new InfAdic();
        public Exporta Exporta_Interop { get; set; } = new Exporta();
        public Total Total_Interop { get; set; } = new Total();
        /// <summary>
        /// Get-only, so the host adds items to this list but cannot replace it with another.
        /// </summary>
        public List<IDet> Detalhes { get; } = new List<IDet>();

        public IEnumerable<IDet> ObtenhaColecaoDetalhe() { return Detalhes; }
    }

    public class Ide
    {
        /// <summary>
        /// Coded fields are plain ints, unlike tpAmb and finNFe, which use enums; any field left
        /// unset stays 0.
        /// </summary>
        public int cUF, mod, serie, nNF, tpNF, cMunFG, tpEmis, idDest, indFinal, indPres;
        /// <summary>
        /// dhSaiEnt and dhCont are kept as text, while dEmi is a DateTime whose unset value is
        /// DateTime.MinValue.
        /// </summary>
        public string natOp, dhSaiEnt, dhCont, xJust;
        public TpcnTipoAmbiente tpAmb;
        public TpcnFinalidadeNFe finNFe;
        public DateTime dEmi;
        public List<NFref> NFref = new List<NFref>();

        public IEnumerable<NFref> ObtenhaColecaoNFref() { return NFref; }
    }

    /// <summary>A referenced document: an NF-e key (several may be given, separated by commas), a paper note or an ECF coupon.</summary>
    public class NFref
    {
        public string refNFe;
        /// <summary>
        /// Both reference kinds are always created, so a reference that is only an NF-e key still
        /// carries empty RefNF and RefECF objects with zero numbers.
        /// </summary>
        public RefNF refNF_Interop = new RefNF();
        public RefECF refECF_Interop = new RefECF();
    }

    /// <summary>A paper note (model 1) or, when CNPJ holds a CPF, a rural producer's note.</summary>
    public class RefNF { public int cUF, serie, nNF; public string AAMM, CNPJ; }

    public class RefECF { public string mod; public int nECF, nCOO; }

    public class Emit
    {
        public string CNPJ, xNome, xFant, CNAE, IE, IEST, IM;
        /// <summary>
        /// A new Emit has CRT 0 until the host sets it.
        /// </summary>
        public int CRT;
        public Endereco EnderEmit_Interop = new Endereco();
    }

    public class Dest
    {
        public string CNPJ, CPF, xNome, IE, IM, ISUF, email;
        /// <summary>
        /// indIEDest is a plain int, 0 when not set.
        /// </summary>
        public int indIEDest;
        public Endereco enderDest_Interop = new Endereco();
    }

    public class Endereco
    {
        /// <summary>
        /// CEP and fone are strings, so leading zeros survive, while cMun and cPais are numbers.
        /// </summary>
        public string xLgr, nro, xCpl, xBairro, xMun, UF, CEP, xPais, fone;
        public int cMun, cPais;
    }

    public class Entrega
    {
        public string CNPJ, CPF, xLgr, nro, xCpl, xBairro, xMun, UF;
        public int cMun;
    }

    public class Transp
    {
        /// <summary>
        /// A new Transp declares no freight (mfSemFrete, code 9) until the host sets another mode.
        /// </summary>
        public TpcnModalidadeFrete ModFrete = TpcnModalidadeFrete.mfSemFrete;
        public Transporta transporta = new Transporta();
        public VeicTransp veicTransp = new VeicTransp();
        public List<Vol> Volumes = new List<Vol>();

        public IEnumerable<Vol> ObtenhaColecaoVol() { return Volumes; }
    }

    public class Transporta { public string CNPJ, CPF, xNome, IE, xEnder, xMun, UF; }

    public class VeicTransp { public string placa, UF, RNTC; }

    /// <summary>
    /// Weights are doubles here, unlike VeicProd's pesoL and pesoB, which are strings.
    /// </summary>
    public class Vol { public int qVol; public string esp, marca, nVol; public double pesoL, pesoB; }

    public class Cobr
    {
        public Fat Fat_Interop = new Fat();
        public List<Dup> Duplicatas = new List<Dup>();

        public IEnumerable<Dup> ObtenhaCelecaoDup() { return Duplicatas; }
    }

    /// <summary>
    /// vOrig, vDesc and vLiq are each set by the host; none is derived from the others here.
    /// </summary>
    public class Fat { public string nFat; public double vOrig, vDesc, vLiq; }

    /// <summary>
    /// dVenc is DateTime.MinValue when left unset.
    /// </summary>
    public class Dup { public string nDup; public DateTime dVenc; public double vDup; }

    public class Pag
    {
        /// <summary>
        /// Typed as IPagItem, so any implementation can be added, not only PagItem.
        /// </summary>
        public List<IPagItem> Itens = new List<IPagItem>();

        public IEnumerable<IPagItem> ObtenhaCelecaoPagItem() { return Itens; }
    }

    public class PagItem : IPagItem
    {
        public int? indPag { get; set; }
        public TpcnFormaPagamento TPag { get; set; }
        public double VPag { get; set; }
        public string XPag { get; set; }
        /// <summary>
        /// The card group is created empty, so a payment without card data still has a Card with
        /// TipoIntegracao 0 and TBand bcVisa.
        /// </summary>
        public Card Card { get; set; } = new Card();
    }

    public class Card { public int TipoIntegracao; public string Cnpj, CAut; public TpcnBandeiraCartao TBand; }

    public class InfAdic { public string infCpl, infAdFisco; }

    public class Exporta { public string UFSaidaPais, xLocEmbarq, xLocDespacho; }

    public class Total
    {
        public ICMSTot ICMSTot = new ICMSTot();
        public RetTrib retTrib = new RetTrib();
        public ISSQNtot ISSQNtot = new ISSQNtot();
    }

    public class ICMSTot
    {
        /// <summary>
        /// The document totals are fields the host fills; no code here adds them up from the items.
        /// </summary>
        public double vBC, vICMS, vICMSDeson, vFCPUFDest, vICMSUFDest, vICMSUFRemet, vBCST, vST, vProd, vFrete, vSeg, vDesc, vII, vIPI, vIPIDevol,
            vPIS, vCOFINS, vOutro, vNF, vTotTrib;
    }

    public class RetTrib { public double vBCIRRF, vIRRF, vBCRetPrev, vRetCSLL, vRetPIS, vRetCOFINS; }

    /// <summary>
    /// dCompet is DateTime.MinValue when the host leaves it unset.
    /// </summary>
    public class ISSQNtot { public double vBC, vISS, vServ; public DateTime dCompet; }

    public class Det : IDet
    {
        /// <summary>
        /// Typed as IProd, so another implementation can replace the default Prod.
        /// </summary>
        public IProd Prod_Interop { get; set; } = new Prod();
        public Imposto Imposto_Interop { get; set; } = new Imposto();
        public ImpostoDevol impostoDevol_Interop { get; set; } = new ImpostoDevol();
        public string infAdProd { get; set; }
    }

    public class Prod : IProd
    {
        public int nItem { get; set; }
        public string cProd { get; set; }
        public string cEAN { get; set; }
        public string cBarra { get; set; }
        public string xProd { get; set; }
        public string NCM { get; set; }
        public string CEST { get; set; }
        public string EXTIPI { get; set; }
        public string cBenef { get; set; }
        public string CFOP { get; set; }
        public string uCom { get; set; }
        public double qCom { get; set; }
        public double vUnCom { get; set; }
        public double vProd { get; set; }
        public double vDesc { get; set; }
        public string cEANTrib { get; set; }
        public string cBarraTrib { get; set; }
        public string uTrib { get; set; }
        public double qTrib { get; set; }
        public double vUnTrib { get; set; }
        public double vFrete { get; set; }
        public double vSeg { get; set; }
        public double vOutro { get; set; }
        /// <summary>
        /// Defaults to 1, while every other non-nullable numeric field of a new Prod starts at 0.
        /// </summary>
        public int indTot { get; set; } = 1;
        public string xPed { get; set; }
        public int? nItemPed { get; set; }
        public string nFCI { get; set; }
        /// <summary>
        /// Both groups are always created, so a new item's fuel group has cProdANP 0 and its
        /// vehicle group has no chassi.
        /// </summary>
        public Comb comb_Interop { get; set; } = new Comb();
        public VeicProd veicProd_Interop { get; set; } = new VeicProd();
        public List<Med> Medicamentos { get; } = new List<Med>();
        public List<DI> Importacoes { get; } = new List<DI>();

        public IEnumerable<Med> ObtenhaColecaoMed() { return Medicamentos; }

        public IEnumerable<DI> ObtenhaColecaoDI() { return Importacoes; }
    }

    /// <summary>A medicine's batch (traceability) and, with an ANVISA code, the medicine group.</summary>
    public class Med { public string nLote, cProdANVISA; public double qLote, vPMC; public DateTime dVal, dFab; }

    public class DI
    {
        public string nDI, xLocDesemb, UFDesemb, CNPJ, UFTerceiro, cExportador;
        public DateTime dDI, dDesemb;
        public int tpViaTransp;
        public double vAFRMM;
        public TpcnTipoIntermedio tpIntermedio;
        public List<Adi> Adicoes = new List<Adi>();

        public IEnumerable<Adi> ObtenhaColecaoAdi() { return Adicoes; }
    }

    public class Adi { public int nAdicao, nSeqAdi; public string cFabricante, nDraw; public double vDescDI; }

    /// <summary>Fuel (given when cProdANP is above zero).</summary>
    public class Comb { public int cProdANP; public string descANP, UFCons, CODIF; public double qTemp; }

    /// <summary>New vehicle (given when chassi is filled).</summary>
    public class VeicProd
    {
        /// <summary>
        /// The vehicle details are all strings, except the year, type and code fields on the next
        /// line.
        /// </summary>
        public string tpOp, chassi, cCor, xCor, pot, cilin, pesoL, pesoB, nSerie, tpComb, nMotor, CMT, dist, tpPint, VIN, condVeic, cMod;
        public int anoMod, anoFab, espVeic, tpVeic, lota, cCorDENATRAN, tpRest;
    }

    public class Imposto
    {
        public double vTotTrib;
        /// <summary>
        /// Every tax group is created for each item, so an item with no IPI or ISSQN still has
        /// those objects, with zero values.
        /// </summary>
        public ICMS ICMS_Interop = new ICMS();
        public ICMSUFDest ICMSufDest_Interop = new ICMSUFDest();
        public II II_Interop = new II();
        public IPI IPI_Interop = new IPI();
        public ISSQN ISSQN_Interop = new ISSQN();
        public PIS PIS_Interop = new PIS();
        public COFINS COFINS_Interop = new COFINS();
    }

    /// <summary>ICMS by CST or, for the Simples Nacional, by CSOSN (in CST).</summary>
    public class ICMS
    {
        /// <summary>
        /// CST is a string, so a code like "00" keeps its leading zero; orig is the origin as a
        /// number.
        /// </summary>
        public string CST;
        public int orig, motDesICMS, indDeduzDeson;
        public double pCredSN, pICMS, pICMSST, pMVAST, pRedBC, pRedBCST, vBC, vBCST, vBCSTRet, vCredICMSSN, vICMS, vICMSDeson, vICMSST, vICMSSTRet;
    }

    /// <summary>ICMS shared with the recipient's state; pFCPUFDest and vFCPUFDest also give the item's FCP.</summary>
    public class ICMSUFDest { public double pFCPUFDest, pICMSInter, pICMSInterPart, pICMSUFDest, vBCUFDest, vFCPUFDest, vICMSUFDest, vICMSUFRemet; }

    public class II { public double vBC, vDespAdu, vII, vIOF; }

    public class IPI { public string CNPJProd, CST, cEnq, cSelo; public int qSelo; public double pIPI, qUnid, vBC, vIPI, vUnid; }

    /// <summary>ISSQN of a service item (given when cListServ is filled).</summary>
    public class ISSQN
    {
        public string cListServ, cServico, nProcesso;
        public int cMun, cMunFG, cPais;
        /// <summary>
        /// indIncentivo is false when unset, and indISS starts at IndisNormal.
        /// </summary>
        public bool indIncentivo;
        public TpcnindISS indISS;
        public double vAliq, vBC, vDeducao, vDescCond, vDescIncond, vISSQN, vISSRet, vOutro;
    }

    /// <summary>
    /// PIS and COFINS have the same fields, each with its own CST string.
    /// </summary>
    public class PIS { public string CST; public double pPIS, vAliqProd, vBC, vPIS; }

    public class COFINS { public string CST; public double pCOFINS, vAliqProd, vBC, vCOFINS; }

    public class ImpostoDevol { public double pDevol, vIPIDevol; }
}
