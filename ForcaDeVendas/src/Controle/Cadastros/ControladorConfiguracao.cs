using ForcaDeVendas.FachadaPersistencia.Fachadas;
using SabreFramework.DominioProblema;

namespace ForcaDeVendas.Controle.Cadastros
{
    /// <summary>The company's sales-force settings, looked up by the company's code.</summary>
    public class ControladorConfiguracao
    {
        public ObjetoPersistente Pesquisar(long codigoEmpresa)
        {
            return new FachadaConsultaGenerica().ObterConfiguracao(codigoEmpresa);
        }
    }
}
