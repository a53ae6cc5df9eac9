/*
 * Contract for the shared integration state: company, entity lists for import, export and
 * middleware, filters with a lookup by key, movement day window, semaphore code, full-load flag
 * and current and previous import data; export data is left out.
 */
using System.Collections.Generic;
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.DominioProblema.Enumeradores;
using ForcaDeVendas.DominioProblema.Dados;

namespace ForcaDeVendasWS.DominioProblema.Uteis
{
    public interface IContextoIntegracao
    {
        Empresa Empresa { get; set; }
        IList<EIdentificadorEntidadeImportacao> EntidadesImportacao { get; set; }
        IList<EIdentificadorEntidadeExportacao> EntidadesExportacao { get; set; }
        IList<EIdentificadorEntidadeMiddleware> EntidadesMiddleware { get; set; }
        string UrlBanco { get; }
        IDictionary<string, IList<string>> Filtros { get; set; }
        IList<string> ObtenhaValoresFiltro(string chave);
        int NumeroDiasConsiderarMovimentacoes { get; set; }
        long CodigoSemaforo { get; set; }
        bool ForcarCargaCompleta { get; set; }
        DadosSincronizacao ImportacaoAtual { get; set; }
        DadosSincronizacao ImportacaoAnterior { get; set; }
    }
}
