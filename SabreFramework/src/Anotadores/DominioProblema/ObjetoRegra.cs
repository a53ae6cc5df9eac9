using System;

namespace SabreFramework.Anotadores.DominioProblema
{
    /// <summary>Marks a rule class (IObjetoRegra) with the domain type whose objects it checks.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ObjetoRegra : Attribute
    {
        public ObjetoRegra(Type tipoObjetoDominio)
        {
            TipoObjetoDominio = tipoObjetoDominio;
        }

        public Type TipoObjetoDominio { get; private set; }
    }
}
