using System;
using System.Configuration;
using System.IO;

namespace SabreFramework.Utilitarios.Parametrizacao
{
    /// <summary>
    /// Where the workstation's configuration files (database catalogue, application properties, …)
    /// live: the SABRE_CONFIG environment variable, else the DiretorioConfiguracao application
    /// setting, else the Configuracao folder beside the program.
    /// </summary>
    public static class GerenteParametrizacao
    {
        public static string DiretorioConfiguracao
        {
            get
            {
                var diretorio = Environment.GetEnvironmentVariable("SABRE_CONFIG");
                if (string.IsNullOrEmpty(diretorio))
                    diretorio = ConfigurationManager.AppSettings["DiretorioConfiguracao"];
                if (string.IsNullOrEmpty(diretorio))
                    diretorio = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuracao");
                Directory.CreateDirectory(diretorio);
                return diretorio;
            }
        }

        public static string ObtenhaCaminhoArquivo(string nomeArquivo)
        {
            return Path.Combine(DiretorioConfiguracao, nomeArquivo);
        }
    }
}
