// Stand-in for WPF's message box (PresentationFramework), which Mono does not ship; written for this
// suite, not WPF's code. It shows the message with the Windows Forms message box, whose button, icon
// and result numbers are the same as WPF's.
using WF = System.Windows.Forms;

namespace System.Windows
{
    public enum MessageBoxButton { OK = 0, OKCancel = 1, YesNoCancel = 3, YesNo = 4 }

    public enum MessageBoxImage { None = 0, Error = 16, Question = 32, Warning = 48, Information = 64 }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string texto, string titulo, MessageBoxButton botoes, MessageBoxImage imagem)
        {
            return (MessageBoxResult)WF.MessageBox.Show(texto, titulo, (WF.MessageBoxButtons)botoes, (WF.MessageBoxIcon)imagem);
        }
    }
}
