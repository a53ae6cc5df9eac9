// Stand-in for WPF's message box (PresentationFramework), which Mono does not ship; written for this
// suite, not WPF's code. It shows the message with the Windows Forms message box, whose button and icon
// numbers are the same as WPF's.
using WF = System.Windows.Forms;

namespace System.Windows
{
    public enum MessageBoxButton { OK = 0 }

    public enum MessageBoxImage { None = 0 }

    public static class MessageBox
    {
        public static void Show(string texto, string titulo, MessageBoxButton botoes, MessageBoxImage imagem)
        {
            WF.MessageBox.Show(texto, titulo, (WF.MessageBoxButtons)botoes, (WF.MessageBoxIcon)imagem);
        }
    }
}
