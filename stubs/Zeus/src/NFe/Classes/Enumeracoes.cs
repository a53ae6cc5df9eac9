// Stand-in for the outside NF-e library (NFe.Classes.* namespaces), written for this suite from the calls
// of part 025: the layout's coded values. A member's number is its code; [XmlEnum] gives the code where
// the layout writes it with leading zeros or letters.
using System.Xml.Serialization;

namespace NFe.Classes.Servicos.Tipos
{
    public enum VersaoServico { Versao100, Versao200, Versao400 }

    public enum IndicadorSincronizacao { Assincrono = 0, Sincrono = 1 }
}

namespace NFe.Classes.Servicos.Evento
{
    public enum MotivoInsucesso { RecebedorNaoEncontrado = 1, RecusaRecebedor = 2, EnderecoInexistente = 3, Outros = 4 }
}

namespace NFe.Classes.Informacoes.Identificacao.Tipos
{
    public enum TipoAmbiente { taProducao = 1, taHomologacao = 2 }

    public enum TipoEmissao { teNormal = 1, teFSIA = 2, teSCAN = 3, teEPEC = 4, teFSDA = 5, teSVCAN = 6, teSVCRS = 7, teOffLine = 9 }

    public enum TipoNFe { tnEntrada = 0, tnSaida = 1 }

    /// <summary>
    /// Only portrait and NFC-e exist here; the layout's other DANFE formats (codes 0, 2, 3 and 5)
    /// have no member.
    /// </summary>
    public enum TipoImpressao { tiRetrato = 1, tiNFCe = 4 }

    public enum FinalidadeNFe { fnNormal = 1, fnComplementar = 2, fnAjuste = 3, fnDevolucao = 4 }

    public enum DestinoOperacao { doInterna = 1, doInterestadual = 2, doExterior = 3 }

    public enum ConsumidorFinal { cfNao = 0, cfConsumidorFinal = 1 }

    public enum PresencaComprador { pcNao = 0, pcPresencial = 1, pcInternet = 2, pcTeleatendimento = 3, pcEntregaDomicilio = 4, pcPresencialForaEstabelecimento = 5, pcOutros = 9 }

    /// <summary>
    /// Only code 0 (issue by the taxpayer's application) exists here; the layout also defines codes
    /// 1 to 3 for issue by or through the tax authority.
    /// </summary>
    public enum ProcessoEmissao { peAplicativoContribuinte = 0 }

    public enum refMod { [XmlEnum("01")] modelo01 = 1 }
}

namespace NFe.Classes.Informacoes.Emitente
{
    public enum CRT { SimplesNacional = 1, SimplesNacionalExcessoSublimite = 2, RegimeNormal = 3, SimplesNacionalMei = 4 }
}

namespace NFe.Classes.Informacoes.Destinatario
{
    public enum indIEDest { ContribuinteICMS = 1, Isento = 2, NaoContribuinte = 9 }
}

namespace NFe.Classes.Informacoes.Detalhe
{
    public enum TpcnTipoIntermedio { tiContaPropria = 1, tiContaOrdem = 2, tiEncomenda = 3 }
}

namespace NFe.Classes.Informacoes.Detalhe.ProdEspecifico
{
    public enum TipoOperacao { tovPedidoConcessionaria = 0, tovEnvioConsignacao = 1, tovVendaDireta = 2, tovRetornoConsignacao = 3 }

    public enum CondicaoVeiculo { cvAcabado = 1, cvInacabado = 2, cvSemielaborado = 3 }

    public enum CondicaoVin { [XmlEnum("R")] cvRemarcado, [XmlEnum("N")] cvNaoRemarcado }

    public enum TipoRestricao { trNENHUMA = 0, trALIENACAO = 1, trARRENDAMENTO = 2, trARRENDAMENTOMERCANTIL = 3, trFROTALOCACAO = 4, trOUTROS = 9 }
}

namespace NFe.Classes.Informacoes.Detalhe.Tributacao.Estadual.Tipos
{
    public enum Csticms { [XmlEnum("00")] Cst00 = 0, Cst10 = 10, Cst20 = 20, Cst30 = 30, Cst40 = 40, Cst41 = 41, Cst50 = 50, Cst51 = 51, Cst60 = 60, Cst70 = 70, Cst90 = 90 }

    public enum Csosnicms { Csosn101 = 101, Csosn102 = 102, Csosn103 = 103, Csosn201 = 201, Csosn202 = 202, Csosn203 = 203, Csosn300 = 300, Csosn400 = 400, Csosn500 = 500, Csosn900 = 900 }

    /// <summary>
    /// Only code 3 (value of the operation) exists here; the layout's codes 0 to 2 have no member.
    /// </summary>
    public enum DeterminacaoBaseIcms { ValorDaOperacao = 3 }

    /// <summary>
    /// Only code 4 (added value margin) exists here; the layout also defines codes 0 to 3, 5 and 6.
    /// </summary>
    public enum DeterminacaoBaseIcmsSt { MargemDeValorAgregado = 4 }

    public enum MotivoDesoneracaoIcms { Taxi = 1, UsoAgropecuaria = 3, FrotistaLocadora = 4, DiplomaticoConsular = 5, Outros = 9 }

    public enum IndDeduzDeson { Nao = 0, Sim = 1 }
}

namespace NFe.Classes.Informacoes.Detalhe.Tributacao.Federal.Tipos
{
    /// <summary>
    /// Only codes 01 to 09 exist here; unlike the library, the layout's PIS codes from 49 up to 99
    /// have no member.
    /// </summary>
    public enum CSTPIS
    {
        [XmlEnum("01")] pis01 = 1, [XmlEnum("02")] pis02 = 2, [XmlEnum("03")] pis03 = 3, [XmlEnum("04")] pis04 = 4, [XmlEnum("05")] pis05 = 5,
        [XmlEnum("06")] pis06 = 6, [XmlEnum("07")] pis07 = 7, [XmlEnum("08")] pis08 = 8, [XmlEnum("09")] pis09 = 9
    }

    /// <summary>
    /// As for PIS, only codes 01 to 09 exist; the layout's COFINS codes from 49 up to 99 have no
    /// member.
    /// </summary>
    public enum CSTCOFINS
    {
        [XmlEnum("01")] cofins01 = 1, [XmlEnum("02")] cofins02 = 2, [XmlEnum("03")] cofins03 = 3, [XmlEnum("04")] cofins04 = 4, [XmlEnum("05")] cofins05 = 5,
        [XmlEnum("06")] cofins06 = 6, [XmlEnum("07")] cofins07 = 7, [XmlEnum("08")] cofins08 = 8, [XmlEnum("09")] cofins09 = 9
    }

    public enum CSTIPI
    {
        [XmlEnum("00")] ipi00 = 0, [XmlEnum("01")] ipi01 = 1, [XmlEnum("02")] ipi02 = 2, [XmlEnum("03")] ipi03 = 3, [XmlEnum("04")] ipi04 = 4, [XmlEnum("05")] ipi05 = 5,
        ipi49 = 49, ipi50 = 50, ipi51 = 51, ipi52 = 52, ipi53 = 53, ipi54 = 54, ipi55 = 55, ipi99 = 99
    }
}

namespace NFe.Classes.Informacoes.Detalhe.Tributacao.Municipal
{
    public enum indIncentivo { Sim = 1, Nao = 2 }

    public enum IndicadorISS
    {
        iiExigivel = 1, iiNaoIncidencia = 2, iiIsencao = 3, iiExportacao = 4, iiImunidade = 5,
        iiExigibilidadeSuspensaDecisaoJudicial = 6, iiExigibilidadeSuspensaProcessoAdministrativo = 7
    }
}

namespace NFe.Classes.Informacoes.Transporte
{
    public enum ModalidadeFrete { mfContaEmitente = 0, mfContaDestinatario = 1, mfContaTerceiros = 2, mfProprioContaRemetente = 3, mfProprioContaDestinatario = 4, mfSemFrete = 9 }
}

namespace NFe.Classes.Informacoes.Pagamento
{
    public enum FormaPagamento
    {
        [XmlEnum("01")] FPDinheiro = 1, [XmlEnum("02")] FPCheque = 2, [XmlEnum("03")] FPCartaoCredito = 3, [XmlEnum("04")] FPCartaoDebito = 4,
        [XmlEnum("05")] FPCreditoLoja = 5, FPValeAlimentacao = 10, FPValeRefeicao = 11, FPValePresente = 12, FPValeCombustivel = 13,
        FPDuplicataMercantil = 14, FPBoletoBancario = 15, FPDepositoBancario = 16, FPPagamentoInstantaneo = 17, FPTransfBancario = 18,
        FPProgramaFidelidade = 19, FPSemPagamento = 90, FPOutro = 99
    }

    public enum BandeiraCartao
    {
        [XmlEnum("01")] brVisa = 1, [XmlEnum("02")] brMasterCard = 2, [XmlEnum("03")] brAmericanExpress = 3, [XmlEnum("04")] brSorocred = 4,
        [XmlEnum("05")] brDinersClub = 5, [XmlEnum("06")] brElo = 6, [XmlEnum("07")] brHipercard = 7, [XmlEnum("08")] brAura = 8,
        [XmlEnum("09")] brCabal = 9, brAlelo = 10, brBanescard = 11, brCalcard = 12, brCredz = 13, brDiscover = 14, brGoodCard = 15,
        brGreenCard = 16, brHiper = 17, brJcb = 18, brMais = 19, brMaxvan = 20, brPolicard = 21, brRedeCompras = 22, brSodexo = 23,
        brValecard = 24, brVerocheque = 25, brVR = 26, brTicket = 27, brOutros = 99
    }
}
