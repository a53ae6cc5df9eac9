/*
 * Builds the inputs that the ZeusConector calls take: a fixed test configuration keyed by a
 * certificate serial, sale notes of model 65 or 55, and the emission, event, e-mail and query
 * requests that wrap them. Venda fills a NotaFiscalEletronica through the Endereco and Item
 * helpers. Emissao, Evento and Consulta carry the ConfiguracaoDFe that Configuracao returns, and
 * Evento uses the emitter's CNPJ fixed here.
 */
using System;
using BRIREVAN.Utilidades.DocumentoFiscalEletronico.DominioProblema;
using BRIREVAN.Utilidades.LeitorNFe;
using BRIREVAN.Utilidades.LeitorNFe.Enumeradores;

namespace ExemploZeusConector
{
    /// <summary>The host's part: the company's settings and the documents it fills for the connector.</summary>
    public static class Host
    {
        public const string CnpjEmitente = "11222333000181";
        public const string CnpjCliente = "44555666000199";

        /// <summary>A company of São Paulo issuing in the test environment with the certificate of that serial.</summary>
        public static ConfiguracaoDFe Configuracao(string serieCertificado)
        {
            // CodigoUF matches ide.cUF set in Venda; both are 35.
            var configuracao = new ConfiguracaoDFe { CodigoUF = 35 };
            configuracao.ConfiguracaoNFe.TipoCertificado = "A1";
            // The certificate is found by this serial, so the caller passes the serial of the
            // certificate it installed.
            configuracao.ConfiguracaoNFe.NumeroSerieCertificado = serieCertificado;
            configuracao.ConfiguracaoNFe.ProtocoloSeguranca = "TLS";
            configuracao.ConfiguracaoNFe.TimeOut = 30000;
            configuracao.ConfiguracaoNFCe.IdToken = "000001";
            configuracao.ConfiguracaoNFCe.CSC = "0123456789ABCDEF0123456789ABCDEF";
            return configuracao;
        }

        /// <summary>
        /// A sale of two items paid in cash: an NFC-e (model 65) to an unnamed consumer, or an NF-e
        /// (model 55) to the customer. totalInformado stands for the products' total the host
        /// computed (the items' sum when null).
        /// </summary>
        public static NotaFiscalEletronica Venda(int modelo, int numero, double? totalInformado = null)
        {
            var nfe = new NotaFiscalEletronica();
            nfe.ide.cUF = 35;
            nfe.ide.mod = modelo;
            nfe.ide.serie = 1;
            nfe.ide.nNF = numero;
            nfe.ide.natOp = "VENDA DE MERCADORIA";
            nfe.ide.tpNF = 1;
            nfe.ide.idDest = 1;
            nfe.ide.cMunFG = 3550308;
            nfe.ide.tpAmb = TpcnTipoAmbiente.taHomologacao;
            nfe.ide.tpEmis = 1;
            nfe.ide.finNFe = TpcnFinalidadeNFe.fnNormal;
            nfe.ide.indFinal = 1;
            nfe.ide.indPres = 1;
            nfe.ide.dEmi = DateTime.Now;
            nfe.ide.dhSaiEnt = DateTime.Now.ToString();

            nfe.emit.CNPJ = CnpjEmitente;
            nfe.emit.xNome = "COMERCIO DE TESTE LTDA";
            nfe.emit.xFant = "LOJA TESTE";
            nfe.emit.IE = "111111111111";
            nfe.emit.CRT = 1;
            Endereco(nfe.emit.EnderEmit_Interop, "RUA DAS FLORES", "1133334444");

            // Only model 55 gets a recipient; an NFC-e leaves dest unset, so its buyer stays
            // unnamed.
            if (modelo == 55)
            {
                nfe.dest.CNPJ = CnpjCliente;
                nfe.dest.xNome = "CLIENTE DE TESTE SA";
                nfe.dest.indIEDest = 9;
                // The customer's address has no phone and passes null.
                Endereco(nfe.dest.enderDest_Interop, "AVENIDA PAULISTA", null);
            }

            nfe.Detalhes.Add(Item(1, "001", "CANETA AZUL", 2, 5.50));
            nfe.Detalhes.Add(Item(2, "002", "CADERNO 96 FOLHAS", 1, 19.90));
            // This is the items' sum: 2 × 5.50 = 11.00, plus 19.90, gives 30.90. The same value
            // goes to both vProd and vNF unless totalInformado replaces both.
            double total = 2 * 5.50 + 19.90;
            nfe.Total_Interop.ICMSTot.vProd = totalInformado ?? total;
            nfe.Total_Interop.ICMSTot.vNF = totalInformado ?? total;
            // The single cash payment is 50 whatever total the note carries.
            nfe.pag.Itens.Add(new PagItem { TPag = TpcnFormaPagamento.fpDinheiro, VPag = 50 });
            return nfe;
        }

        /// <summary>
        /// Writes one fixed address into every field but the street and phone, so the emitter and
        /// the customer differ only in those two.
        /// </summary>
        static void Endereco(Endereco e, string logradouro, string fone)
        {
            e.xLgr = logradouro;
            e.nro = "100";
            e.xCpl = "";
            e.xBairro = "CENTRO";
            e.cMun = 3550308;
            e.xMun = "SAO PAULO";
            e.UF = "SP";
            e.CEP = "01001000";
            e.cPais = 1058;
            e.xPais = "BRASIL";
            e.fone = fone;
        }

        static Det Item(int numero, string codigo, string descricao, double quantidade, double valorUnitario)
        {
            var det = new Det();
            // Prod_Interop is cast to Prod to reach the product fields.
            var prod = (Prod)det.Prod_Interop;
            prod.nItem = numero;
            prod.cProd = codigo;
            prod.cEAN = "";
            prod.xProd = descricao;
            prod.NCM = "96081000";
            prod.CFOP = "5102";
            // The commercial and taxable units, quantities and unit prices are set equal, so each
            // item uses one unit throughout.
            prod.uCom = prod.uTrib = "UN";
            prod.qCom = prod.qTrib = quantidade;
            prod.vUnCom = prod.vUnTrib = valorUnitario;
            // Rounded to two places: 2 × 5.50 gives 11.00, and 1 × 19.90 gives 19.90.
            prod.vProd = Math.Round(quantidade * valorUnitario, 2);
            // Every item gets the same tax codes: ICMS CST 102, and PIS and COFINS CST 07.
            det.Imposto_Interop.ICMS_Interop.CST = "102";
            det.Imposto_Interop.PIS_Interop.CST = "07";
            det.Imposto_Interop.COFINS_Interop.CST = "07";
            return det;
        }

        public static DadosEmissaoNFe Emissao(NotaFiscalEletronica nfe, ConfiguracaoDFe configuracao)
        {
            // The lot id reuses the note number, so Venda(65, 1) and Venda(55, 1) are both sent as
            // lot 1.
            return new DadosEmissaoNFe { NFe = nfe, ConfiguracaoDFe = configuracao, IdLote = nfe.ide.nNF };
        }

        /// <summary>An event (or the status query) of the issuer on an NF-e of the test environment.</summary>
        public static DadosEnvioEventoNFe Evento(ConfiguracaoDFe configuracao, string chave = null, string protocolo = null)
        {
            // Model 55, tpAmb 2 and sequence 1 are fixed. chave and protocolo stay null when
            // omitted, as in Program's status call.
            return new DadosEnvioEventoNFe
            {
                ConfiguracaoDFe = configuracao, NtfCnpjEmissor = CnpjEmitente, Modelo = 55, tpAmb = 2, IdLote = 1, EvenSeq = 1,
                ChaAcesso = chave, EvenProt = protocolo, EveDh = DateTime.Now.ToString()
            };
        }

        /// <summary>The NF-e's XML sent to the customer from the company's account on the SMTP server at that loopback port.</summary>
        public static DadosEnvioEmail Email(int portaSmtp, string pathXml)
        {
            return new DadosEnvioEmail
            {
                DadosRemetenteEmail = new DadosRemetenteEmail { ServidorSMTP = "127.0.0.1", Porta = portaSmtp.ToString(), SSL = "0", Email = "nfe@lojateste.com.br", Senha = "senha", NomeExibicao = "LOJA TESTE" },
                Destinatarios = new[] { "compras@clienteteste.com.br" }, Assunto = "NF-e da sua compra", Mensagem = "<p>Segue a NF-e.</p>", PathXML = pathXml
            };
        }

        public static DadosConsultaNFe Consulta(ConfiguracaoDFe configuracao, string cnpj, string chave)
        {
            // Besides the caller's CNPJ and key, model 55, environment 2 and emitter state SP are
            // fixed.
            return new DadosConsultaNFe { ConfiguracaoDFe = configuracao, CnpjEmpresa = cnpj, Modelo = 55, Ambiente = 2, ChaveNFe = chave, ufEmitente = "SP" };
        }
    }
}
