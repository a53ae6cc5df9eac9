/*
 * Class-level attribute holding one string, NomeFuncao, set once by the constructor; with no
 * setter, named-argument syntax cannot assign it.
 */
using System;

namespace VelriDor.Atributos
{
    [AttributeUsage(AttributeTargets.Class)]
    public class FenviTraAtributoFuncao : Attribute
    {
        #region Membros

        private string _nomeFuncao;

        public string NomeFuncao
        {
            get { return _nomeFuncao; }
        }

        #endregion Membros

        public FenviTraAtributoFuncao(string nomeFuncao)
        {
            _nomeFuncao = nomeFuncao;
        }
    }
}
