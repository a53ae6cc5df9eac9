/*
 * Holds serializable product data behind IProduto; Codigo is a string, so it keeps leading zeros
 * or letters.
 */
using System;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace GalraRex.DominioProblema.Logistica
{
    [Serializable]
    public class Produto : IProduto
    {
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string CodificacaoFiscal { get; set; }
    }
}
