/*
 * One entry of the update-file catalogue, holding the file name, its server and local locations,
 * and the RegAsm, Gac and RegSvr32 flags; Clone returns a shallow copy.
 */
using System;
using SabreFramework.Persistencia.Interfaces;

namespace SabreFramework.Persistencia.Entidades
{
    [Serializable]
    public class ArquivoDeAtualizacao : IArquivoDeAtualizacao
    {
        public string Nome { get; set; }
        public string EnderecoServidor { get; set; }
        public string EnderecoLocal { get; set; }
        public bool RegAsm { get; set; }
        public bool Gac { get; set; }
        public bool RegSvr32 { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
