namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Banco (instituição financeira) das contas correntes.
    /// </summary>
    public class Banco
    {
        /// <summary>Código do registro.</summary>
        public long Codigo { get; set; }

        /// <summary>Código do banco na compensação (001, 237, 341...).</summary>
        public int CodigoBanco { get; set; }

        public string Nome { get; set; }
    }
}
