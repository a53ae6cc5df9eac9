namespace ExportadorDeDados.DominioProblema.NeoGrid.Cadastros
{
    /// <summary>
    /// Customer record of the RELCLI file: where it is, its segment, visit frequency and contact.
    /// </summary>
    public class Cliente
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string CEP { get; set; }
        public string UF { get; set; }
        public string Cidade { get; set; }
        public string Endereco { get; set; }
        public string Bairro { get; set; }
        public string CodigoSegmento { get; set; }
        public string FrequenciaVisita { get; set; }
        public string Telefone { get; set; }
        public string Contato { get; set; }
    }
}
