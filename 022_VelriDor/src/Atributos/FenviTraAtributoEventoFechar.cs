/*
 * Data-free marker attribute for events; only its type sets it apart from
 * FenviTraAtributoEventoAbrir.
 */
using System;
using VelriDor.Delegates;

namespace VelriDor.Atributos
{
    [AttributeUsage(AttributeTargets.Event)]
    public class FenviTraAtributoEventoFechar : Attribute
    {
        #region Publicos

        public FenviTraAtributoEventoFechar()
        {
        }
    }

    #endregion Publicos
}
