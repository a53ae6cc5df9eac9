namespace BRIREVAN.Adapter.Utilitario
{
    /// <summary>Numbers the items of a document in order (1, 2, …) until the count is restarted.</summary>
    public class UtilitarioOrdemNumeracao
    {
        private static readonly UtilitarioOrdemNumeracao instancia = new UtilitarioOrdemNumeracao();
        private int atual;

        public static UtilitarioOrdemNumeracao Instancia
        {
            get { return instancia; }
        }

        public void ReiniciarContagem()
        {
            atual = 0;
        }

        public int ObtenhaProximo()
        {
            return ++atual;
        }
    }
}
