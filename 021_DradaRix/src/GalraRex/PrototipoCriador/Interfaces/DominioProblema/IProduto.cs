namespace GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    public interface IProduto
    {
        string Codigo { get; set; }
        string Descricao { get; set; }
    }
}
