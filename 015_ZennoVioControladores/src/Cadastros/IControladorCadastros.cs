/*
 * Contract the registry controllers implement: ValidarDados checks an object for a CRUD type,
 * Salvar persists it for that type, and Excluir handles its removal.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.Controladores.Cadastros
{
    public interface IControladorCadastros<T>
    {
        Retorno ValidarDados(T objeto, ETipoCRUD eTipoCRUD);
        Retorno Salvar(T objeto, ETipoCRUD eTipoCRUD);
        Retorno Excluir(T objeto);
    }
}
