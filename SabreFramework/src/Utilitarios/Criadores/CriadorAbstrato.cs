using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SabreFramework.Anotadores.Criacao;

namespace SabreFramework.Utilitarios.Criadores
{
    /// <summary>
    /// Base of the creators: makes the class marked [InterfaceReferencia(typeof(T))] found in the
    /// program's assemblies (those loaded and those beside the program), so a creator needs no
    /// reference to the class itself. A class marked [Singleton] is made once.
    /// </summary>
    public abstract class CriadorAbstrato
    {
        private static readonly object trava = new object();
        private static readonly Dictionary<Type, Type> implementacoes = new Dictionary<Type, Type>();
        private static readonly Dictionary<Type, object> instancias = new Dictionary<Type, object>();
        private static bool assembliesCarregados;

        protected static T Crie<T>(params object[] argumentos)
        {
            lock (trava)
            {
                var tipo = ObtenhaImplementacao(typeof(T));
                if (tipo.GetCustomAttributes(typeof(Singleton), false).Length == 0)
                    return (T)Activator.CreateInstance(tipo, argumentos);

                object instancia;
                if (!instancias.TryGetValue(typeof(T), out instancia))
                {
                    instancia = Activator.CreateInstance(tipo, argumentos);
                    instancias.Add(typeof(T), instancia);
                }
                return (T)instancia;
            }
        }

        /// <summary>Drops the kept instance of T, so the next Crie makes a new one.</summary>
        protected static void Libere<T>()
        {
            lock (trava)
                instancias.Remove(typeof(T));
        }

        private static Type ObtenhaImplementacao(Type interfaceReferencia)
        {
            Type tipo;
            if (implementacoes.TryGetValue(interfaceReferencia, out tipo))
                return tipo;

            tipo = Procure(interfaceReferencia);
            if (tipo == null)
            {
                CarregueAssembliesDoPrograma();
                tipo = Procure(interfaceReferencia);
            }
            if (tipo == null)
                throw new InvalidOperationException("Nenhuma classe marcada com [InterfaceReferencia(typeof(" + interfaceReferencia.FullName + "))] foi encontrada.");

            implementacoes.Add(interfaceReferencia, tipo);
            return tipo;
        }

        private static Type Procure(Type interfaceReferencia)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] tipos;
                try { tipos = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException ex) { tipos = ex.Types.Where(t => t != null).ToArray(); }

                var tipo = tipos.FirstOrDefault(t => t.IsClass && !t.IsAbstract &&
                    t.GetCustomAttributes(typeof(InterfaceReferencia), false).Cast<InterfaceReferencia>().Any(a => a.Interface == interfaceReferencia));
                if (tipo != null)
                    return tipo;
            }
            return null;
        }

        /// <summary>
        /// Loads the DLLs that lie beside the program and beside the assemblies it has loaded (a
        /// host such as a test runner may start from another folder), so that classes no one
        /// references at compile time can be found.
        /// </summary>
        private static void CarregueAssembliesDoPrograma()
        {
            if (assembliesCarregados)
                return;
            assembliesCarregados = true;

            var carregados = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
            var nomes = new HashSet<string>(carregados.Select(a => a.GetName().Name), StringComparer.OrdinalIgnoreCase);
            var pastas = new HashSet<string> { AppDomain.CurrentDomain.BaseDirectory };
            foreach (var assembly in carregados.Where(a => !a.GlobalAssemblyCache && !string.IsNullOrEmpty(a.Location)))
                pastas.Add(Path.GetDirectoryName(assembly.Location));

            foreach (var arquivo in pastas.Where(Directory.Exists).SelectMany(p => Directory.GetFiles(p, "*.dll")))
            {
                if (!nomes.Add(Path.GetFileNameWithoutExtension(arquivo)))
                    continue;
                try { Assembly.LoadFrom(arquivo); }
                catch (BadImageFormatException) { }
                catch (FileLoadException) { }
            }
        }
    }
}
