namespace GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    public interface IProduto
    {
        string Codigo { get; set; }
        string Descricao { get; set; }
        /// <summary>Código fiscal do produto (para um serviço, o código de tributação do município).</summary>
        string CodificacaoFiscal { get; set; }
    }
}
