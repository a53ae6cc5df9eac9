/*
 * Describes how a type is stored. A subclass fixes the table name and the mapped type, then
 * registers one MapaPropriedade per definer object. Each MapaPropriedade pairs a MapaDeColuna with
 * an optional Constraint, which points at the referenced column and that table's metadata. Lookups
 * go through ObtenhaMapeamento with the same definer object that was used when adding.
 */
using System;
using System.Collections.Generic;
using SabreFramework.Persistencia.Mapeamento.Interfaces;

namespace SabreFramework.Persistencia.Mapeamento
{
    /// <summary>
    /// Base of the metadata classes: the table, and a column map per property definer
    /// (DefinidorPropriedade holds the key property).
    /// </summary>
    public abstract class MetadadoAbstrato : IMetadado
    {
        /// <summary>
        /// Keyed by the definer object with the dictionary's default equality, so a lookup only
        /// succeeds with that same object or one that compares equal to it.
        /// </summary>
        private readonly Dictionary<object, MapaPropriedade> mapeamentos = new Dictionary<object, MapaPropriedade>();

        protected MetadadoAbstrato(string tabela)
        {
            Tabela = tabela;
        }

        public string Tabela { get; private set; }
        public object DefinidorPropriedade { get; set; }
        public abstract Type ObtenhaTipoDoMetadado { get; }

        public IDictionary<object, MapaPropriedade> Mapeamentos
        {
            get { return mapeamentos; }
        }

        public void AdicioneMapeamento(object definidor, MapaPropriedade mapa)
        {
            // Assigns through the indexer, so adding the same definer twice replaces the earlier
            // map instead of throwing.
            mapeamentos[definidor] = mapa;
        }

        public MapaPropriedade ObtenhaMapeamento(object definidor)
        {
            MapaPropriedade mapa;
            // A definer that was never added gives null rather than an exception; callers must
            // check for it.
            return mapeamentos.TryGetValue(definidor, out mapa) ? mapa : null;
        }
    }

    /// <summary>The column of a property and, for a reference, the constraint to the other table.</summary>
    public class MapaPropriedade
    {
        /// <summary>
        /// Maps a plain column with no Constraint, so the property refers to no other table.
        /// </summary>
        public MapaPropriedade(MapaDeColuna coluna) : this(coluna, null) { }

        public MapaPropriedade(MapaDeColuna coluna, Constraint constraint)
        {
            Coluna = coluna;
            Constraint = constraint;
        }

        public MapaDeColuna Coluna { get; private set; }
        public Constraint Constraint { get; private set; }
    }

    public class MapaDeColuna
    {
        public MapaDeColuna(string nome, bool aceitaNulo) : this(nome, null, aceitaNulo) { }

        public MapaDeColuna(string nome, string tabela, bool aceitaNulo)
        {
            Nome = nome;
            Tabela = tabela;
        }

        public string Nome { get; private set; }
        public string Tabela { get; private set; }
    }

    /// <summary>A reference to another table: its column and its metadata.</summary>
    public class Constraint
    {
        public Constraint(MapaDeColuna colunaReferenciada, IMetadado metadadoReferenciado, object definidorReferenciado)
        {
            ColunaReferenciada = colunaReferenciada;
            MetadadoReferenciado = metadadoReferenciado;
        }

        public MapaDeColuna ColunaReferenciada { get; private set; }
        public IMetadado MetadadoReferenciado { get; private set; }
    }
}
