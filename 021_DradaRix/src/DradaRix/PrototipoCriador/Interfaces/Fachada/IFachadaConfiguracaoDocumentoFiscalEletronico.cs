using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;
using SabreFramework.Distribuicao.Interfaces;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>
    /// Configuração dos documentos fiscais eletrônicos das empresas
    /// </summary>
    public interface IFachadaConfiguracaoDocumentoFiscalEletronico: IObjetoRemoto
    {
        /// <summary>
        /// Returns the whole electronic document configuration for one company code.
        /// </summary>
        IConfiguracaoDocumentoFiscalEletronico ObtenhaConfiguracaoDocumentoFiscalEletronico(long CodigoEmpresa);
    }
}
