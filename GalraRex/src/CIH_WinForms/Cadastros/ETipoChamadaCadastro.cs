namespace GalraRex.CIH_WinForms.Cadastros
{
    /// <summary>
    /// Como uma tela de cadastro foi chamada: Vazio, aberta pelo menu sem registro; Nenhuma, sem
    /// chamada particular (aberta por outra tela). Em ambas, um registro entregue à tela é mostrado.
    /// </summary>
    public enum ETipoChamadaCadastro
    {
        Nenhuma = 0,
        Vazio = 1
    }
}
