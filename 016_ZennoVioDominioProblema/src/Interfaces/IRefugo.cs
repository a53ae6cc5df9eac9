namespace ZennoVio.DominioProblema.Interfaces
{
    /// <summary>
    /// Contract for one scrap record exchanged between modules. Every member is read-write, so any
    /// module holding an instance can change codes, costs or status, and the interface itself
    /// enforces no range, rounding or consistency between Percentual, Quantidade and the cost
    /// fields. Codigo is text while the movement and link codes are long, so they are not
    /// interchangeable keys.
    /// </summary>
    public interface IRefugo
    {
        // <summary>
        // Propriedade referente ao codigo do refugo
        // </summary>
        string Codigo { get; set; }
        // <summary>
        // Propriedade referente ao código no movimento
        // </summary>
        long CodigoNoMovimento { get; set; }

        // <summary>
        // Propriedade referente ao código no vinculo
        // </summary>
        long CodigoVinculoEng { get; set; }

        // <summary>
        // Propriedade referente ao código no vinculo
        // </summary>
        long CodigoVinculoCT { get; set; }

        // <summary>
        // Propriedade referente ao nome
        // </summary>
        string Nome { get; set; }

        // <summary>
        // Propriedade referente a unidade de medida
        // </summary>
        SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.IUnidadeMedida Unidade { get; set; }

        // <summary>
        // Propriedade referente ao enum do tipo de tratamento
        // </summary>
        ZennoVio.DominioProblema.Enumeradores.ETipoTratamento eTipoTratamento { get; set; }

        // <summary>
        // Propriedade referente ao enum do tipo de refugo
        // </summary>
        ZennoVio.DominioProblema.Enumeradores.ETipoRefugo eTipoRefugo { get; set; }

        // <summary>
        // Propriedade referente ao percentual
        // </summary>
        decimal Percentual { get; set; }

        // <summary>
        // Propriedade referente a quantidade
        // </summary>
        decimal Quantidade { get; set; }

        // <summary>
        // Propriedade referente ao custo total
        // </summary>
        decimal CustoTotal { get; set; }

        // <summary>
        // Propriedade referente ao custo unitario
        // </summary>
        decimal CustoUnitario { get; set; }

        // <summary>
        // Propriedade referente ao custo médio unitario
        // </summary>
        decimal CustoMedioUnitario { get; set; }

        // <summary>
        // Propriedade referente ao status
        // </summary>
        ZennoVio.DominioProblema.Enumeradores.EStatus Status { get; set; }
    }
}
