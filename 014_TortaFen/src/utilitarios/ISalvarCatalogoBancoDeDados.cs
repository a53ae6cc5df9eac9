/*
 * Contract for saving one IBancoDados to the database catalog and for mapping integer identifiers
 * to the provider and database enumerations.
 */
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Enumeradores.Persistencia;
using SabreFramework.Persistencia.Entidades;

namespace TortaFen.utilitarios
{
    public interface ISalvarCatalogoBancoDeDados
    {
        /// <summary>
        /// Typed as the concrete BancoDados rather than IBancoDados.
        /// </summary>
        BancoDados bancos { get; set; }
        
        void SalvarCatalogoBancoDados(IBancoDados banco);
        EnumeradorProvedorBancoDados ObtenhaEnumeradorProvedorBancoDados(int identificador);
        EnumeradorBaseDados ObtenhaEnumeradorbancoDeDados(int identificador);
    }
}
