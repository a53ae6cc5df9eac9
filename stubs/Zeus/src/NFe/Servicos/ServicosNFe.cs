// Stand-in for the outside NF-e library (NFe.Servicos), written for this suite from the calls of part
// 025: each service builds the layout's message (signed where the layout asks), sends it as SOAP 1.2
// to the tax authority's service (address from the setting "UrlServicosSefaz") with the certificate,
// and reads the answer into the return classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using DFe.Classes.Entidades;
using DFe.Classes.Flags;
using DFe.Utils;
using NFe.Classes.Servicos;
using NFe.Classes.Servicos.Evento;
using NFe.Classes.Servicos.Tipos;
using NFe.Servicos.Retorno;
using NFe.Utils;
using NFe.Utils.Excecoes;
using NFe.Utils.NFe;

namespace NFe.Servicos
{
    public class ServicosNFe : IDisposable
    {
        const string NsWsdl = "http://www.portalfiscal.inf.br/nfe/wsdl/";
        const string CondicaoUsoCCe = "A Carta de Correcao e disciplinada pelo paragrafo 1o-A do art. 7o do Convenio S/N, de 15 de dezembro de 1970 e pode ser utilizada para regularizacao de erro ocorrido na emissao de documento fiscal, desde que o erro nao esteja relacionado com: I - as variaveis que determinam o valor do imposto tais como: base de calculo, aliquota, diferenca de preco, quantidade, valor da operacao ou da prestacao; II - a correcao de dados cadastrais que implique mudanca do remetente ou do destinatario; III - a data de emissao ou de saida.";

        readonly ConfiguracaoServico cfg;

        public ServicosNFe(ConfiguracaoServico cfg)
        {
            this.cfg = cfg;
        }

        public void Dispose() { }

        public RetornoBasico<retConsStatServ> NfeStatusServico()
        {
            return Enviar<RetornoBasico<retConsStatServ>, retConsStatServ>("NFeStatusServico4", "nfeStatusServicoNF",
                Msg("consStatServ", Conversao.VersaoServicoParaString(cfg.VersaoNfeStatusServico), E("tpAmb", (int)cfg.tpAmb) + E("cUF", (int)cfg.cUF) + E("xServ", "STATUS")));
        }

        /// <summary>Sends the lot of signed documents; the message goes uncompressed (compactarMensagem is not taken up by this stand-in).</summary>
        public RetornoBasico<retEnviNFe> NFeAutorizacao(int idLote, IndicadorSincronizacao indSinc, List<Classes.NFe> nfes, bool compactarMensagem)
        {
            return Enviar<RetornoBasico<retEnviNFe>, retEnviNFe>("NFeAutorizacao4", "nfeAutorizacaoLote",
                Msg("enviNFe", Conversao.VersaoServicoParaString(cfg.VersaoNFeAutorizacao), E("idLote", idLote) + E("indSinc", (int)indSinc) + string.Concat(nfes.Select(n => n.ObterXmlString()))));
        }

        public RetornoNFeRetAutorizacao NFeRetAutorizacao(string recibo)
        {
            return Enviar<RetornoNFeRetAutorizacao, retConsReciNFe>("NFeRetAutorizacao4", "nfeRetAutorizacaoLote",
                Msg("consReciNFe", Conversao.VersaoServicoParaString(cfg.VersaoNFeRetAutorizacao), E("tpAmb", (int)cfg.tpAmb) + E("nRec", recibo)));
        }

        public RetornoBasico<retConsSitNFe> NfeConsultaProtocolo(string chave)
        {
            return Enviar<RetornoBasico<retConsSitNFe>, retConsSitNFe>("NFeConsultaProtocolo4", "nfeConsultaNF",
                Msg("consSitNFe", Conversao.VersaoServicoParaString(cfg.VersaoNfeConsultaProtocolo), E("tpAmb", (int)cfg.tpAmb) + E("xServ", "CONSULTAR") + E("chNFe", chave)));
        }

        public RetornoBasico<retInutNFe> NfeInutilizacao(string cnpj, int ano, ModeloDocumento modelo, int serie, int numeroInicial, int numeroFinal, string justificativa)
        {
            ano %= 100;
            var id = "ID" + (int)cfg.cUF + ano.ToString("D2") + cnpj + (int)modelo + serie.ToString("D3") + numeroInicial.ToString("D9") + numeroFinal.ToString("D9");
            var infInut = "<infInut Id=\"" + id + "\">" + E("tpAmb", (int)cfg.tpAmb) + E("xServ", "INUTILIZAR") + E("cUF", (int)cfg.cUF) + E("ano", ano.ToString("D2"))
                          + E("CNPJ", cnpj) + E("mod", (int)modelo) + E("serie", serie) + E("nNFIni", numeroInicial) + E("nNFFin", numeroFinal) + E("xJust", justificativa) + "</infInut>";
            return Enviar<RetornoBasico<retInutNFe>, retInutNFe>("NFeInutilizacao4", "nfeInutilizacaoNF",
                Assinada(Msg("inutNFe", Conversao.VersaoServicoParaString(cfg.VersaoNfeInutilizacao), infInut), "infInut"));
        }

        public RetornoBasico<retEnvEvento> RecepcaoEventoCancelamento(int idLote, int sequenciaEvento, string protocoloAutorizacao, string chaveNFe, string justificativa, string cpfCnpj, DateTime? dataHoraEvento = null)
        {
            return Evento(idLote, sequenciaEvento, cpfCnpj, chaveNFe, 110111, "Cancelamento", E("nProt", protocoloAutorizacao) + E("xJust", justificativa), cfg.cUF, dataHoraEvento);
        }

        public RetornoBasico<retEnvEvento> RecepcaoEventoCartaCorrecao(int idLote, int sequenciaEvento, string chaveNFe, string correcao, string cpfCnpj)
        {
            return Evento(idLote, sequenciaEvento, cpfCnpj, chaveNFe, 110110, "Carta de Correcao", E("xCorrecao", correcao) + E("xCondUso", CondicaoUsoCCe), cfg.cUF, null);
        }

        /// <summary>The recipient's manifestation (210200 confirmation, 210210 awareness, 210220 unknown operation, 210240 operation not done), sent to the national environment.</summary>
        public RetornoBasico<retEnvEvento> RecepcaoEventoManifestacaoDestinatario(int idLote, int sequenciaEvento, string chaveNFe, int tipoEvento, string cpfCnpj, string justificativa = null)
        {
            var descricao = tipoEvento == 210200 ? "Confirmacao da Operacao" : tipoEvento == 210210 ? "Ciencia da Operacao"
                            : tipoEvento == 210220 ? "Desconhecimento da Operacao" : "Operacao nao Realizada";
            var detalhe = tipoEvento == 210240 && !string.IsNullOrEmpty(justificativa) ? E("xJust", justificativa) : string.Empty;
            return Evento(idLote, sequenciaEvento, cpfCnpj, chaveNFe, tipoEvento, descricao, detalhe, Estado.AN, null);
        }

        public RetornoBasico<retEnvEvento> RecepcaoEventoInsucessoEntrega(int idLote, int sequenciaEvento, string cpfCnpj, string chaveNFe, DateTime dataTentativa, MotivoInsucesso motivo,
            string hashTentativaEntrega, int? numeroTentativa = null, DateTime? dataHashTentativa = null, decimal? latitude = null, decimal? longitude = null, string justificativaMotivo = null)
        {
            var detalhe = E("cOrgaoAutor", (int)cfg.cUF) + E("verAplic", "1.0") + E("dhTentativaEntrega", Data(dataTentativa))
                          + (numeroTentativa.HasValue ? E("nTentativa", numeroTentativa) : "") + E("tpMotivo", (int)motivo)
                          + (justificativaMotivo != null ? E("xJustMotivo", justificativaMotivo) : "")
                          + (latitude.HasValue && longitude.HasValue ? E("latGPS", latitude) + E("longGPS", longitude) : "")
                          + E("hashTentativaEntrega", hashTentativaEntrega) + E("dhHashTentativaEntrega", Data(dataHashTentativa ?? DateTime.Now));
            return Evento(idLote, sequenciaEvento, cpfCnpj, chaveNFe, 110192, "Insucesso na Entrega da NF-e", detalhe, cfg.cUF, null);
        }

        /// <summary>Cancels a delivery failure event of the author's state.</summary>
        public RetornoBasico<retEnvEvento> RecepcaoEventoCancInsucessoEntrega(int idLote, int sequenciaEvento, string cpfCnpj, string chaveNFe, string protocoloEvento, Estado ufAutor, string dataHoraEvento)
        {
            var detalhe = E("cOrgaoAutor", (int)ufAutor) + E("verAplic", "1.0") + E("nProtEvento", protocoloEvento);
            return Evento(idLote, sequenciaEvento, cpfCnpj, chaveNFe, 110193, "Cancelamento Insucesso na Entrega da NF-e", detalhe, cfg.cUF, DateTime.Parse(dataHoraEvento));
        }

        /// <summary>Distribution of documents of interest to a CNPJ/CPF: by key, by one NSU or from the last NSU received.</summary>
        public RetornoBasico<retDistDFeInt> NfeDistDFeInteresse(string ufAutor, string documento, string ultNSU, string nSU, string chNFe = "")
        {
            var consulta = !string.IsNullOrEmpty(chNFe) ? "<consChNFe>" + E("chNFe", chNFe) + "</consChNFe>"
                           : !string.IsNullOrEmpty(nSU) && nSU != "0" ? "<consNSU>" + E("NSU", nSU.PadLeft(15, '0')) + "</consNSU>"
                           : "<distNSU>" + E("ultNSU", (ultNSU ?? "0").PadLeft(15, '0')) + "</distNSU>";
            var uf = (Estado)Enum.Parse(typeof(Estado), ufAutor, true);
            var retorno = Enviar<RetornoBasico<retDistDFeInt>, retDistDFeInt>("NFeDistribuicaoDFe", "nfeDistDFeInteresse",
                Msg("distDFeInt", Conversao.VersaoServicoParaString(cfg.VersaoNFeDistribuicaoDFe), E("tpAmb", (int)cfg.tpAmb) + E("cUFAutor", (int)uf) + E(documento.Length == 11 ? "CPF" : "CNPJ", documento) + consulta));
            if (retorno.Retorno.loteDistDFeInt != null)
                foreach (var doc in retorno.Retorno.loteDistDFeInt.docZip)
                    Salvar(doc.NSU + "-" + doc.schema.Split('_')[0], Descompactar(doc.conteudo), false);
            return retorno;
        }

        /// <summary>
        /// The documents addressed to the CNPJ/CPF: the one of the key, or those from NSU nsuInicial
        /// up to nsuFinal (0: all there are), asking lot after lot; each as its XML, or as received
        /// (gzip in base 64) when manterCompactado.
        /// </summary>
        public string[] ConsultaNfeDistDFeCNPJ(string ufAutor, string documento, string nsuFinal, string nsuInicial, string chNFe, bool manterCompactado)
        {
            var documentos = new List<string>();
            var ultimo = long.Parse(string.IsNullOrEmpty(nsuInicial) ? "0" : nsuInicial);
            var fim = long.Parse(string.IsNullOrEmpty(nsuFinal) ? "0" : nsuFinal);
            while (true)
            {
                var retorno = NfeDistDFeInteresse(ufAutor, documento, ultimo.ToString(), "0", chNFe).Retorno;
                if (retorno.loteDistDFeInt != null)
                    documentos.AddRange(retorno.loteDistDFeInt.docZip.Select(d => manterCompactado ? d.conteudo : Descompactar(d.conteudo)));
                if (!string.IsNullOrEmpty(chNFe) || retorno.cStat != 138)
                    break;
                ultimo = long.Parse(retorno.ultNSU);
                if (ultimo >= long.Parse(retorno.maxNSU) || (fim > 0 && ultimo >= fim))
                    break;
            }
            return documentos.ToArray();
        }

        static string Descompactar(string base64)
        {
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(base64)), CompressionMode.Decompress))
            using (var leitor = new StreamReader(gzip, Encoding.UTF8))
                return leitor.ReadToEnd();
        }

        RetornoBasico<retEnvEvento> Evento(int idLote, int sequencia, string cpfCnpj, string chave, int tipo, string descricao, string detalhe, Estado orgao, DateTime? data)
        {
            var infEvento = "<infEvento Id=\"ID" + tipo + chave + sequencia.ToString("D2") + "\">" + E("cOrgao", (int)orgao) + E("tpAmb", (int)cfg.tpAmb)
                            + E(cpfCnpj.Length == 11 ? "CPF" : "CNPJ", cpfCnpj) + E("chNFe", chave) + E("dhEvento", Data(data ?? DateTime.Now)) + E("tpEvento", tipo)
                            + E("nSeqEvento", sequencia) + E("verEvento", "1.00") + "<detEvento versao=\"1.00\">" + E("descEvento", descricao) + detalhe + "</detEvento></infEvento>";
            var envio = Msg("envEvento", "1.00", E("idLote", idLote) + "<evento versao=\"1.00\">" + infEvento + "</evento>");
            return Enviar<RetornoBasico<retEnvEvento>, retEnvEvento>("NFeRecepcaoEvento4", "nfeRecepcaoEvento", Assinada(envio, "infEvento"));
        }

        string Assinada(string mensagem, string elemento)
        {
            var doc = new XmlDocument();
            doc.LoadXml(mensagem);
            Assinador.Assinar((XmlElement)doc.GetElementsByTagName(elemento, SerializadorXml.NsNfe)[0], cfg.Certificado.Obter());
            return doc.OuterXml;
        }

        /// <summary>
        /// This stub sends the message without checking it against the XSD schemas, unlike the
        /// library, which validates each message before sending when ValidarSchemas is set.
        /// </summary>
        R Enviar<R, T>(string servico, string metodo, string mensagem) where R : RetornoBasico<T>, new()
        {
            Salvar(servico + "-env", mensagem);
            var envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap12:Envelope xmlns:soap12=\"http://www.w3.org/2003/05/soap-envelope\"><soap12:Body>"
                           + "<nfeDadosMsg xmlns=\"" + NsWsdl + servico + "\">" + mensagem + "</nfeDadosMsg></soap12:Body></soap12:Envelope>";
            string resposta;
            try
            {
                if (cfg.ProtocoloDeSeguranca != 0)
                    ServicePointManager.SecurityProtocol = cfg.ProtocoloDeSeguranca;
                var requisicao = (HttpWebRequest)WebRequest.Create(ConfiguracaoServico.UrlServicos + servico);
                requisicao.Method = "POST";
                requisicao.ContentType = "application/soap+xml; charset=utf-8; action=\"" + NsWsdl + servico + "/" + metodo + "\"";
                requisicao.Timeout = cfg.TimeOut > 0 ? cfg.TimeOut : 100000;
                requisicao.ClientCertificates.Add(cfg.Certificado.Obter());
                var bytes = Encoding.UTF8.GetBytes(envelope);
                using (var corpo = requisicao.GetRequestStream())
                    corpo.Write(bytes, 0, bytes.Length);
                using (var r = requisicao.GetResponse())
                using (var leitor = new StreamReader(r.GetResponseStream(), Encoding.UTF8))
                    resposta = leitor.ReadToEnd();
            }
            catch (WebException e)
            {
                var texto = e.Response == null ? null : new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
                throw new ComunicacaoException("Falha na comunicação com o serviço " + servico + ": " + e.Message + (texto == null ? "" : "\r\n" + texto), e);
            }

            var doc = new XmlDocument();
            doc.LoadXml(resposta);
            var retorno = (XmlElement)doc.GetElementsByTagName("*", SerializadorXml.NsNfe)[0];
            if (retorno == null)
                throw new ComunicacaoException("O serviço " + servico + " não devolveu uma resposta do leiaute: " + resposta);
            Salvar(servico + "-ret", retorno.OuterXml);
            return new R { RetornoStr = retorno.OuterXml, Retorno = SerializadorXml.Ler<T>(retorno) };
        }

        /// <summary>Keeps the message in DiretorioSalvarXml (created when missing) when SalvarXmlServicos.</summary>
        void Salvar(string nome, string xml, bool comHorario = true)
        {
            if (!cfg.SalvarXmlServicos || string.IsNullOrEmpty(cfg.DiretorioSalvarXml))
                return;
            Directory.CreateDirectory(cfg.DiretorioSalvarXml);
            File.WriteAllText(Path.Combine(cfg.DiretorioSalvarXml, (comHorario ? DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" : "") + nome + ".xml"), xml);
        }

        static string Msg(string nome, string versao, string conteudo)
        {
            return "<" + nome + " versao=\"" + versao + "\" xmlns=\"" + SerializadorXml.NsNfe + "\">" + conteudo + "</" + nome + ">";
        }

        static string E(string nome, object valor)
        {
            return "<" + nome + ">" + SecurityElement.Escape(Convert.ToString(valor, System.Globalization.CultureInfo.InvariantCulture)) + "</" + nome + ">";
        }

        static string Data(DateTime data)
        {
            return data.ToString("yyyy-MM-ddTHH:mm:sszzz");
        }
    }
}
