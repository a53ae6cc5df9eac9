/*
 * Loads, inserts, updates and deletes people in the pessoa table, and attaches the addresses and
 * phones it reads through MapeadorEndereco. A row becomes a physical or legal person according to
 * tipopessoa. Reads run one SELECT, with a WHERE fragment bound to @valor, and then two more
 * queries per person for the addresses and phones. Writes share Grave, which runs the row
 * statement inside a transaction and then inserts every address and phone. The row must therefore
 * exist, with its code set, before the children are written. Altere replaces the children by
 * deleting them first, and Exclua deletes the children before the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Enumeradores;
using SabreFramework.Persistencia.Interfaces;

namespace DradaRix.FachadaPersistencia.Mapeadores
{
    /// <summary>
    /// People (pessoa, tipopessoa 1 física / 2 jurídica) with their addresses (enderecopessoa) and
    /// phones; a person is written in one transaction.
    /// </summary>
    public class MapeadorPessoa : MapeadorBase
    {
        private const string Selecao = "SELECT codigo, nome, tipopessoa, datanascimento, email, sexo, cpf, nomefantasia, cnpj FROM pessoa";

        /// <summary>
        /// Used for every address and phone read, insert and delete; its writes are called between
        /// this mapper's InicieTransacao and AceiteTransacao.
        /// </summary>
        private readonly MapeadorEndereco mapeadorEndereco = new MapeadorEndereco();

        public IPessoa ObtenhaPessoa(long codigo)
        {
            // Goes through the filtered list so the person comes with addresses and phones; null
            // when no row has the code.
            return ObtenhaPessoas(" WHERE codigo = @valor", codigo).FirstOrDefault();
        }

        /// <summary>args[0] is the value searched and args[1] the EFiltrosPesquisa (Codigo, Nome or CPF); none lists everyone.</summary>
        public IList<IPessoa> ObtenhaPessoas(object[] args)
        {
            // Fewer than two arguments means no filter: the empty fragment lists everyone, and
            // @valor is still bound, as null.
            if (args.Length < 2)
                return ObtenhaPessoas("", null);
            var valor = Convert.ToString(args[0]);
            // Codigo expects numeric text; long.Parse throws on anything else.
            if (args[1].Equals(EFiltrosPesquisa.Codigo))
                return ObtenhaPessoas(" WHERE codigo = @valor", long.Parse(valor));
            if (args[1].Equals(EFiltrosPesquisa.CPF))
                return ObtenhaPessoas(" WHERE cpf = @valor", long.Parse(new string(valor.Where(char.IsDigit).ToArray())));
            // Any other filter value, Nome included, is a prefix search: "ana" becomes "ana%", and
            // ILIKE matches it ignoring case, e.g. "Ana Paula".
            return ObtenhaPessoas(" WHERE nome ILIKE @valor", valor + "%");
        }

        public IPessoa Insira(IPessoa pessoa)
        {
            // The INSERT returns the generated codigo, which is stored on the object inside the
            // lambda so that Grave writes the addresses and phones under it.
            Grave(pessoa, () => pessoa.Codigo = Insira("INSERT INTO pessoa (nome, tipopessoa, datanascimento, email, sexo, cpf, nomefantasia, cnpj) " +
                                                       "VALUES (@nome, @tipo, @nascimento, @email, @sexo, @cpf, @fantasia, @cnpj) RETURNING codigo", c => Parametros(c, pessoa)));
            return pessoa;
        }

        public IPessoa Altere(IPessoa pessoa)
        {
            Grave(pessoa, () =>
            {
                // The row is updated first, then all stored addresses and phones are deleted;
                // Grave afterwards inserts the ones now on the object, so the children are
                // replaced, not merged.
                Execute("UPDATE pessoa SET nome = @nome, tipopessoa = @tipo, datanascimento = @nascimento, email = @email, sexo = @sexo, cpf = @cpf, " +
                        "nomefantasia = @fantasia, cnpj = @cnpj WHERE codigo = @codigo", c => Parametros(c, pessoa).AdicioneParametro("codigo", pessoa.Codigo));
                mapeadorEndereco.ExcluaEnderecosTelefonesPessoa(pessoa.Codigo);
            });
            return pessoa;
        }

        public void Exclua(IPessoa pessoa)
        {
            InicieTransacao();
            try
            {
                // Children go first, so no address or phone row keyed by this code outlives the
                // person row.
                mapeadorEndereco.ExcluaEnderecosTelefonesPessoa(pessoa.Codigo);
                Execute("DELETE FROM pessoa WHERE codigo = @codigo", c => c.AdicioneParametro("codigo", pessoa.Codigo));
                AceiteTransacao();
            }
            catch
            {
                // Any failure undoes both deletes, and the exception is rethrown to the caller.
                RejeiteTransacao();
                throw;
            }
        }

        /// <summary>Writes the person's row, then its addresses and phones, all or nothing.</summary>
        private void Grave(IPessoa pessoa, Action graveLinha)
        {
            InicieTransacao();
            try
            {
                graveLinha();
                // A null Enderecos or Telefones counts as empty, so no children of that kind are
                // written.
                foreach (var endereco in pessoa.Enderecos ?? new List<IEndereco>())
                    mapeadorEndereco.InsiraEnderecoPessoa(pessoa.Codigo, endereco);
                foreach (var telefone in pessoa.Telefones ?? new List<ITelefone>())
                    mapeadorEndereco.InsiraTelefonePessoa(pessoa.Codigo, telefone);
                AceiteTransacao();
            }
            catch
            {
                // Rolls back the row and any children written before the failure, then rethrows.
                RejeiteTransacao();
                throw;
            }
        }

        private static IComando Parametros(IComando comando, IPessoa pessoa)
        {
            var fisica = pessoa as IPessoaFisica;
            var juridica = pessoa as IPessoaJuridica;
            // When TipoPessoa is unset, the type comes from the object: an IPessoaJuridica is
            // stored as Juridica, anything else as Fisica.
            var tipo = pessoa.TipoPessoa ?? (juridica != null ? ETipoPessoa.Juridica : ETipoPessoa.Fisica);
            // Fields of the other kind of person are bound as null: a physical person sends null
            // fantasia and cnpj, a legal one null sexo and cpf.
            return comando.AdicioneParametro("nome", pessoa.Nome).AdicioneParametro("tipo", Id(tipo))
                .AdicioneParametro("nascimento", pessoa.DataNascimento).AdicioneParametro("email", pessoa.EMail)
                .AdicioneParametro("sexo", fisica != null ? Id(fisica.Sexo) : null).AdicioneParametro("cpf", fisica != null ? (object)fisica.CPF : null)
                .AdicioneParametro("fantasia", juridica != null ? juridica.NomeFantasia : null).AdicioneParametro("cnpj", juridica != null ? (object)juridica.CNPJ : null);
        }

        private IList<IPessoa> ObtenhaPessoas(string filtro, object valor)
        {
            // ObtenhaPessoa maps each row; the filter and its @valor come from the public lookups.
            var pessoas = Liste(Selecao + filtro + " ORDER BY nome", c => c.AdicioneParametro("valor", valor), ObtenhaPessoa);
            foreach (var pessoa in pessoas)
            {
                // Two more queries per person loaded, so a list of n people costs 2n+1 queries.
                pessoa.Enderecos = mapeadorEndereco.ObtenhaEnderecosPessoa(pessoa.Codigo);
                pessoa.Telefones = mapeadorEndereco.ObtenhaTelefonesPessoa(pessoa.Codigo);
            }
            return pessoas;
        }

        private static IPessoa ObtenhaPessoa(ICursor cursor)
        {
            var tipo = EnumeradorAbstrato<ETipoPessoa>.ObtenhaItem(cursor.ObtenhaShort("tipopessoa"));
            IPessoa pessoa;
            // Only Juridica builds a legal person; any other stored type gives a physical person
            // that reads sexo and cpf.
            if (ETipoPessoa.Juridica.Equals(tipo))
            {
                var juridica = CriadorConceitosPessoa.CriePessoaJuridica();
                juridica.NomeFantasia = cursor.ObtenhaString("nomefantasia");
                juridica.CNPJ = cursor.ObtenhaLongo("cnpj");
                pessoa = juridica;
            }
            else
            {
                var fisica = CriadorConceitosPessoa.CriePessoaFisica();
                fisica.Sexo = EnumeradorAbstrato<ESexo>.ObtenhaItem(cursor.ObtenhaShort("sexo"));
                fisica.CPF = cursor.ObtenhaLongo("cpf");
                pessoa = fisica;
            }
            pessoa.Codigo = cursor.ObtenhaLongo("codigo");
            pessoa.Nome = cursor.ObtenhaString("nome");
            pessoa.TipoPessoa = tipo;
            // A null birth date stays null instead of being read as a date.
            pessoa.DataNascimento = cursor.EhNulo("datanascimento") ? (DateTime?)null : cursor.ObtenhaData("datanascimento");
            pessoa.EMail = cursor.ObtenhaString("email");
            return pessoa;
        }
    }
}
