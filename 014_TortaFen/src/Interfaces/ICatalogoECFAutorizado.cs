/*
 * Screen contract used by ControladorCatalogoECFAutorizado. Every field is a string that the
 * controller encrypts on save and decrypts on display.
 */
using System.Windows.Forms;
using SabreFramework.Apresentacao.Interfaces;

namespace TortaFen.Interfaces
{
    public interface ICatalogoECFAutorizado : ITela
    {
        /// <summary>
        /// Codigo, MarcaCC, ModeloCC and VersaoCC must hold integer text, because ToModel parses
        /// them.
        /// </summary>
        string Codigo { get; set; }
        string Serie { get; set; }
        string MFAdicional { get; set; }
        string Tipo { get; set; }
        string Marca { get; set; }
        string Modelo { get; set; }
        string VersaoSB { get; set; }
        string DataSB { get; set; }
        string HoraSB { get; set; }
        string TotalizadorGeral { get; set; }
        string MarcaCC { get; set; }
        string ModeloCC { get; set; }
        string VersaoCC { get; set; }

        BindingSource ECFsAutorizados { get; }

        void GravarXML();
    }
}
