/*
 * Stores any settings object as flat rows of configuracao_empresa by reflection. Salve walks the
 * object with Leia, producing a dotted path and a text value per property. Obtenha splits each
 * stored path and sets the value back through Defina, creating nested settings objects on the way.
 * Nested objects are properties typed as interfaces from the IConfiguracao namespace, and
 * enumeration items are stored by Id and rebuilt through ObtenhaItem. DateTime uses the round-trip
 * "o" format and other values the invariant culture, so text reads back the same under any machine
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;
using SabreFramework.Enumeradores;

namespace DradaRix.FachadaPersistencia.Mapeadores
{
    /// <summary>
    /// A company's settings in configuracao_empresa, one row per property path under a group
    /// (e.g. "ConfigEmail.ServidorSmtp" under "Configuracao"): plain values as text, enumeration
    /// items by id; the settings objects on the way are made by CriadorConfiguracoes.
    /// </summary>
    public class MapeadorConfiguracoes : MapeadorBase
    {
        /// <summary>Fills raiz with the group's rows; null when the company has none.</summary>
        public T Obtenha<T>(long codigoEmpresa, string grupo, T raiz) where T : class
        {
            // A null valor column stays null and later sets the property to null.
            var valores = Liste("SELECT propriedade, valor FROM configuracao_empresa WHERE codigo_empresa = @empresa AND grupo = @grupo",
                c => c.AdicioneParametro("empresa", codigoEmpresa).AdicioneParametro("grupo", grupo),
                cursor => new KeyValuePair<string, string>(cursor.ObtenhaString("propriedade"), cursor.EhNulo("valor") ? null : cursor.ObtenhaString("valor")));
            // No rows means nothing was ever saved for this group, so raiz is dropped and null is
            // returned instead of an object of defaults.
            if (valores.Count == 0)
                return null;
            foreach (var valor in valores)
                Defina(raiz, valor.Key.Split('.'), 0, valor.Value);
            return raiz;
        }

        public void Salve(long codigoEmpresa, string grupo, object raiz)
        {
            // The delete and the inserts share one transaction, so a failure rolls back to the old
            // rows and the exception is rethrown.
            InicieTransacao();
            try
            {
                Execute("DELETE FROM configuracao_empresa WHERE codigo_empresa = @empresa AND grupo = @grupo",
                    c => c.AdicioneParametro("empresa", codigoEmpresa).AdicioneParametro("grupo", grupo));
                // A null property produces no row, so after a reload it keeps whatever value the
                // fresh object from the creator had.
                foreach (var valor in Leia(raiz, ""))
                    Execute("INSERT INTO configuracao_empresa (codigo_empresa, grupo, propriedade, valor) VALUES (@empresa, @grupo, @propriedade, @valor)",
                        c => c.AdicioneParametro("empresa", codigoEmpresa).AdicioneParametro("grupo", grupo)
                              .AdicioneParametro("propriedade", valor.Key).AdicioneParametro("valor", valor.Value));
                AceiteTransacao();
            }
            catch
            {
                RejeiteTransacao();
                throw;
            }
        }

        private static IEnumerable<KeyValuePair<string, string>> Leia(object objeto, string caminho)
        {
            foreach (var propriedade in Propriedades(objeto))
            {
                // Only primitive types, string, DateTime, enumeration items and nested settings
                // produce rows. Other property types are skipped, including decimal and nullable
                // ones, which are not IsPrimitive.
                var valor = propriedade.GetValue(objeto, null);
                if (valor == null)
                    continue;
                // A nested object's rows get its property name and a dot as prefix, so paths can
                // be of any depth.
                if (EhConfiguracao(propriedade.PropertyType))
                {
                    foreach (var filho in Leia(valor, caminho + propriedade.Name + "."))
                        yield return filho;
                }
                else if (ItemEnumeracao(propriedade.PropertyType) != null)
                    yield return new KeyValuePair<string, string>(caminho + propriedade.Name, Convert.ToString(valor.GetType().GetProperty("Id").GetValue(valor, null), CultureInfo.InvariantCulture));
                else if (propriedade.PropertyType.IsPrimitive || propriedade.PropertyType == typeof(string) || propriedade.PropertyType == typeof(DateTime))
                    yield return new KeyValuePair<string, string>(caminho + propriedade.Name, valor is DateTime ? ((DateTime)valor).ToString("o") : Convert.ToString(valor, CultureInfo.InvariantCulture));
            }
        }

        private static void Defina(object objeto, string[] caminho, int indice, string texto)
        {
            // A stored path naming a property the object does not have is ignored rather than
            // failing the load.
            var propriedade = Propriedades(objeto).FirstOrDefault(p => p.Name == caminho[indice]);
            if (propriedade == null)
                return;
            if (indice < caminho.Length - 1)
            {
                // An existing nested object is reused. A missing one is made by Crie and assigned
                // before descending, so later rows for it land in the same object.
                var filho = propriedade.GetValue(objeto, null) ?? Crie(propriedade.PropertyType);
                propriedade.SetValue(objeto, filho, null);
                Defina(filho, caminho, indice + 1, texto);
                return;
            }

            var obtenhaItem = ItemEnumeracao(propriedade.PropertyType);
            object valor;
            // Checks run in this order: null text, then enumeration items, then DateTime, then
            // Convert.ChangeType. ChangeType throws when the text does not fit the property's
            // type.
            if (texto == null)
                valor = null;
            else if (obtenhaItem != null)
                valor = obtenhaItem.Invoke(null, new object[] { texto });
            else if (propriedade.PropertyType == typeof(DateTime))
                valor = DateTime.Parse(texto, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            else
                valor = Convert.ChangeType(texto, propriedade.PropertyType, CultureInfo.InvariantCulture);
            propriedade.SetValue(objeto, valor, null);
        }

        private static IEnumerable<PropertyInfo> Propriedades(object objeto)
        {
            // Indexers and read-only or write-only properties are left out of both the save and
            // load walks, so the two walks see the same properties.
            return objeto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
        }

        private static bool EhConfiguracao(Type tipo)
        {
            // Only interface types declared in the same namespace as IConfiguracao are walked as
            // nested settings; a property typed as a concrete class is not.
            return tipo.IsInterface && tipo.Namespace == typeof(IConfiguracao).Namespace;
        }

        /// <summary>EnumeradorAbstrato&lt;T&gt;.ObtenhaItem for an enumeration type; null for other types.</summary>
        private static MethodInfo ItemEnumeracao(Type tipo)
        {
            // Walks up the base types so that an enumeration deriving from EnumeradorAbstrato<T>
            // at any depth is found; the static ObtenhaItem is taken from that generic base.
            for (var t = tipo; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(EnumeradorAbstrato<>))
                    return t.GetMethod("ObtenhaItem", BindingFlags.Public | BindingFlags.Static);
            return null;
        }

        /// <summary>Makes a settings object through the creator method of CriadorConfiguracoes that returns its interface.</summary>
        private static object Crie(Type interfaceConfiguracao)
        {
            // First throws InvalidOperationException when no parameterless creator returns exactly
            // that interface; when several do, the one reflection lists first is used.
            return typeof(CriadorConfiguracoes).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .First(m => m.ReturnType == interfaceConfiguracao && m.GetParameters().Length == 0).Invoke(null, null);
        }
    }
}
