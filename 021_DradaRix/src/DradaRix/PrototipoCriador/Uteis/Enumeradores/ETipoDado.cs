/*
 * Data-kind tags numbered 1 to 8; default(ETipoDado) is 0, which matches no member.
 */
namespace DradaRix.PrototipoCriador.Uteis.Enumeradores
{
    public enum ETipoDado
    {
        ALFANUMERICO = 1,
        BOOLEANO = 2,
        CARACTERE = 3,
        DATA = 4,
        ENUMERADO = 5,
        NENHUM = 6,
        NUMERICO = 7,
        VALOR = 8
    }
}
