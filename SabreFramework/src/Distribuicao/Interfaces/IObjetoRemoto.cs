namespace SabreFramework.Distribuicao.Interfaces
{
    /// <summary>Marks a service (facade) that may be served remotely.</summary>
    public interface IObjetoRemoto
    {
    }
}
