using GalraRex.FachadaPersistencia.Fachadas;
using MivoZa.FachadaPersistencia.Fachadas;
using SabreFramework.DominioProblema;

namespace MivoZa.Controle.Cadastros
{
    /// <summary>
    /// Controlador de uma tela de cadastro: inclui, altera, exclui e obtém o registro pelas
    /// fachadas de cadastro e de consulta.
    /// </summary>
    public abstract class ControladorCadastro
    {
        protected readonly FachadaCadastros FachadaCadastros = new FachadaCadastros();
        protected readonly FachadaConsultaCadastrosCobranca FachadaConsulta = new FachadaConsultaCadastrosCobranca();

        public abstract Retorno Criar(object entidade);
        public abstract Retorno Editar(object entidade);
        public abstract Retorno Destruir(long codigo);

        /// <summary>O registro do código; null quando não há.</summary>
        public abstract object Obter(long codigo);
    }
}
