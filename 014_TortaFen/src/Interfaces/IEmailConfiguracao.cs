namespace TortaFen.Interfaces
{
    /// <summary>
    /// The e-mail settings screen. It extends the controller contract because the controller's
    /// factory and constructor cast each to the other.
    /// </summary>
    public interface IEmailConfiguracao : IControladorEmailConfiguracao
    {
    }

    /// <summary>
    /// The controller of the e-mail settings screen.
    /// </summary>
    public interface IControladorEmailConfiguracao
    {
    }
}
