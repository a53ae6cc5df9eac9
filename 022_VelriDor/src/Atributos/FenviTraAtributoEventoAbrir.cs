/*
 * Marker attribute with no data, allowed only on events; its presence is the only information it
 * carries.
 */
using System;
using VelriDor.Delegates;

namespace VelriDor.Atributos
{
    [AttributeUsage(AttributeTargets.Event)]
    public class FenviTraAtributoEventoAbrir : Attribute
    {
        #region Publicos

        public FenviTraAtributoEventoAbrir()
        {
        }

        #endregion Publicos
    }
}
