using System;
using System.IO;

namespace SabreFramework.Utilitarios.Logger
{
    /// <summary>One log entry: the message, where it happened and its details.</summary>
    public class Log
    {
        public Log(string mensagem, string classe, string metodo, string detalhes)
        {
            DataHora = DateTime.Now;
            Mensagem = mensagem;
            Classe = classe;
            Metodo = metodo;
            Detalhes = detalhes;
        }

        public DateTime DataHora { get; set; }
        public string Mensagem { get; set; }
        public string Classe { get; set; }
        public string Metodo { get; set; }
        public string Detalhes { get; set; }
    }

    /// <summary>
    /// Appends log entries, one line each, to Sabre.log in the folder named by the DiretorioLog
    /// application setting (else the temporary folder).
    /// </summary>
    public class UtilitarioLogSimples
    {
        private static readonly object trava = new object();

        public void CriarLog(Log log)
        {
            var diretorio = System.Configuration.ConfigurationManager.AppSettings["DiretorioLog"];
            if (string.IsNullOrEmpty(diretorio))
                diretorio = Path.GetTempPath();
            Directory.CreateDirectory(diretorio);
            lock (trava)
                File.AppendAllText(Path.Combine(diretorio, "Sabre.log"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}.{2}] {3} {4}{5}", log.DataHora, log.Classe, log.Metodo, log.Mensagem, log.Detalhes, Environment.NewLine));
        }
    }
}
