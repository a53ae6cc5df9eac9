using System.Collections.Generic;
using GalraRex.NFSe.Interfaces;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace GalraRex.NFSe.Service
{
    /// <summary>
    /// NFS-e de Goiânia pelo UniNFe: grava o GerarNfseEnvio da venda em
    /// ContextoNFse.DIRETORIO_DESTINO_ARQUIVO_XML e o envia pelo AdapterSabreUninfse (que já deve
    /// ter sido configurado com CriarConfiguracoes). As mensagens do município (vazias quando a
    /// nota é gerada) ficam em ContextoNFse.ResultadoValidacaoXml.
    /// </summary>
    public class NotaFiscalEletronicaServicoGoiania : ISabreNotaFiscalEletronicaServico
    {
        public IVenda Venda { get; set; }

        public List<IItemMovimentacao> Servicos { get; set; }

        public void GerarNotaFiscalEletronicaServico()
        {
            ContextoNFse.ArquivoXml = ContextoNFse.DIRETORIO_DESTINO_ARQUIVO_XML;
            new MapeadorXmlNfse(new ServiceNfse(Servicos, Venda), ContextoNFse.ArquivoXml, ContextoNFse.Certificado).Gerar();
            ContextoNFse.ResultadoValidacaoXml = AdapterSabreUninfse.EnviarArquivoXML(ContextoNFse.ArquivoXml);
        }
    }
}
