using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Interfaces
{
    /// <summary>
    /// Quality control attached to a component, engineering or plan through CodigoDeVinculo.
    /// </summary>
    public interface IControle
    {
        /// <summary>
        /// Código de Controle do Controle
        /// </summary>
        long Codigo { get; set; }

        /// <summary>
        /// Código do Movimento do Controle
        /// </summary>
        long CodigoNoMovimento { get; set; }

        /// <summary>
        /// Código de Controle do Controle de Componente, Engenharia de Produtos e Plano de Produção
        /// </summary>
        long CodigoDeVinculo { get; set; }

        /// <summary>
        /// Nome do Controle
        /// </summary>
        string Nome { get; set; }

        /// <summary>
        /// Tipo do Controle
        /// </summary>
        ITipoControle Tipo { get; set; }

        /// <summary>
        /// Tipo da Informação usada no Controle
        /// </summary>
        ETipoInformacao TipoInformacao { get; set; }

        /// <summary>
        /// Picks the comparison applied to the recorded value.
        /// </summary>
        EtipoChecagem eTipoChecagem { get; set; }

        /// <summary>
        /// Se o Controle é Exigido ou não
        /// </summary>
        bool Exigido { get; set; }

        //Valida se a checagem do controle como descrito ao acima(exigido = false)
        bool ValidarChecagem { get; set; }

        /// <summary>
        /// Responsável Técnico a ser Utilizado quando o Controle é Exigido
        /// </summary>
        IResponsavelTecnico ResponsavelTecnico { get; set; }

        /// <summary>
        /// Selects when in the operation the check happens.
        /// </summary>
        EPontoChecagem ePontoChecagem { get; set; }
    }
}
