/*
 * Pairs a service-declaration information object with a signature string, both exposed as plain
 * read/write properties.
 */
using System;

namespace GalraRex.NFSe.DominioProblema
{
    public class DeclaracaoPrestacaoServico
    {
        /// <summary>
        /// Created with the declaration, so the getter returns an instance until a caller assigns
        /// another value.
        /// </summary>
        InformacoesDeclaracaoPrestacaoServico informacoesDeclaracaoPrestacaoServico = new InformacoesDeclaracaoPrestacaoServico();
        
        public InformacoesDeclaracaoPrestacaoServico InformacoesDeclaracaoPrestacaoServico
        {
            get { return informacoesDeclaracaoPrestacaoServico; }
            set { informacoesDeclaracaoPrestacaoServico = value; }
        }
        
        /// <summary>
        /// Null until set.
        /// </summary>
        private String _signature;

        public String Signature
        {
            get { return _signature; }
            set { _signature = value; }
        }	

    }
}
