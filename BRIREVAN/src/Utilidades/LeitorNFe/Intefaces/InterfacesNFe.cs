/*
 * Read-only views of the NF-e the host fills. INFe exposes the header groups as concrete classes
 * and the items through IDet, which in turn exposes the product through IProd and the taxes as
 * classes. Lists are handed out by ObtenhaColecao methods returning IEnumerable, so through these
 * interfaces a reader can enumerate them but not add to them. NotaFiscalEletronica, Det, Prod and
 * PagItem implement these interfaces.
 */
using System.Collections.Generic;
using BRIREVAN.Utilidades.LeitorNFe.Enumeradores;

namespace BRIREVAN.Utilidades.LeitorNFe.Intefaces
{
    /// <summary>An NF-e or NFC-e as the host fills it (see NotaFiscalEletronica); the connector builds the document from it.</summary>
    public interface INFe
    {
        Ide ide { get; }
        Emit emit { get; }
        Dest dest { get; }
        Entrega entrega { get; }
        Transp Transp { get; }
        Cobr Cobr { get; }
        Pag pag { get; }
        InfAdic InfAdic { get; }
        Exporta Exporta_Interop { get; }
        Total Total_Interop { get; }
        IEnumerable<IDet> ObtenhaColecaoDetalhe();
    }

    /// <summary>An item of the document.</summary>
    public interface IDet
    {
        IProd Prod_Interop { get; }
        Imposto Imposto_Interop { get; }
        ImpostoDevol impostoDevol_Interop { get; }
        string infAdProd { get; }
    }

    public interface IProd
    {
        /// <summary>
        /// The item number is whatever the host sets; nothing here numbers items automatically.
        /// </summary>
        int nItem { get; }
        string cProd { get; }
        string cEAN { get; }
        string cBarra { get; }
        string xProd { get; }
        string NCM { get; }
        string CEST { get; }
        string EXTIPI { get; }
        string cBenef { get; }
        string CFOP { get; }
        string uCom { get; }
        double qCom { get; }
        double vUnCom { get; }
        double vProd { get; }
        double vDesc { get; }
        string cEANTrib { get; }
        string cBarraTrib { get; }
        string uTrib { get; }
        double qTrib { get; }
        double vUnTrib { get; }
        double vFrete { get; }
        double vSeg { get; }
        double vOutro { get; }
        /// <summary>
        /// This is an int flag, and Prod starts it at 1 rather than 0.
        /// </summary>
        int indTot { get; }
        string xPed { get; }
        /// <summary>
        /// Nullable, so an order item that was not given can be told apart from 0.
        /// </summary>
        int? nItemPed { get; }
        string nFCI { get; }
        Comb comb_Interop { get; }
        VeicProd veicProd_Interop { get; }
        IEnumerable<Med> ObtenhaColecaoMed();
        IEnumerable<DI> ObtenhaColecaoDI();
    }

    /// <summary>A payment of the document.</summary>
    public interface IPagItem
    {
        /// <summary>
        /// Nullable, so a payment indicator that was not given can be told apart from 0.
        /// </summary>
        int? indPag { get; }
        TpcnFormaPagamento TPag { get; }
        double VPag { get; }
        string XPag { get; }
        Card Card { get; }
    }
}
