/*
 * Replication calls. Two methods take raw SQL text, one takes no input, and
 * VerificarBloqueioCadastro returns a boolean for a cadastro name.
 */
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using System;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>
    /// Cuidado alterar uma interface com este cabecalho
    /// </summary>
    [ObjetoRemoto]
    public interface IFachadaReplicacao 
    {
        void RegistreReplicacao(String sql);
        void RegistreReplicacaoCadastro(String sql);
        void ContextualizeDadosReplicacao();
        bool VerificarBloqueioCadastro(string cadastro);
    }
}
