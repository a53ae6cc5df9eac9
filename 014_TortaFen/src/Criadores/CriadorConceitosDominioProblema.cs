using SabreFramework.DominioProblema.Sistema;
using SabreFramework.DominioProblema.SistemaOperacional;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Persistencia.ModeloTransferenciaObjetos;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Enumeradores.Entidades;
using SabreFramework.Persistencia.Enumeradores;
using SabreFramework.DominioProblema.Globalizacao;
using SabreFramework.DominioProblema.Numerario;
using SabreFramework.DominioProblema.Pessoa;
using SabreFramework.DominioProblema.Geografico;
using SabreFramework.Enumeradores.Apresentacao;
using SabreFramework.Enumeradores.Pessoa;
using SabreFramework.Enumeradores.DominioProblema;
using SabreFramework.Enumeradores.SistemaOperacional;

namespace TortaFen.Criadores
{
    /// <summary>
    /// Factory for domain-level collaborators used by the configurator.
    /// </summary>
    public class CriadorConceitosDominioProblema
    {
        /// <summary>
        /// Each call returns a new BancoDados, so callers never share an instance through this
        /// factory.
        /// </summary>
        public IBancoDados CrieBancoDados()
        {
            return new BancoDados();
        }
    }
}
