/*
 * Reads and writes countries, states, cities, districts, addresses and phones, building each
 * object from one row together with all its parents. Each column list appends its parent's list,
 * and each join constant nests the same way, so a district query also brings its city, state and
 * country. The static row readers then call one another up that chain on the same cursor. List
 * filters take arrays compared with ANY, and the WHERE clause is dropped when an array is empty. A
 * person's address is written as the district when new, then the address row, then the link row.
 */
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
    /// Countries, states, cities (cadastro_cidades), districts, addresses and phones. Each query
    /// reads the whole chain up to the country with the column lists below.
    /// </summary>
    public class MapeadorEndereco : MapeadorBase
    {
        /// <summary>
        /// Columns get unique aliases such as codigopais and codigoestado, because several tables
        /// share column names like codigo and descricao and the row readers look columns up by
        /// these aliases.
        /// </summary>
        private const string ColunasPais = "p.codigo AS codigopais, p.descricao AS descricaopais, p.codigotelefonia, p.codigopaisbacen";
        private const string ColunasEstado = "e.codigo AS codigoestado, e.descricao AS descricaoestado, e.sigla, e.codigoestado AS codigoibgeestado, " + ColunasPais;
        /// <summary>
        /// Public so that MapeadorEmpresa can read a company's city in its own query.
        /// </summary>
        public const string ColunasCidade = "c.codigo AS codigocidade, c.cidade AS nomecidade, c.codigo_municipio AS codigomunicipioibge, c.codigo_municipio_setec AS codigomunicipiosetec, " + ColunasEstado;
        private const string ColunasBairro = "b.codigo AS codigobairro, b.descricao AS descricaobairro, " + ColunasCidade;
        private const string ColunasEndereco = "en.codigo AS codigoendereco, en.cep, en.numero, en.complemento, en.logradouro, en.tipoendereco, " + ColunasBairro;

        /// <summary>
        /// States join countries by codigopais, cities join states by abbreviation (c.estado =
        /// e.sigla), and districts join cities by codigocidade. LEFT JOINs keep a child whose
        /// parent is missing.
        /// </summary>
        private const string JuncaoEstado = " LEFT JOIN pais p ON p.codigo = e.codigopais";
        public const string JuncaoCidade = " LEFT JOIN estado e ON e.sigla = c.estado" + JuncaoEstado;
        private const string JuncaoBairro = " LEFT JOIN cadastro_cidades c ON c.codigo = b.codigocidade" + JuncaoCidade;

        /// <summary>
        /// Ready-made SELECTs shared by the single-item and list queries for cities and addresses.
        /// </summary>
        private const string SelecaoCidade = "SELECT " + ColunasCidade + " FROM cadastro_cidades c" + JuncaoCidade;
        private const string SelecaoEndereco = "SELECT " + ColunasEndereco + " FROM endereco en LEFT JOIN bairro b ON b.codigo = en.codigobairro" + JuncaoBairro;

        public IList<IPais> ObtenhaPaises()
        {
            return Liste("SELECT " + ColunasPais + " FROM pais p ORDER BY p.descricao", null, ObtenhaPais);
        }

        public IList<IEstado> ObtenhaEstados(IPais[] paises)
        {
            // An empty array leaves out the WHERE clause, so every state is returned; the array
            // parameter is still added.
            var filtro = paises.Length == 0 ? "" : " WHERE e.codigopais = ANY(@paises)";
            return Liste("SELECT " + ColunasEstado + " FROM estado e" + JuncaoEstado + filtro + " ORDER BY e.sigla",
                c => c.AdicioneParametro("paises", paises.Select(p => p.Codigo).ToArray()), ObtenhaEstado);
        }

        public IEstado ObtenhaEstado(string uf)
        {
            // The abbreviation is compared in upper case, so "sp" and "SP" find the same state;
            // null when there is none.
            return Liste("SELECT " + ColunasEstado + " FROM estado e" + JuncaoEstado + " WHERE upper(e.sigla) = upper(@uf)",
                c => c.AdicioneParametro("uf", uf), ObtenhaEstado).FirstOrDefault();
        }

        public IList<ICidade> ObtenhaCidades(IEstado[] estados)
        {
            // Cities are filtered by their states' abbreviations, not by state codes.
            var filtro = estados.Length == 0 ? "" : " WHERE c.estado = ANY(@estados)";
            return Liste(SelecaoCidade + filtro + " ORDER BY c.cidade",
                c => c.AdicioneParametro("estados", estados.Select(e => e.Sigla).ToArray()), ObtenhaCidade);
        }

        public ICidade ObtenhaCidade(long codigo)
        {
            return Liste(SelecaoCidade + " WHERE c.codigo = @codigo", c => c.AdicioneParametro("codigo", codigo), ObtenhaCidade).FirstOrDefault();
        }

        public ICidade ObtenhaCidade(string nome, string uf)
        {
            // When several cities share the name and state, the first row the database returns is
            // used.
            return Liste(SelecaoCidade + " WHERE upper(c.cidade) = upper(@nome) AND upper(c.estado) = upper(@uf)",
                c => c.AdicioneParametro("nome", nome).AdicioneParametro("uf", uf), ObtenhaCidade).FirstOrDefault();
        }

        public IList<IMunicipioSetec> ObtenhaMunicipiosSetec()
        {
            // Read-only listing ordered by state, then by municipality name, without joins.
            return Liste("SELECT codigosetec, municipio, uf FROM municipio_setec ORDER BY uf, municipio", null, cursor =>
            {
                var municipio = CriadorMunicipioSetec.CrieMunicipioSetec();
                municipio.CodigoSetec = cursor.ObtenhaString("codigosetec");
                municipio.Municipio = cursor.ObtenhaString("municipio");
                municipio.Uf = cursor.ObtenhaString("uf");
                return municipio;
            });
        }

        /// <summary>Gives each city the Setec code of the municipality with its name and state.</summary>
        public void AtualizeCodigoMunicipioSetec()
        {
            // Uses PostgreSQL's UPDATE ... FROM, and a city with no matching municipality keeps
            // its current code. The empty lambda is needed because Execute calls parametros
            // without a null check.
            Execute("UPDATE cadastro_cidades c SET codigo_municipio_setec = m.codigosetec FROM municipio_setec m " +
                    "WHERE upper(m.uf) = upper(c.estado) AND upper(m.municipio) = upper(c.cidade)", c => { });
        }

        public IList<IBairro> ObtenhaBairros(ICidade[] cidades)
        {
            // An empty array returns the districts of every city.
            var filtro = cidades.Length == 0 ? "" : " WHERE b.codigocidade = ANY(@cidades)";
            return Liste("SELECT " + ColunasBairro + " FROM bairro b" + JuncaoBairro + filtro + " ORDER BY b.descricao",
                c => c.AdicioneParametro("cidades", cidades.Select(e => e.Codigo).ToArray()), ObtenhaBairro);
        }

        public IEndereco ObtenhaEndereco(long codigo)
        {
            return Liste(SelecaoEndereco + " WHERE en.codigo = @codigo", c => c.AdicioneParametro("codigo", codigo), ObtenhaEndereco).FirstOrDefault();
        }

        /// <summary>Addresses whose street begins with logradouro (any when null), in the given districts and cities.</summary>
        public IList<IEndereco> ObtenhaEnderecos(string logradouro, IBairro[] bairros, ICidade[] cidades)
        {
            // The base condition is TRUE when no street is given, so the optional AND clauses can
            // always be appended. E.g. (null, [], [city 7]) gives WHERE TRUE AND c.codigo =
            // ANY(@cidades) with @cidades = {7}.
            var sql = SelecaoEndereco + " WHERE " + (logradouro == null ? "TRUE" : "en.logradouro ILIKE @logradouro");
            if (bairros.Length > 0)
                sql += " AND b.codigo = ANY(@bairros)";
            if (cidades.Length > 0)
                sql += " AND c.codigo = ANY(@cidades)";
            // All three parameters are always added, even when their clause was left out of the
            // SQL.
            return Liste(sql + " ORDER BY en.logradouro", c => c.AdicioneParametro("logradouro", logradouro == null ? null : logradouro + "%")
                .AdicioneParametro("bairros", bairros.Select(b => b.Codigo).ToArray()).AdicioneParametro("cidades", cidades.Select(e => e.Codigo).ToArray()), ObtenhaEndereco);
        }

        public IList<IEndereco> ObtenhaEnderecosPessoa(long codigoPessoa)
        {
            // Only the addresses linked to the person through enderecopessoa, in code order.
            return Liste(SelecaoEndereco + " INNER JOIN enderecopessoa ep ON ep.codigoendereco = en.codigo WHERE ep.codigopessoa = @pessoa ORDER BY en.codigo",
                c => c.AdicioneParametro("pessoa", codigoPessoa), ObtenhaEndereco);
        }

        public IList<ITelefone> ObtenhaTelefones(long[] codigos)
        {
            // Only the codes asked for are read, and a phone's person is not read.
            return Liste("SELECT codigo, ddd, prefixo, sufixo, tipo FROM telefone WHERE codigo = ANY(@codigos) ORDER BY codigo",
                c => c.AdicioneParametro("codigos", codigos), ObtenhaTelefone);
        }

        public IList<ITelefone> ObtenhaTelefonesPessoa(long codigoPessoa)
        {
            return Liste("SELECT codigo, ddd, prefixo, sufixo, tipo FROM telefone WHERE codigopessoa = @pessoa ORDER BY codigo",
                c => c.AdicioneParametro("pessoa", codigoPessoa), ObtenhaTelefone);
        }

        /// <summary>Saves the address (and its district, when new) and links it to the person.</summary>
        public void InsiraEnderecoPessoa(long codigoPessoa, IEndereco endereco)
        {
            // A district with code 0 counts as not yet stored and is inserted first. Its new code
            // is written back onto the object so the address row can point to it.
            if (endereco.Bairro != null && endereco.Bairro.Codigo == 0)
                endereco.Bairro.Codigo = Insira("INSERT INTO bairro (descricao, codigocidade) VALUES (@descricao, @cidade) RETURNING codigo",
                    c => c.AdicioneParametro("descricao", endereco.Bairro.Descricao).AdicioneParametro("cidade", endereco.Bairro.Cidade != null ? (object)endereco.Bairro.Cidade.Codigo : null));

            // The address always gets a new row, and its new code is written back to endereco.
            endereco.Codigo = Insira("INSERT INTO endereco (cep, numero, complemento, logradouro, tipoendereco, codigobairro) " +
                                     "VALUES (@cep, @numero, @complemento, @logradouro, @tipo, @bairro) RETURNING codigo",
                c => c.AdicioneParametro("cep", endereco.CEP).AdicioneParametro("numero", endereco.Numero).AdicioneParametro("complemento", endereco.Complemento)
                      .AdicioneParametro("logradouro", endereco.Logradouro).AdicioneParametro("tipo", Id(endereco.TipoEndereco))
                      .AdicioneParametro("bairro", endereco.Bairro != null ? (object)endereco.Bairro.Codigo : null));

            // The link row comes last because it needs the code the insert above wrote into
            // endereco.Codigo.
            Execute("INSERT INTO enderecopessoa (codigopessoa, codigoendereco) VALUES (@pessoa, @endereco)",
                c => c.AdicioneParametro("pessoa", codigoPessoa).AdicioneParametro("endereco", endereco.Codigo));
        }

        public void InsiraTelefonePessoa(long codigoPessoa, ITelefone telefone)
        {
            // The new code from RETURNING is written back to telefone.
            telefone.Codigo = Insira("INSERT INTO telefone (codigopessoa, ddd, prefixo, sufixo, tipo) VALUES (@pessoa, @ddd, @prefixo, @sufixo, @tipo) RETURNING codigo",
                c => c.AdicioneParametro("pessoa", codigoPessoa).AdicioneParametro("ddd", telefone.DDD).AdicioneParametro("prefixo", telefone.Prefixo)
                      .AdicioneParametro("sufixo", telefone.Sufixo).AdicioneParametro("tipo", Id(telefone.Tipo)));
        }

        /// <summary>Removes the person's phones and addresses (the links and the addresses themselves).</summary>
        public void ExcluaEnderecosTelefonesPessoa(long codigoPessoa)
        {
            // Three statements run in one command and share @pessoa. The links are deleted last
            // because the address delete finds its rows through them.
            Execute("DELETE FROM telefone WHERE codigopessoa = @pessoa; " +
                    "DELETE FROM endereco WHERE codigo IN (SELECT codigoendereco FROM enderecopessoa WHERE codigopessoa = @pessoa); " +
                    "DELETE FROM enderecopessoa WHERE codigopessoa = @pessoa", c => c.AdicioneParametro("pessoa", codigoPessoa));
        }

        /// <summary>
        /// Public so that other mappers can read a country from their own joined rows.
        /// </summary>
        public static IPais ObtenhaPais(ICursor cursor)
        {
            var pais = CriadorConceitosPessoa.CriePais();
            pais.Codigo = cursor.ObtenhaLongo("codigopais");
            pais.Descricao = cursor.ObtenhaString("descricaopais");
            pais.Codigotelefonia = cursor.ObtenhaString("codigotelefonia");
            pais.CodigoPaisBacen = cursor.ObtenhaString("codigopaisbacen");
            return pais;
        }

        /// <summary>
        /// Each row reader reads its own aliased columns and then calls its parent's reader on the
        /// same cursor, so the query must carry the whole chain's columns.
        /// </summary>
        public static IEstado ObtenhaEstado(ICursor cursor)
        {
            var estado = CriadorConceitosPessoa.CrieEstado();
            estado.Codigo = cursor.ObtenhaLongo("codigoestado");
            estado.Descricao = cursor.ObtenhaString("descricaoestado");
            estado.Sigla = cursor.ObtenhaString("sigla");
            // The state's IBGE code comes from the codigoibgeestado alias, apart from the row code
            // codigoestado.
            estado.CodigoEstado = cursor.ObtenhaInteiro("codigoibgeestado");
            estado.Pais = ObtenhaPais(cursor);
            return estado;
        }

        public static ICidade ObtenhaCidade(ICursor cursor)
        {
            var cidade = CriadorConceitosPessoa.CrieCidade();
            cidade.Codigo = cursor.ObtenhaLongo("codigocidade");
            cidade.Nome = cursor.ObtenhaString("nomecidade");
            cidade.CodigoMunicipioIbge = cursor.ObtenhaString("codigomunicipioibge");
            cidade.CodigoMunicipioSetec = cursor.ObtenhaString("codigomunicipiosetec");
            cidade.Estado = ObtenhaEstado(cursor);
            return cidade;
        }

        private static IBairro ObtenhaBairro(ICursor cursor)
        {
            var bairro = CriadorConceitosPessoa.CrieBairro();
            bairro.Codigo = cursor.ObtenhaLongo("codigobairro");
            bairro.Descricao = cursor.ObtenhaString("descricaobairro");
            bairro.Cidade = ObtenhaCidade(cursor);
            return bairro;
        }

        private static IEndereco ObtenhaEndereco(ICursor cursor)
        {
            var endereco = CriadorConceitosPessoa.CrieEndereco();
            endereco.Codigo = cursor.ObtenhaLongo("codigoendereco");
            endereco.CEP = cursor.ObtenhaString("cep");
            // A null numero column gives a null Numero rather than 0.
            endereco.Numero = cursor.EhNulo("numero") ? (int?)null : cursor.ObtenhaInteiro("numero");
            endereco.Complemento = cursor.ObtenhaString("complemento");
            endereco.Logradouro = cursor.ObtenhaString("logradouro");
            // The address type is stored as a small integer and rebuilt by ObtenhaItem, as the
            // phone type is in ObtenhaTelefone.
            endereco.TipoEndereco = EnumeradorAbstrato<ETipoEndereco>.ObtenhaItem(cursor.ObtenhaShort("tipoendereco"));
            endereco.Bairro = ObtenhaBairro(cursor);
            return endereco;
        }

        private static ITelefone ObtenhaTelefone(ICursor cursor)
        {
            var telefone = CriadorConceitosPessoa.CrieTelefone();
            telefone.Codigo = cursor.ObtenhaLongo("codigo");
            telefone.DDD = cursor.ObtenhaString("ddd");
            telefone.Prefixo = cursor.ObtenhaString("prefixo");
            telefone.Sufixo = cursor.ObtenhaString("sufixo");
            telefone.Tipo = EnumeradorAbstrato<ETipoTelefone>.ObtenhaItem(cursor.ObtenhaShort("tipo"));
            return telefone;
        }
    }
}
