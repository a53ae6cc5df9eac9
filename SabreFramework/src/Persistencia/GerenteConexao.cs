/*
 * Holds one active database for the whole process and, for each thread, an open Npgsql connection
 * and transaction on it. DefinaConexaoAtiva finds an entry in the catalogue, decrypts its fields
 * into a connection string and closes the calling thread's connection. ObtenhaConexao then opens a
 * connection on first use, and opens a new one when the active string has changed since the last
 * one was opened. The transaction methods act on the calling thread's single transaction, and
 * FecharConexaoWeb discards both.
 */
using System;
using System.Linq;
using Npgsql;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Utilitarios;

namespace SabreFramework.Persistencia
{
    /// <summary>
    /// Keeps the active database (chosen from the catalogue by the company code) and, for each
    /// thread, its open connection and transaction.
    /// </summary>
    public static class GerenteConexao
    {
        /// <summary>
        /// Shared by all threads, unlike the fields below; it stays null until a connection is
        /// defined.
        /// </summary>
        private static string stringConexaoAtiva;

        [ThreadStatic] private static NpgsqlConnection conexao;
        [ThreadStatic] private static NpgsqlTransaction transacao;
        /// <summary>
        /// The string the thread's connection was opened with. It is compared against the active
        /// string to detect a switch made from any thread.
        /// </summary>
        [ThreadStatic] private static string stringConexaoAberta;

        public static IBancoDados BancoAtivo { get; private set; }

        public static NpgsqlTransaction TransacaoAtual
        {
            get { return transacao; }
        }

        /// <summary>Makes the catalogue entry with this identifier the active database.</summary>
        public static void DefinaConexaoAtiva(string identificador)
        {
            // Reads the catalogue file again and matches identifiers exactly, case included.
            var banco = CatalogoBancoDados.ObtenhaCatalogoBancoDados().FirstOrDefault(b => b.Identificador == identificador);
            if (banco == null)
                throw new InvalidOperationException("Conexão '" + identificador + "' não encontrada no catálogo de banco de dados.");

            DefinaConexaoAtiva(banco);
        }

        public static void DefinaConexaoAtiva(IBancoDados banco)
        {
            var construtor = new NpgsqlConnectionStringBuilder
            {
                Host = UtilitarioDeCriptografia.Decifrar(banco.Servidor),
                Database = UtilitarioDeCriptografia.Decifrar(banco.NomeBaseDados),
                Username = UtilitarioDeCriptografia.Decifrar(banco.Usuario),
                Password = UtilitarioDeCriptografia.Decifrar(banco.Senha)
            };
            // The port is optional: an empty decrypted value leaves the Npgsql default, and a
            // non-numeric one makes int.Parse throw.
            var porta = UtilitarioDeCriptografia.Decifrar(banco.Porta);
            if (!string.IsNullOrEmpty(porta))
                construtor.Port = int.Parse(porta);

            // Only the calling thread's connection and transaction are closed here. Other threads
            // detect the change through stringConexaoAberta on their next ObtenhaConexao.
            FecharConexaoWeb();
            BancoAtivo = banco;
            stringConexaoAtiva = construtor.ConnectionString;
        }

        /// <summary>The thread's connection to the active database, opened on first use.</summary>
        public static NpgsqlConnection ObtenhaConexao()
        {
            if (stringConexaoAtiva == null)
                throw new InvalidOperationException("Nenhuma conexão ativa: defina a conexão antes de acessar o banco de dados.");

            // A new connection is made on first use or when the active string has changed; the old
            // connection and any transaction on it are closed first.
            if (conexao == null || stringConexaoAberta != stringConexaoAtiva)
            {
                FecharConexaoWeb();
                conexao = new NpgsqlConnection(stringConexaoAtiva);
                stringConexaoAberta = stringConexaoAtiva;
            }

            // Opens a connection that has been created but is not currently open.
            if (conexao.State != System.Data.ConnectionState.Open)
                conexao.Open();

            return conexao;
        }

        public static void InicieTransacao()
        {
            // There is one transaction per thread: a call while one is open reuses it instead of
            // nesting.
            if (transacao == null)
                transacao = ObtenhaConexao().BeginTransaction();
        }

        public static void AceiteTransacao()
        {
            // Without an open transaction, commit and rollback do nothing.
            if (transacao == null)
                return;
            transacao.Commit();
            // The field is cleared after the commit so the next InicieTransacao starts a fresh
            // transaction.
            transacao = null;
        }

        public static void RejeiteTransacao()
        {
            if (transacao == null)
                return;
            transacao.Rollback();
            transacao = null;
        }

        /// <summary>Closes the thread's connection (the web services call it at the end of a request).</summary>
        public static void FecharConexaoWeb()
        {
            // The transaction is disposed before its connection, and both fields are cleared so
            // the next ObtenhaConexao opens a new connection.
            if (transacao != null)
            {
                transacao.Dispose();
                transacao = null;
            }

            if (conexao != null)
            {
                conexao.Dispose();
                conexao = null;
            }
        }
    }
}
