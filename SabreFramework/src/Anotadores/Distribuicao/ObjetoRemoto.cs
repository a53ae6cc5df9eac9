using System;

namespace SabreFramework.Anotadores.Distribuicao
{
    /// <summary>Marks an interface whose implementation may be served remotely.</summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, Inherited = false)]
    public class ObjetoRemoto : Attribute
    {
    }
}
