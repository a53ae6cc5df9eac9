using System.Collections.Generic;
using BRIREVAN.Enumeradores;

namespace BRIREVAN.InterfacesNegocio
{
    /// <summary>A digital document (a bookkeeping file): its blocks in file order.</summary>
    public interface IDocumento
    {
        EnumeradorTipoDocumento TipoDocumento { get; }
        IList<IBloco> Blocos { get; }
        IBloco ObtenhaBloco(string identificador);
    }

    /// <summary>A block of the document; NumeroLinhas counts the lines written in it so far.</summary>
    public interface IBloco
    {
        string Identificador { get; }
        int NumeroLinhas { get; }
        IList<IRegistro> Registros { get; }
    }

    /// <summary>A record of the layout; NumeroLinhas counts its lines in the whole document.</summary>
    public interface IRegistro
    {
        string Identificador { get; }
        int NumeroLinhas { get; }
        IList<IRegistro> Descendentes { get; }
        /// <summary>The record's fields, REG first (index 0).</summary>
        IList<ICampo> Campos { get; }
    }

    /// <summary>A field of a record: name, type ("C" text, "N" number, "D" date) and decimals.</summary>
    public interface ICampo
    {
        string Nome { get; }
        string Tipo { get; }
        int CasasDecimais { get; }
    }

    /// <summary>One line of a record, with the line of the parent record it belongs to.</summary>
    public interface IDadosInformacaoDigital
    {
        IRegistro Registro { get; }
        IValorInformacaoDigital Valor { get; }
        IDadosInformacaoDigital Ancestral { get; }
    }

    /// <summary>The values of a line; positions count from 1 (position 1 is the record code).</summary>
    public interface IValorInformacaoDigital
    {
        string ObtenhaValor(int posicao);
        void AtribuaValor(int posicao, string valor);
    }

    /// <summary>Information that is written out as a file.</summary>
    public interface IInformacaoDigital
    {
        void Grave(string arquivo);
    }
}
