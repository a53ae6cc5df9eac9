/*
 * Module ids: 0 to 4 by position, then Kontrolle 7 to NotaFiscalEletronica 11 and Comissao 15 to
 * Industria2 18.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum EModulo
    {
        Demo,
        Gestao,
        Industria,
        Cobranca,
        OrdemServico,
        Kontrolle = 7,
        ForcaVendas,
        FluxoCaixa,
        Siel,
        NotaFiscalEletronica,
        Comissao = 15,
        SBackup,
        PriviVik,
        Industria2
    }
}
