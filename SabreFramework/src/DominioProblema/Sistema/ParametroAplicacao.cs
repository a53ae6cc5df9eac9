using System;
using System.Collections.Generic;
using SabreFramework.DominioProblema.Interfaces;
using SabreFramework.Enumeradores.DominioProblema;

namespace SabreFramework.DominioProblema.Sistema
{
    /// <summary>
    /// A parameter of the application (kept in its properties file) with its values, keyed by
    /// their identifiers.
    /// </summary>
    [Serializable]
    public class ParametroAplicacao
    {
        public ParametroAplicacao(string nome, string descricao)
        {
            Nome = nome;
            Descricao = descricao;
            Valores = new Dictionary<string, IValorParametroAplicacao>();
        }

        public string Nome { get; set; }
        public string Descricao { get; set; }
        public IDictionary<string, IValorParametroAplicacao> Valores { get; private set; }
    }

    [Serializable]
    public class ValorParametroAplicacao : IValorParametroAplicacao
    {
        public string Identificador { get; set; }
        public string Valor { get; set; }
        public EnumeradorTipoValorParametro TipoParametro { get; set; }
    }

    /// <summary>
    /// The version of the application, as written in its properties file.
    /// </summary>
    [Serializable]
    public class SinalizadorVersao
    {
        private readonly string _versao;

        public SinalizadorVersao(string versao)
        {
            _versao = versao;
        }

        public override string ToString()
        {
            return _versao;
        }
    }
}
