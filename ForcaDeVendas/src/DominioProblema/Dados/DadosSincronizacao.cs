using System;
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.DominioProblema.Enumeradores;

namespace ForcaDeVendas.DominioProblema.Dados
{
    /// <summary>One synchronisation run of a company with the middleware and its state.</summary>
    public class DadosSincronizacao
    {
        public long Codigo { get; set; }
        public DateTime DataHora { get; set; }
        public string Descricao { get; set; }
        public Empresa Empresa { get; set; }
        public ESituacaoImportacao SituacaoImportacaoEnum { get; set; }
        public ETipoSincronizacao TipoSincronizacaoEnum { get; set; }
    }
}
