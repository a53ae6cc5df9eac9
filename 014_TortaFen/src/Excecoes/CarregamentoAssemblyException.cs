/*
 * Application exception for an assembly that fails to load. It passes a globalization index and a
 * default message to AplicacaoException and has a serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using SabreFramework.Excecoes;

namespace TortaFen.Excecoes
{
    [Serializable]
    public class CarregamentoAssemblyException : AplicacaoException
    {
        public CarregamentoAssemblyException(string indiceDeGlobalizacao, string mensagemPadrao)
            : base ( indiceDeGlobalizacao, mensagemPadrao )
        { }

        protected CarregamentoAssemblyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
