namespace ZennoVio.DominioProblema.Enumeradores
{
    //Para simplificar os tipos de informações 
    //negociados e para fácil comparação por meio dos métodos de login. 
    public enum EnumTipoInformacao
    {
        boleano,
        valor,
        periodo
    }
}
