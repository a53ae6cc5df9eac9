/*
 * Person operations. SalvarPessoa and AlterarPessoa return an IPessoa, ExcluirPessoa returns
 * nothing, and ObtenhaPessoas takes untyped params arguments.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using System;
using System.Collections.Generic;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    [ObjetoRemoto]
    public interface IFachadaPessoa : IObjetoRemoto
    {
        IPessoa ObtenhaPessoa(long codPes); 
        IPessoa SalvarPessoa(IPessoa pes);
        void ExcluirPessoa(IPessoa pes);
        IPessoa AlterarPessoa(IPessoa pes);
        IList<IPessoa> ObtenhaPessoas(params Object[] args);
    }
}
