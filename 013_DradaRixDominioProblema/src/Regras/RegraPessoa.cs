using System;
using SabreFramework.Anotadores.DominioProblema;
using SabreFramework.DominioProblema.Interfaces;

namespace DradaRix.DominioProblema.Regras
{
    /// <summary>
    /// Rule object bound to Pessoa. Inconsistencia is never assigned and stays empty, and the index
    /// is always "0".
    /// </summary>
    [Serializable]
    [ObjetoRegra(typeof(Pessoa))]
    public class RegraPessoa : IObjetoRegra
    {
        private string _inconsistencia = "";
        #region Implementacao de IObjetoRegra

        /// <summary>
        /// Retorna a inconsistencia gerada na execucao de alguma regra
        /// </summary>
        public string Inconsistencia
        {
            get { return _inconsistencia; }
        }

        public object ObjetoDominio { get; set; }

        /// <summary>
        /// Indice das inconsistencias desta classe
        /// </summary>
        public string ObtenhaIndiceInconsistencia()
        {
            return "0";
        }

        public void RecebaObjetoNegocio(object objetoParaBind)
        {
        }
        #endregion
    }
}
