/*
 * Redeclares members of object, so any class meets them through the ones it inherits.
 */
namespace TortaFen.Interfaces
{
    public interface IDtoInformacaoConexao
    {
        int GetHashCode();

        bool Equals(object obj);

        string ToString();
    }
}
