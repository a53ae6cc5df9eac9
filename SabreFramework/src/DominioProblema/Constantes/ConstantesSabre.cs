namespace SabreFramework.DominioProblema.Constantes
{
    /// <summary>
    /// Names of the items that the framework keeps in the main context's session.
    /// </summary>
    public class ConstantesSabre
    {
        private static readonly ConstantesSabre instancia = new ConstantesSabre();

        public static ConstantesSabre ObtenhaInstancia()
        {
            return instancia;
        }

        public string EmpresaLogada
        {
            get { return "EmpresaLogada"; }
        }
    }
}
