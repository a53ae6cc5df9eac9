/*
 * Factory whose single method returns a new BancoDados as an IBancoDados, giving a separate
 * instance on each call.
 */
using SabreFramework.DominioProblema.Sistema;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Enumeradores.Apresentacao;
using SabreFramework.Enumeradores.DominioProblema;

namespace TortaFen.Criadores
{
    public class CriadorConceitosDominioProblema
    {
        public IBancoDados CrieBancoDados()
        {
            return new BancoDados();
        }
    }
}
