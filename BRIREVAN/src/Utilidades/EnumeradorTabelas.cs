namespace BRIREVAN.Utilidades
{
    /// <summary>
    /// The EFD reference tables, numbered in the order of the code picker's table list
    /// (SabreSeletorCodigo.Tabelas casts to and from this enum by number).
    /// </summary>
    public enum EnumeradorTabelas
    {
        TABELA_0,  // NCM
        TABELA_1,  // países IBGE
        TABELA_2,  // países SISCOMEX
        TABELA_3,  // regiões
        TABELA_4,  // municípios
        TABELA_5,  // UF e municípios
        TABELA_6,  // UF
        TABELA_7,  // CNAE fiscal
        TABELA_8,  // CST IPI
        TABELA_9,  // CST ICMS tabela A (origem)
        TABELA_10, // CST ICMS tabela B (tributação)
        TABELA_11, // CST COFINS
        TABELA_12, // CST PIS
        TABELA_13, // CFOP
        TABELA_14, // TUCF ICMS
        TABELA_15, // selo de controle IPI
        TABELA_16, // água canalizada
        TABELA_17, // gás canalizado
        TABELA_18, // serviço de comunicação
        TABELA_19, // itens de energia elétrica e comunicação
        TABELA_20, // consumo de energia e gás
        TABELA_21, // código de serviço
        TABELA_22, // gênero do item
        TABELA_23, // tabela 4.3.10
        TABELA_24, // tabela 4.3.12
        TABELA_25, // tabela 4.3.13
        TABELA_26, // tabela 4.3.14
        TABELA_27, // tabela 4.3.15
        TABELA_28, // tabela 4.3.16
        TABELA_29, // identificação do bem imobilizado
        TABELA_30, // tipo de movimentação do imobilizado
        TABELA_31, // utilização do bem imobilizado
        TABELA_32, // número de parcelas
        TABELA_33, // ANP
        TABELA_34, // CEST
        TABELA_35  // bancos
    }
}
