namespace SabreFramework.Seguranca.Interfaces
{
    /// <summary>Who is using the system: login, password and the user's code.</summary>
    public interface ICredencial
    {
        long Codigo { get; set; }
        string Login { get; set; }
        string Senha { get; set; }
    }

    /// <summary>The logged user and the items of the session.</summary>
    public interface IPrincipal
    {
        ICredencial Credencial { get; set; }
        Contexto.Sessao Sessao { get; }
    }
}
