/*
 * Screen contract for an update-file catalog: name, server and local addresses, three registration
 * flags, and the BindingSource of catalogued files.
 */
using System.Windows.Forms;
using SabreFramework.Apresentacao.Interfaces;

namespace TortaFen.Interfaces
{
    public interface ICatalogoAtualizacao : ITelaCrud
    {
        string Nome {get;set;}
        string EnderecoServidor {get;set;}
        string EnderecoLocal {get;set;}
        bool RegAsm { get; set; }
        bool Gac { get; set; }
        bool RegSvr32 { get; set; }

        BindingSource ArquivosCatalogados {get;}
    }
}
