using System;

namespace SabreFramework.Anotadores.Criacao
{
    /// <summary>Marks the class that the creators make for an interface.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class InterfaceReferencia : Attribute
    {
        public InterfaceReferencia(Type interfaceReferencia)
        {
            Interface = interfaceReferencia;
        }

        public Type Interface { get; private set; }
    }

    /// <summary>The creators keep one instance of a class so marked.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class Singleton : Attribute
    {
    }
}
