/*
 * Declares an assembly-level attribute that carries three strings: NomePlugin, Observacoes and
 * Empresa. The positional constructor sets them, and the public setters can still change them
 * later.
 */
using System;
using System.Reflection;
using VelriDor.Delegates;

namespace VelriDor.Atributos
{
    /// <summary>
    /// AttributeUsage limits this to assemblies, and because AllowMultiple is left at its default
    /// of false, an assembly can carry it at most once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class FenviTraAtributoAssembly : Attribute
    {
        #region Atributos Internos

        private String _nomePlugin;
        private String _observacoes;
        private String _empresa;

        #endregion

        #region Propriedades

        public String NomePlugin
        {
            get { return _nomePlugin; }
            set { _nomePlugin = value; }
        }

        public String Observacoes
        {
            get { return _observacoes; }
            set { _observacoes = value; }
        }

        public String Empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }

        #endregion Propriedades

        /// <summary>
        /// Arguments are stored as given, with no null or empty check, so a null argument leaves
        /// the matching property null.
        /// </summary>
        public FenviTraAtributoAssembly(string nomePlugin, string observacoes, string Empresa)
        {
            _nomePlugin = nomePlugin;
            _observacoes = observacoes;
            _empresa = Empresa;
        }
    }
}
