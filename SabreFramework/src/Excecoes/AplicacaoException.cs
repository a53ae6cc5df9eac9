using System;
using System.Runtime.Serialization;

namespace SabreFramework.Excecoes
{
    /// <summary>
    /// Exceção de aplicação: a mensagem padrão, com o índice de globalização que a identifica.
    /// </summary>
    [Serializable]
    public class AplicacaoException : Exception
    {
        public AplicacaoException(string indiceDeGlobalizacao, string mensagemPadrao) : base(mensagemPadrao)
        {
            IndiceDeGlobalizacao = indiceDeGlobalizacao;
        }

        protected AplicacaoException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public string IndiceDeGlobalizacao { get; private set; }
    }
}
