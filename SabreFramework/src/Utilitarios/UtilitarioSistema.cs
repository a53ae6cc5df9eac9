using System.ComponentModel;
using SabreFramework.Utilitarios.Parametrizacao;

namespace SabreFramework.Utilitarios
{
    /// <summary>
    /// Facts about where the framework runs: inside a forms designer, and its configuration folder.
    /// </summary>
    public static class UtilitarioSistema
    {
        public static bool SbDesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        public static string PastaConfiguracao
        {
            get { return GerenteParametrizacao.DiretorioConfiguracao; }
        }
    }
}
