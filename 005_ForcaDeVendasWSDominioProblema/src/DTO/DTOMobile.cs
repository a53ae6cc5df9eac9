/*
 * Pairs a company entity with a file size, marked serializable for transfer.
 */
using System;
using ForcaDeVendas.DominioProblema.Entidades;

namespace ForcaDeVendasWS.DominioProblema.DTO
{
    [Serializable]
    public class DTOMobile
    {
        public Empresa Empresa { get; set; }
        public long TamanhoArquivo { get; set; }
    }
}
