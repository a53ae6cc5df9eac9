using SabreFramework.Enumeradores.Persistencia;

namespace SabreFramework.Persistencia.Interfaces
{
    /// <summary>
    /// An entry of the database catalogue. Servidor, Porta, NomeBaseDados, Usuario and Senha are kept
    /// encrypted with the framework's cipher.
    /// </summary>
    public interface IBancoDados
    {
        string Identificador { get; set; }
        string Descricao { get; set; }
        EnumeradorBaseDados Banco { get; set; }
        EnumeradorProvedorBancoDados Provider { get; set; }
        string Servidor { get; set; }
        string Porta { get; set; }
        string NomeBaseDados { get; set; }
        string Usuario { get; set; }
        string Senha { get; set; }
        string Metadata { get; set; }
    }
}
