/*
 * Gives the mappers three ways to run SQL on a command from the framework's MapeadorAbstrato. They
 * can read every row into a list, read a single value as a new code, or execute the statement and
 * return the count from Execute. Each command is disposed when its method ends, even on an
 * exception.
 */
using System;
using System.Collections.Generic;
using SabreFramework.Enumeradores;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;

namespace DradaRix.FachadaPersistencia.Mapeadores
{
    /// <summary>Base of DradaRix's mappers: lists from a query, inserts that return the new code.</summary>
    public abstract class MapeadorBase : MapeadorAbstrato
    {
        /// <summary>
        /// parametros may be null for a query without parameters. crie turns the cursor's current
        /// row into one item and is called once per row, in query order. An empty result gives an
        /// empty list, never null.
        /// </summary>
        public IList<T> Liste<T>(string sql, Action<IComando> parametros, Func<ICursor, T> crie)
        {
            var lista = new List<T>();
            using (var comando = ObtenhaComando(sql))
            {
                if (parametros != null)
                    parametros(comando);
                var cursor = comando.ObtenhaCursor();
                while (cursor.Proximo())
                    lista.Add(crie(cursor));
            }
            return lista;
        }

        /// <summary>
        /// The SQL must return one value, as INSERT ... RETURNING codigo does, and parametros must
        /// not be null.
        /// </summary>
        public long Insira(string sql, Action<IComando> parametros)
        {
            using (var comando = ObtenhaComando(sql))
            {
                parametros(comando);
                return Convert.ToInt64(comando.ObtenhaValorUnico());
            }
        }

        /// <summary>
        /// parametros is called without a null check, so callers with no parameters pass an empty
        /// lambda.
        /// </summary>
        public int Execute(string sql, Action<IComando> parametros)
        {
            using (var comando = ObtenhaComando(sql))
            {
                parametros(comando);
                return comando.Execute();
            }
        }

        /// <summary>The id of an enumeration item (null for none), as the database stores it.</summary>
        public static object Id<T>(EnumeradorAbstrato<T> item) where T : EnumeradorAbstrato<T>
        {
            // E.g. an item whose Id is 3 is stored as the short 3. ReferenceEquals bypasses any ==
            // overload on the enumeration type.
            return ReferenceEquals(item, null) ? null : (object)Convert.ToInt16(item.Id);
        }
    }
}
