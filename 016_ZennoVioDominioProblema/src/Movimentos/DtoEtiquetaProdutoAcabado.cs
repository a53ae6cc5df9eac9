namespace ZennoVio.DominioProblema.Movimentos
{
    /// <summary>
    /// Data printed on a finished-product label: the product, the quantity of the production entry,
    /// its order, traceability identifier and lot, and the company as the brand.
    /// </summary>
    public class DtoEtiquetaProdutoAcabado
    {
        public string CodBarras { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
        public string IdRastreabilidade { get; set; }
        public string NumeroOP { get; set; }
        public string NumeroLote { get; set; }
        public decimal PesoBruto { get; set; }
        public decimal PesoLiquido { get; set; }
        public string Marca { get; set; }
        public string DataEmissao { get; set; }
    }
}
