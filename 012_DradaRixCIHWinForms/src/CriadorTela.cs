/*
 * Factory whose static method returns a new TelaCodigosMunicipioSetec as its interface.
 */
using DradaRix.Controle.Interfaces.CIH;

namespace DradaRix.CIH_WinForms
{
    public class CriadorTela
    {
        public static ITelaCodigosMunicipiosSetec CrieTelaCodigosMunicipiosSetec()
        {
            return new TelaCodigosMunicipioSetec();
        }
    }
}
