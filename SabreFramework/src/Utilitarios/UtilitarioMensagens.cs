using System.Windows.Forms;

namespace SabreFramework.Utilitarios
{
    /// <summary>
    /// Caixas de mensagem das telas: alerta, erro, informação e pergunta (sim/não), sobre a janela dona.
    /// </summary>
    public static class UtilitarioMensagens
    {
        public static void MostrarMensagemAlerta(IWin32Window dono, string mensagem)
        {
            MessageBox.Show(dono, mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void MostrarMensagemErro(IWin32Window dono, string mensagem)
        {
            MessageBox.Show(dono, mensagem, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void MostrarMensagemInformativa(IWin32Window dono, string mensagem)
        {
            MessageBox.Show(dono, mensagem, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Verdadeiro quando o usuário responde Sim.</summary>
        public static bool MostrarQuestionamento(IWin32Window dono, string titulo, string mensagem)
        {
            return MessageBox.Show(dono, mensagem, titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
