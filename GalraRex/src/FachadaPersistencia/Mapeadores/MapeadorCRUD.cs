using System;
using System.Collections.Generic;
using System.Linq;
using GalraRex.DominioProblema.Consultas;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;

namespace GalraRex.FachadaPersistencia.Mapeadores
{
    /// <summary>
    /// Base of the host ERP's mappers: one table (<see cref="Tabela"/>) keyed by a numeric column
    /// (<see cref="CampoIdentificador"/>). Subclasses give the field and value lists; rows are written
    /// on the active connection, inside the open transaction where there is one.
    /// </summary>
    public abstract class MapeadorCRUD<T> : MapeadorAbstrato
    {
        public string Tabela { get; set; }
        public string CampoIdentificador { get; set; }

        public virtual Retorno Criar(T objeto)
        {
            return new Retorno(false, "Inclusão não disponível para " + Tabela);
        }

        public virtual Retorno Editar(T objeto)
        {
            return new Retorno(false, "Alteração não disponível para " + Tabela);
        }

        public virtual Retorno Destruir(long codigo)
        {
            return DestruirRegistro(codigo);
        }

        /// <summary>The row with this key, or default(T) when there is none.</summary>
        public virtual T ObterRegistro(long codigo)
        {
            using (var comando = ObtenhaComando("SELECT * FROM " + Tabela + " WHERE " + CampoIdentificador + " = @codigo"))
            {
                var cursor = comando.AdicioneParametro("codigo", codigo).ObtenhaCursor();
                return cursor.Proximo() ? PreencherDominioProblema(cursor) : default(T);
            }
        }

        /// <summary>The rows whose consulta.Campo contains consulta.Valor (every row when no Campo is given), in key order.</summary>
        public RetornoConsulta<T> ObterRegistros(ConsultaCadastros consulta)
        {
            try
            {
                var sql = "SELECT * FROM " + Tabela;
                if (!string.IsNullOrEmpty(consulta.Campo))
                    sql += " WHERE CAST(" + consulta.Campo + " AS TEXT) ILIKE @valor";
                using (var comando = ObtenhaComando(sql + " ORDER BY " + CampoIdentificador))
                {
                    if (!string.IsNullOrEmpty(consulta.Campo))
                        comando.AdicioneParametro("valor", "%" + consulta.Valor + "%");
                    var cursor = comando.ObtenhaCursor();
                    var registros = new List<T>();
                    while (cursor.Proximo())
                        registros.Add(PreencherDominioProblema(cursor));
                    return new RetornoConsulta<T>(registros);
                }
            }
            catch (Exception ex)
            {
                return new RetornoConsulta<T>(ex.Message);
            }
        }

        protected virtual T PreencherDominioProblema(ICursor cursor)
        {
            return default(T);
        }

        /// <summary>
        /// INSERT INTO Tabela (campos) VALUES (valores); the new key comes back in CodigoRegistro.
        /// iniciarTransacao opens a transaction when none is open; aceitarTransacao commits it on
        /// success and rolls it back on failure.
        /// </summary>
        protected Retorno CriarRegistro(string campos, string valores, bool iniciarTransacao = false, bool aceitarTransacao = false)
        {
            var sql = "INSERT INTO " + Tabela + " (" + campos + ") VALUES (" + valores + ")";
            if (!string.IsNullOrEmpty(CampoIdentificador))
                sql += " RETURNING " + CampoIdentificador;
            return Executar(sql, !string.IsNullOrEmpty(CampoIdentificador), iniciarTransacao, aceitarTransacao);
        }

        /// <summary>Runs a whole INSERT statement (link rows without a key of their own).</summary>
        protected Retorno CriarRegistro(string sql, bool iniciarTransacao, bool aceitarTransacao)
        {
            return Executar(sql, false, iniciarTransacao, aceitarTransacao);
        }

        /// <summary>UPDATE Tabela SET campos WHERE CampoIdentificador = codigo; fails when no row matched.</summary>
        protected Retorno EditarRegistro(string campos, long codigo, bool iniciarTransacao = false, bool aceitarTransacao = false)
        {
            var retorno = Executar("UPDATE " + Tabela + " SET " + campos + " WHERE " + CampoIdentificador + " = @codigo_registro", false, iniciarTransacao, aceitarTransacao, codigo);
            if (retorno.Status)
                retorno.CodigoRegistro = codigo;
            return retorno;
        }

        /// <summary>INSERT of the given columns, their values sent as parameters; the new key comes back in CodigoRegistro.</summary>
        protected Retorno CriarRegistro(IDictionary<string, object> campos)
        {
            try
            {
                using (var comando = ObtenhaComando("INSERT INTO " + Tabela + " (" + string.Join(",", campos.Keys) + ") VALUES (@" + string.Join(",@", campos.Keys) + ") RETURNING " + CampoIdentificador))
                {
                    foreach (var campo in campos)
                        comando.AdicioneParametro(campo.Key, campo.Value);
                    return new Retorno(true) { CodigoRegistro = Convert.ToInt64(comando.ObtenhaValorUnico()) };
                }
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>UPDATE of the given columns of the row with this key, their values sent as parameters; fails when no row matched.</summary>
        protected Retorno EditarRegistro(IDictionary<string, object> campos, long codigo)
        {
            try
            {
                using (var comando = ObtenhaComando("UPDATE " + Tabela + " SET " + string.Join(",", campos.Keys.Select(c => c + " = @" + c)) + " WHERE " + CampoIdentificador + " = @codigo_registro"))
                {
                    foreach (var campo in campos)
                        comando.AdicioneParametro(campo.Key, campo.Value);
                    comando.AdicioneParametro("codigo_registro", codigo);
                    if (comando.Execute() == 0)
                        return new Retorno(false, "Nenhum registro afetado em " + Tabela + ".");
                    return new Retorno(true) { CodigoRegistro = codigo };
                }
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>The same, for a table keyed by a text code.</summary>
        protected Retorno EditarRegistro(string campos, string codigo)
        {
            using (var comando = ObtenhaComando("UPDATE " + Tabela + " SET " + campos + " WHERE " + CampoIdentificador + " = @codigo"))
            {
                try
                {
                    return comando.AdicioneParametro("codigo", codigo).Execute() > 0 ? new Retorno(true) : new Retorno(false, "Nenhum registro afetado em " + Tabela + ".");
                }
                catch (Exception ex)
                {
                    return new Retorno(false, ex.Message);
                }
            }
        }

        /// <summary>DELETE FROM Tabela WHERE CampoIdentificador = codigo; fails when no row matched.</summary>
        protected Retorno DestruirRegistro(long codigo)
        {
            return Executar("DELETE FROM " + Tabela + " WHERE " + CampoIdentificador + " = @codigo_registro", false, false, false, codigo);
        }

        /// <summary>A command whose values go as parameters, given as pairs of name and value.</summary>
        protected IComando ComandoParametrizado(string sql, params object[] parametros)
        {
            var comando = ObtenhaComando(sql);
            for (int i = 0; i + 1 < parametros.Length; i += 2)
                comando.AdicioneParametro((string)parametros[i], parametros[i + 1]);
            return comando;
        }

        /// <summary>
        /// Runs a command whose values go as parameters (pairs of name and value); with a
        /// mensagemNenhum, a command that affects no row fails with that message.
        /// </summary>
        protected Retorno ExecutarParametrizado(string sql, string mensagemNenhum, params object[] parametros)
        {
            try
            {
                using (var comando = ComandoParametrizado(sql, parametros))
                    return comando.Execute() > 0 || mensagemNenhum == null ? new Retorno(true) : new Retorno(false, mensagemNenhum);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>Commits the open transaction when the operation succeeded, rolls it back otherwise; gives the operation's result back.</summary>
        protected Retorno FinalizarTransacao(Retorno retorno)
        {
            if (retorno.Status)
                AceiteTransacao();
            else
                RejeiteTransacao();
            return retorno;
        }

        public void IniciarTransacao()
        {
            InicieTransacao();
        }

        public void AceitarTransacao()
        {
            AceiteTransacao();
        }

        public void RejeitarTransacao()
        {
            RejeiteTransacao();
        }

        /// <summary>Runs the command; a codigoRegistro goes as its @codigo_registro parameter.</summary>
        private Retorno Executar(string sql, bool lerCodigo, bool iniciarTransacao, bool aceitarTransacao, long? codigoRegistro = null)
        {
            if (iniciarTransacao)
                InicieTransacao();
            Retorno retorno;
            try
            {
                using (var comando = ObtenhaComando(sql))
                {
                    if (codigoRegistro.HasValue)
                        comando.AdicioneParametro("codigo_registro", codigoRegistro.Value);
                    if (lerCodigo)
                    {
                        var codigo = comando.ObtenhaValorUnico();
                        retorno = new Retorno(codigo != null && !(codigo is DBNull));
                        if (retorno.Status)
                            retorno.CodigoRegistro = Convert.ToInt64(codigo);
                    }
                    else
                        retorno = new Retorno(comando.Execute() > 0);
                }
                if (!retorno.Status)
                    retorno.Mensagem = "Nenhum registro afetado em " + Tabela + ".";
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, ex.Message);
            }
            if (aceitarTransacao)
            {
                if (retorno.Status)
                    AceiteTransacao();
                else
                    RejeiteTransacao();
            }
            return retorno;
        }
    }
}
