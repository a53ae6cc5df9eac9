using BRIREVAN.Enumeradores;
using SabreFramework.Apresentacao.Dinamica.Intefaces;

namespace SPED.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>
    /// The accountant of a document type (record 0100): Campos[0] is the document type, Campos[1..13]
    /// the record's fields NOME, CPF, CRC, CNPJ, CEP, END, NUM, COMPL, BAIRRO, FONE, FAX, EMAIL, COD_MUN.
    /// </summary>
    public interface IDadosContabilista : IDadosInformacao
    {
        EnumeradorTipoDocumento TipoDocumento { get; }
    }
}
