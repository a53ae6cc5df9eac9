/*
 * Declares an empty controller class that holds no members or state.
 */
namespace ZennoVio.Controladores.Movimentos
{
    public class ControladorOPEstacaoTrabalho
    {
    }
}
