using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using System.Collections.Generic;
namespace GalraRex.NFSe.Interfaces
{
    /// <summary>
    /// ATENÇÃO - padrão estratégia.
    /// Todos os estados para NFSe devem implementar este contrato! 
    /// </summary>
    public interface ISabreNotaFiscalEletronicaServico
    {
        /// <summary>
        /// Este método implementa o algoritmo para criar os arquivos para a geração física da nota fiscal.
        /// </summary>
        void GerarNotaFiscalEletronicaServico();

        /// <summary>
        /// Objeto com os dados de uma venda.
        /// Este dado deverá ser populado antes da 
        /// geração da nota fiscal eletrônica de serviço.
        /// </summary>
        IVenda Venda { get; set; }

        /// <summary>
        /// Lista de serviços a serem apresentados na nota fiscal eletrônica de serviço.
        /// (Na verdade irá apresentar apenas os itens de movimentação do tipo serviço da venda)
        /// Este dado deverá ser populado antes da geração da nota fiscal eletrônica de serviço.
        /// </summary>
        List<IItemMovimentacao> Servicos { get; set; }
    }
}
