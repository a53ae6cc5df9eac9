/*
 * Actions a permission covers, numbered 1 to 5; 0 has no member.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum EPermissaoLiberacao
    {
        Acessar = 1,
        Criar = 2,
        Editar = 3,
        Cancelar = 4,
        Excluir = 5
    }
}
