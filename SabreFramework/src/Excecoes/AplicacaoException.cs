/*
 * An application exception that carries the given default message as its text, with the protected
 * constructor that serialization uses to rebuild it.
 */
using System;
using System.Runtime.Serialization;

namespace SabreFramework.Excecoes
{
    /// <summary>
    /// Exceção de aplicação: a mensagem padrão.
    /// </summary>
    [Serializable]
    public class AplicacaoException : Exception
    {
        public AplicacaoException(string indiceDeGlobalizacao, string mensagemPadrao) : base(mensagemPadrao)
        {
        }

        protected AplicacaoException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
