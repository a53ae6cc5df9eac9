using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Interfaces
{
    /// <summary>
    /// Classe para guardar as informações de cadastro de Centro de Trabalho
    /// </summary>
    public interface ICentroTrabalho
    {
        long Codigo { get; set; }
        long CodigoNoMovimento { get; set; }
        string Nome { get; set; }
        decimal CustoOperacao { get; set; }
        string TempoProducao { get; set; }
        int SequenciaPlano { get; set; }
        long CodigoVinculoPlano { get; set; }
        long CodigoVinculoEngenharia { get; set; }
        //Parar de Operar alguma Ordem por alguma pausa
        EStatus Status { get; set; }

        //Linha para indicar a saida que é de produto acabado;
        //caso a saida for de produto Intermediario então o campo fica em 0;
        int SaidaPA { get; set; }
        /// <summary>
        /// Implementers choose whether these lists start non-null.
        /// </summary>
        List<IMaquina> Maquinas { get; set; }
        List<IEstacaoTrabalho> EstacoesTrabalho { get; set; }
        List<IControle> Controles { get; set; }
        List<IMateriaPrima> MateriasPrimas { get; set; }
        List<IProdutoAcabado> ProdutosIntermediarios { get; set; }
        List<IProdutoAcabado> ProdutosSimilares { get; set; }
        List<IRefugo> Refugos { get; set; }
        List<IMaoDeObra> MaoDeObras { get; set; }
    }

}
