/*
 * Shows a framework message in a message box and maps the user's answer to the framework's dialog
 * result, through one shared instance.
 */
using System.Windows.Forms;
using SabreFramework.Enumeradores.Apresentacao;

namespace SabreFramework.Apresentacao.Gerenciadores
{
    /// <summary>
    /// Shows the framework's messages to the user in a message box and returns the answer.
    /// </summary>
    public class GerenciadorMensagem
    {
        /// <summary>
        /// Created once by the type's static initialization and returned by Instancia on every
        /// call.
        /// </summary>
        private static readonly GerenciadorMensagem instancia = new GerenciadorMensagem();

        public static GerenciadorMensagem Instancia
        {
            get { return instancia; }
        }

        public EnumeradorResultadoDialogo PubliqueMensagem(string titulo, string mensagem, EnumeradorTipoMensagem tipo)
        {
            // A question gets Yes and No buttons and returns SIM only on Yes; any other answer
            // counts as NAO.
            if (tipo == EnumeradorTipoMensagem.INTERROGATIVA)
                return MessageBox.Show(mensagem, titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                    ? EnumeradorResultadoDialogo.RESULTADO_SIM : EnumeradorResultadoDialogo.RESULTADO_NAO;

            // Every other type shows an OK button, with the error icon only for FALHA.
            MessageBox.Show(mensagem, titulo, MessageBoxButtons.OK,
                tipo == EnumeradorTipoMensagem.FALHA ? MessageBoxIcon.Error : MessageBoxIcon.Information);
            return EnumeradorResultadoDialogo.RESULTADO_OK;
        }
    }
}
