/*
 * Base for enumerations whose items are public static properties or fields of the derived class.
 * Items are found by reflection. Equality, hashing and the == operator all go through the id. Ids
 * are compared as decimals when both parse as numbers and as case-insensitive text otherwise, so
 * an id of 1 given as int, long or "1" selects the same item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SabreFramework.Enumeradores
{
    /// <summary>
    /// Base of the enumerations whose items are static properties of the class: each item has an
    /// id (compared by number, whatever its numeric type) and a description.
    /// </summary>
    [Serializable]
    public abstract class EnumeradorAbstrato<T> where T : EnumeradorAbstrato<T>
    {
        /// <summary>
        /// An item built with only an id gets an empty description, so its ToString returns an
        /// empty string.
        /// </summary>
        protected EnumeradorAbstrato(object id) : this(id, string.Empty) { }

        protected EnumeradorAbstrato(object id, string descricao)
        {
            Id = id;
            Descricao = descricao;
        }

        public object Id { get; set; }

        public object Identificador
        {
            get { return Id; }
        }

        public string Descricao { get; set; }

        /// <summary>Every item the class declares.</summary>
        public static IList<T> ObtenhaTodos()
        {
            var itens = new List<T>();
            // Only parameterless properties whose type is T or derives from it count. Each getter
            // is run, so items declared as getters that return a new instance are rebuilt on every
            // call.
            foreach (var propriedade in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => typeof(T).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0))
                itens.Add((T)propriedade.GetValue(null, null));
            foreach (var campo in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => typeof(T).IsAssignableFrom(f.FieldType)))
                itens.Add((T)campo.GetValue(null));
            // Properties or fields that hold null are dropped rather than returned.
            return itens.Where(i => i != null).ToList();
        }

        /// <summary>The item with this id, or null.</summary>
        public static T ObtenhaItem(object id)
        {
            // Searches a freshly built list in order; when no item's id matches, FirstOrDefault
            // gives null.
            return ObtenhaTodos().FirstOrDefault(i => MesmoId(i.Id, id));
        }

        public static bool IsNull(T item)
        {
            return ReferenceEquals(item, null) || item.Id == null;
        }

        private static bool MesmoId(object a, object b)
        {
            if (a == null || b == null)
                return a == null && b == null;

            decimal x, y;
            // Both ids are formatted as invariant text and parsed as decimals with any number
            // style. For example, 2 (int) and 2.0m both parse to 2 and match, while "A" against 2
            // falls through to the text comparison.
            if (decimal.TryParse(Convert.ToString(a, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out x) &&
                decimal.TryParse(Convert.ToString(b, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out y))
                return x == y;

            return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            var outro = obj as EnumeradorAbstrato<T>;
            return !ReferenceEquals(outro, null) && MesmoId(Id, outro.Id);
        }

        public override int GetHashCode()
        {
            decimal numero;
            // Hashes the parsed decimal when the id is numeric, so ids that are equal by number
            // get equal hashes as MesmoId requires. Other ids hash their upper-cased text,
            // matching the case-insensitive comparison.
            return decimal.TryParse(Convert.ToString(Id, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out numero)
                ? numero.GetHashCode() : (Id ?? string.Empty).ToString().ToUpperInvariant().GetHashCode();
        }

        public static bool operator ==(EnumeradorAbstrato<T> a, EnumeradorAbstrato<T> b)
        {
            // The reference check comes first so a null left side never calls Equals; a null right
            // side yields false through Equals.
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(EnumeradorAbstrato<T> a, EnumeradorAbstrato<T> b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return Descricao;
        }
    }
}
