/*
 * A person with an optional birth date and lists of addresses and phones, split into natural (CPF,
 * sex) and legal (CNPJ, trade name) subtypes.
 */
using System;
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;

namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>A person (natural or legal) with addresses and phones.</summary>
    public interface IPessoa
    {
        long Codigo { get; set; }
        string Nome { get; set; }
        DateTime? DataNascimento { get; set; }
        string EMail { get; set; }
        ETipoPessoa TipoPessoa { get; set; }
        IList<IEndereco> Enderecos { get; set; }
        IList<ITelefone> Telefones { get; set; }
    }

    public interface IPessoaFisica : IPessoa
    {
        ESexo Sexo { get; set; }
        /// <summary>
        /// Held as a long, so a leading zero is not kept in the number; CPFFormatado gives the
        /// read-only text form.
        /// </summary>
        long CPF { get; set; }
        string CPFFormatado { get; }
    }

    public interface IPessoaJuridica : IPessoa
    {
        string NomeFantasia { get; set; }
        long CNPJ { get; set; }
    }
}
