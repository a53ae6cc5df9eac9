namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Conta corrente de um banco, onde o beneficiário recebe as cobranças.
    /// </summary>
    public class ContaCorrente
    {
        public ContaCorrente()
        {
            Banco = new Banco();
        }

        public long Codigo { get; set; }
        public Banco Banco { get; set; }
        public string Descricao { get; set; }
        public string NumeroAgencia { get; set; }
        public string DvAgencia { get; set; }
        public string NomeAgencia { get; set; }
        public string NumeroContaCorrente { get; set; }
        public string DvContaCorrente { get; set; }
        public string OperacaoConta { get; set; }
    }
}
