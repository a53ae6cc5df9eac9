/*
 * Reports whether a component of a given type is released or blocked, with its code, name, a
 * description and a return message. One constructor sets every field; the other takes only the
 * type.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class LiberacaoBloqueio
    {
        public ETipoComponente ETipoComponente { get; set; }
        /// <summary>
        /// The component code is a string here, unlike the long codes in most sibling types.
        /// </summary>
        public string CodigoComponente { get; set; }
        public string NomeComponente { get; set; }

        public string DescricaoLiberacao { get; set; }
        public string MensagemRetorno { get; set; }

        public EStatusLiberacao EStatusLiberacao { get; set; }

        public LiberacaoBloqueio(ETipoComponente eTipo, string codigoComponente, string nomeComponente, string descricaoLiberacao, string mensagem, EStatusLiberacao eStatus)
        {
            this.ETipoComponente = eTipo;
            this.CodigoComponente = codigoComponente;
            this.NomeComponente = nomeComponente;
            this.DescricaoLiberacao = descricaoLiberacao;
            this.MensagemRetorno = mensagem;
            this.EStatusLiberacao = eStatus;
        }

        /// <summary>
        /// Short form: every text field becomes an empty string and the status becomes liberado, so
        /// a result built from a type alone reads as released until a caller changes
        /// EStatusLiberacao.
        /// </summary>
        public LiberacaoBloqueio(ETipoComponente eTipo)
        {
            this.ETipoComponente = eTipo;
            this.CodigoComponente = "";
            this.NomeComponente = "";
            this.DescricaoLiberacao = "";
            this.MensagemRetorno = "";
            this.EStatusLiberacao = EStatusLiberacao.liberado;
        }
    }
}
