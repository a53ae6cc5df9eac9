/*
 * Stores and reads people through MapeadorPessoa, running ExecutorRegras on a person before each
 * insert or update. Reads and deletion skip the rules.
 */
using System;
using System.Collections.Generic;
using DradaRix.FachadaPersistencia.Mapeadores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.DominioProblema.Regras;

namespace DradaRix.FachadaPersistencia.Fachadas
{
    /// <summary>People: a person is saved only when its rules (RegraPessoa, …) find no inconsistency.</summary>
    [InterfaceReferencia(typeof(IFachadaPessoa))]
    public class FachadaPessoa : IFachadaPessoa
    {
        private readonly MapeadorPessoa mapeador = new MapeadorPessoa();

        public IPessoa ObtenhaPessoa(long codPes)
        {
            return mapeador.ObtenhaPessoa(codPes);
        }

        public IPessoa SalvarPessoa(IPessoa pes)
        {
            VerifiqueRegras(pes);
            return mapeador.Insira(pes);
        }

        public IPessoa AlterarPessoa(IPessoa pes)
        {
            VerifiqueRegras(pes);
            return mapeador.Altere(pes);
        }

        public void ExcluirPessoa(IPessoa pes)
        {
            mapeador.Exclua(pes);
        }

        /// <summary>
        /// args are handed to the mapper unchanged.
        /// </summary>
        public IList<IPessoa> ObtenhaPessoas(params object[] args)
        {
            return mapeador.ObtenhaPessoas(args);
        }

        /// <summary>
        /// All inconsistencies are joined, one per line, into a single InvalidOperationException,
        /// so nothing is written when any rule fails.
        /// </summary>
        private static void VerifiqueRegras(IPessoa pessoa)
        {
            var inconsistencias = ExecutorRegras.ObtenhaInconsistencias(pessoa);
            if (inconsistencias.Count > 0)
                throw new InvalidOperationException(string.Join(Environment.NewLine, inconsistencias));
        }
    }
}
