using System;
using System.Configuration;
using System.IO;
using SabreFramework.DominioProblema.Interfaces;
using SabreFramework.DominioProblema.Sistema;
using SabreFramework.Enumeradores.DominioProblema;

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

        public static ParametroAplicacao CrieParametro(string nome, string descricao)
        {
            return new ParametroAplicacao(nome, descricao);
        }

        /// <summary>Adds a value to the parameter (keyed by its identifier) and returns it.</summary>
        public static IValorParametroAplicacao AdicioneValorParametro(ParametroAplicacao parametro, string identificador, string valor, EnumeradorTipoValorParametro tipo)
        {
            var valorParametro = new ValorParametroAplicacao { Identificador = identificador, Valor = valor, TipoParametro = tipo };
            parametro.Valores.Add(identificador, valorParametro);
            return valorParametro;
        }
    }
}
