
/*
 * Contract for adding one database connection entry to the stored catalog.
 */
namespace TortaFen.Interfaces
{
    public interface IControladorConfiguracaoBancoDados
    {
        void GravarConexaoBancoDados(string identificador, string nome, string usuario, string senha, string servidor, string porta);
    }
}
