using System;

namespace SabreFramework.DominioProblema
{
    /// <summary>
    /// An entry of the audit log (table log_senhas): when, what was done, in which screen or process, and by whom.
    /// </summary>
    public class LogSenha
    {
        public LogSenha() : this(DateTime.Now, string.Empty, string.Empty) { }

        public LogSenha(DateTime dataHora, string historico, string processo)
        {
            DataHora = dataHora;
            Historico = historico;
            Processo = processo;
        }

        public DateTime DataHora { get; set; }
        public string Historico { get; set; }
        public string Processo { get; set; }
        public string Observacoes { get; set; }
        public long CodigoUsuario { get; set; }
        public string NomeUsuario { get; set; }
    }
}
