/*
 * Finds each rule class in the loaded assemblies whose attribute names a type the object belongs
 * to. It runs each such rule on the object and collects the messages they return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SabreFramework.Anotadores.DominioProblema;
using SabreFramework.DominioProblema.Interfaces;

namespace SabreFramework.DominioProblema.Regras
{
    /// <summary>Runs the rules marked [ObjetoRegra(typeof(X))] on an object of type X (or derived).</summary>
    public static class ExecutorRegras
    {
        /// <summary>The inconsistencies the rules found; empty when the object passes them all.</summary>
        public static IList<string> ObtenhaInconsistencias(object objetoDominio)
        {
            var inconsistencias = new List<string>();
            // Scans every loaded, non-dynamic assembly on each call, so rules in assemblies not
            // yet loaded are not run.
            foreach (var tipo in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(TiposDe)
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IObjetoRegra).IsAssignableFrom(t)))
            {
                // Only attributes declared on the rule class itself count. A null object matches
                // no type, so it yields an empty list.
                if (!tipo.GetCustomAttributes(typeof(ObjetoRegra), false).Cast<ObjetoRegra>().Any(a => a.TipoObjetoDominio.IsInstanceOfType(objetoDominio)))
                    continue;
                // The rule needs a public parameterless constructor, or this call throws.
                var regra = (IObjetoRegra)Activator.CreateInstance(tipo);
                regra.ObjetoDominio = objetoDominio;
                regra.RecebaObjetoNegocio(objetoDominio);
                if (!string.IsNullOrEmpty(regra.Inconsistencia))
                    inconsistencias.Add(regra.Inconsistencia);
            }
            return inconsistencias;
        }

        private static IEnumerable<Type> TiposDe(Assembly assembly)
        {
            // Types that fail to load are skipped, and the scan carries on.
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null); }
        }
    }
}
