using System;

namespace SabreFramework.Persistencia.Interfaces
{
    /// <summary>
    /// A file the workstation updates from the server, and how it is registered once copied
    /// (regasm, the GAC, regsvr32).
    /// </summary>
    public interface IArquivoDeAtualizacao : ICloneable
    {
        string Nome { get; set; }
        string EnderecoServidor { get; set; }
        string EnderecoLocal { get; set; }
        bool RegAsm { get; set; }
        bool Gac { get; set; }
        bool RegSvr32 { get; set; }
    }
}
