/*
 * Enums for the NF-e data the host fills. The first three set each member to its layout code, so a
 * cast to int gives that code directly. The last three have no explicit values, so they are
 * numbered from zero in declaration order.
 */
namespace BRIREVAN.Utilidades.LeitorNFe.Enumeradores
{
    /// <summary>Environment of an NF-e, numbered as the layout codes it.</summary>
    public enum TpcnTipoAmbiente { taProducao = 1, taHomologacao = 2 }

    /// <summary>Purpose of an NF-e, numbered as the layout codes it.</summary>
    public enum TpcnFinalidadeNFe { fnNormal = 1, fnComplementar = 2, fnAjuste = 3, fnDevolucao = 4 }

    /// <summary>Freight mode, numbered as the layout codes it.</summary>
    public enum TpcnModalidadeFrete { mfContaEmitente = 0, mfContaDestinatario = 1, mfContaTerceiros = 2, mfProprioRemetente = 3, mfProprioDestinatario = 4, mfSemFrete = 9 }

    /// <summary>
    /// fpDinheiro is 0 and fpOutro2 is 20, so the number of a member is its position in this list.
    /// </summary>
    public enum TpcnFormaPagamento
    {
        fpDinheiro, fpCheque, fpCartaoCredito, fpCartaoDebito, fpCreditoLoja, fpValeAlimentacao, fpValeRefeicao, fpValePresente,
        fpValeCombustivel, fpDuplicataMercantil, fpBoletoBancario, fpDepositoBancario, fpPagamentoInstantaneo, fpTransfBancario,
        fpProgramaFidelidade, fpSemPagamento, fpOutro, fpCreditoCliente, fpEletronico, fpSemPagamento2, fpOutro2
    }

    /// <summary>
    /// There are 28 members, from bcVisa (0) to bcOutros (27). A Card whose TBand is never set
    /// therefore holds bcVisa.
    /// </summary>
    public enum TpcnBandeiraCartao
    {
        bcVisa, bcMasterCard, bcAmericanExpress, bcSorocred, bcDinersClub, bcElo, bcHipercard, bcAura, bcCabal, bcAlelo, bcBanescard,
        bcCalcard, bcCredz, bcDiscover, bcGoodCard, bcGreenCard, bcHiper, bcJcb, bcMais, bcMaxvan, bcPolicard, bcRedeCompras, bcSodexo,
        bcValecard, bcVerocheque, bcVR, bcTicket, bcOutros
    }

    /// <summary>
    /// Members run from IndisNormal (0) to indisNaoIncidenteSubjudice (6), so IndisNormal is also
    /// the value of an unset field.
    /// </summary>
    public enum TpcnindISS
    {
        IndisNormal, indisSuspLitigioFiscal, indisSuspPorDecisaoJudicial, indisNaoIncidentePorIsencao, indisNaoIncidentePorImunidade,
        indisNaoIncidenteAliquotaZero, indisNaoIncidenteSubjudice
    }
}
