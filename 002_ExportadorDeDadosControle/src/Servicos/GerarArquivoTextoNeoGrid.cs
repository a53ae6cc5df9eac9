/*
 * Writes pipe-delimited text exports of customers, sellers, products, stock and sales, building
 * each line field by field through ManipuladorDeDados.FormataDado with a fixed width per field.
 * Every public report method stamps the caller's parameters with the current minute, derives the
 * file name from them, then walks its record list, reopening the file in append mode for each
 * record. A "01" header line goes before the first record only, tracked by the _cabecalho flag,
 * followed by one "02" line per record; sales also add a "03" line per item. The customer, seller
 * and product reports take their header from GerarCabecalhoDoArquivo, while stock and sales build
 * a longer header inline. The instance fields are working state shared by all these methods, so
 * each report resets _cabecalho before it starts.
 */
using ExportadorDeDados.DominioProblema.NeoGrid;
using System;
using System.IO;
using ExportadorDeDados.Controle.Enumeradores;
using ExportadorDeDados.Controle.Utilitarios;

namespace ExportadorDeDados.Controle.Servicos
{
    /// <summary>
    /// Classe: GerarArquivoTextoNeoGrid
    /// Criado: 03/08/2018 09:52:47
    /// </summary>
    public class GerarArquivoTextoNeoGrid
    {
        /// <summary>
        /// True once the header line has been written to the current file; each report method sets
        /// it back to false first, so one instance can produce several reports in a row.
        /// </summary>
        private bool _cabecalho = false;
        /// <summary>
        /// Working buffer for the line being built, shared by every report method and by
        /// GerarCabecalhoDoArquivo.
        /// </summary>
        private string _texto = "";
        /// <summary>
        /// Separator handed to every FormataDado call, which makes the output pipe-delimited.
        /// </summary>
        private string _separador = "|";
        /// <summary>
        /// Full path of the file the running report appends to, set by DefineNomeArquivo at the
        /// start of each report method.
        /// </summary>
        private string _nomeArquivo = "";

        #region Construtores

        public GerarArquivoTextoNeoGrid()
        { }

        #endregion

        #region Metodos Privados

        /// <summary>
        /// Define nomeArquivo.
        /// </summary>
        private string DefineNomeArquivo(string Identificacao, ParametrosArquivoNeoGrid parametros)
        {
            // The name joins directory, identification, emitter CNPJ, the twelve-character minute
            // stamp and the sequence number with "00" formatting. A sequence number of 7 gives
            // "07", so the name ends in the stamp, then 07, then .txt; a number of 100 or more
            // prints all its digits and the name grows.
            return parametros.DiretorioArquivo + @"\" + Identificacao + @"_" + parametros.CNPJEmissor + @"_" + parametros.DataHoraMinuto + parametros.NumeroSequencialArquivo.ToString("00") + @".txt";
        }

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Writes the RELCLI file: a header with version 050, then one "02" line per customer.
        /// </summary>
        public void GeraRelatorioCliente(ParametrosArquivoNeoGrid parametros)
        {
            // Without this reset, a second report on the same instance would find the flag still
            // true and write no header.
            _cabecalho = false;

            // Overwrites the caller's DataHoraMinuto, so the file name and the header's minute
            // field carry the same value. Another call in the same minute with the same sequence
            // number yields the same name, and the append-mode writer then adds to that existing
            // file.
            parametros.DataHoraMinuto = DateTime.Now.ToString("yyyyMMddHHmm");
            _nomeArquivo = DefineNomeArquivo("RELCLI", parametros);

            // An empty Clientes list never opens a writer, so no file is created, not even one
            // holding a header.
            foreach (var registro in parametros.Clientes)
            {
                // The true argument opens in append mode; a new writer per record means each
                // record is written and the file closed before the next one is processed.
                using (StreamWriter strWriter = new StreamWriter(_nomeArquivo, true))
                {
                    // Since _cabecalho was reset at the start of this call, the header lands only
                    // above the first record of this file.
                    if (!_cabecalho)
                    {
                        strWriter.WriteLine(GerarCabecalhoDoArquivo("RELCLI", "050", parametros));
                        _cabecalho = true;
                    }

                    // _texto is cleared because GerarCabecalhoDoArquivo left the header text in
                    // it, and every field below is appended by concatenation.
                    _texto = "";
                    // Record type "02" marks a detail line after the "01" header; each call passes
                    // the value, the fill rule, the field width and the separator.
                    _texto += ManipuladorDeDados.FormataDado(("02"), Prenchimento.Obrigatorio, 2, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Codigo, Prenchimento.Obrigatorio, 20, _separador);
                    // CEP is turned into text and left-padded with zeros to eight digits, so a
                    // seven-digit value such as 1310100 becomes 01310100 before formatting.
                    _texto += ManipuladorDeDados.FormataDado(registro.CEP.ToString().PadLeft(8, '0'), Prenchimento.Obrigatorio, 8, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.UF, Prenchimento.Obrigatorio, 2, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Cidade, Prenchimento.Obrigatorio, 100, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Endereco, Prenchimento.Obrigatorio, 100, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Bairro, Prenchimento.Obrigatorio, 50, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Nome, Prenchimento.Obrigatorio, 100, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CodigoSegmento, Prenchimento.Obrigatorio, 3, _separador);
                    // FrequenciaVisita is a string padded to two characters, so "7" becomes "07";
                    // a null value throws here before FormataDado is reached.
                    _texto += ManipuladorDeDados.FormataDado(registro.FrequenciaVisita.PadLeft(2, '0'), Prenchimento.Obrigatorio, 2, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Telefone, Prenchimento.Obrigatorio, 20, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Contato ,Prenchimento.Obrigatorio, 50, _separador);

                    strWriter.WriteLine(_texto);
                }
            }
        }

        /// <summary>
        /// Same flow as the customer report, writing the RELVEN file with header version 050 and
        /// one "02" line per seller.
        /// </summary>
        public void GerarRelatorioVendedor(ParametrosArquivoNeoGrid parametros)
        {
            _cabecalho = false;

            parametros.DataHoraMinuto = DateTime.Now.ToString("yyyyMMddHHmm");
            _nomeArquivo = DefineNomeArquivo("RELVEN", parametros);

            foreach (var registro in parametros.Vendedores)
            {
                using (StreamWriter strWriter = new StreamWriter(_nomeArquivo, true))
                {
                    if (!_cabecalho)
                    {
                        strWriter.WriteLine(GerarCabecalhoDoArquivo("RELVEN", "050", parametros));
                        _cabecalho = true;
                    }

                    _texto = "";
                    _texto += ManipuladorDeDados.FormataDado(("02"), Prenchimento.Obrigatorio, 2, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Nome, Prenchimento.Obrigatorio, 50, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Codigo, Prenchimento.Obrigatorio, 20, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.NomeSupervisor, Prenchimento.Obrigatorio, 50, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CodigoSupervisor, Prenchimento.Obrigatorio, 20, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.NomeGerente, Prenchimento.Obrigatorio, 50, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CodigoGerente, Prenchimento.Obrigatorio, 20, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Status, Prenchimento.Obrigatorio, 1, _separador);
                    // DataDesligamento is printed as eight-digit yyyyMMdd for every seller,
                    // whatever Status holds.
                    _texto += ManipuladorDeDados.FormataDado(registro.DataDesligamento.ToString("yyyyMMdd"), Prenchimento.Obrigatorio, 8, _separador);

                    strWriter.WriteLine(_texto);
                }
            }
        }

        /// <summary>
        /// Writes the RELPRO file; unlike the customer and seller reports, its header carries
        /// version 051.
        /// </summary>
        public void GerarRelatorioProduto(ParametrosArquivoNeoGrid parametros)
        {
            _cabecalho = false;

            parametros.DataHoraMinuto = DateTime.Now.ToString("yyyyMMddHHmm");
            _nomeArquivo = DefineNomeArquivo("RELPRO", parametros);

            foreach (var registro in parametros.Produtos)
            {
                using (StreamWriter strWriter = new StreamWriter(_nomeArquivo, true))
                {
                    if (!_cabecalho)
                    {
                        strWriter.WriteLine(GerarCabecalhoDoArquivo("RELPRO", "051", parametros));
                        _cabecalho = true;
                    }

                    _texto = "";
                    _texto += ManipuladorDeDados.FormataDado(("02"), Prenchimento.Obrigatorio, 2, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CNPJIndustria, Prenchimento.Obrigatorio, 14, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CodigoItem, Prenchimento.Obrigatorio, 20, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CodigoProduto, Prenchimento.Obrigatorio, 14, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.TipoItem, Prenchimento.Obrigatorio, 2, _separador);
                    // Numeric fields go through the overload that also takes a TipoCampo: tcDec5
                    // for the package quantity and tcDec2 for the list price, each ten wide.
                    _texto += ManipuladorDeDados.FormataDado(registro.QuantidadeEmbalagem, TipoCampo.tcDec5, Prenchimento.Obrigatorio, 10, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.PrecoTabela, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.DescricaoItem, Prenchimento.Obrigatorio, 100, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Status, Prenchimento.Obrigatorio, 2, _separador);

                    strWriter.WriteLine(_texto);
                }
            }
        }

        /// <summary>
        /// Writes the RELEST file with an inline header instead of GerarCabecalhoDoArquivo, because
        /// this header also holds the reporting period and the supplier CNPJ.
        /// </summary>
        public void GerarRelatorioEstoque(ParametrosArquivoNeoGrid parametros)
        {
            _cabecalho = false;

            parametros.DataHoraMinuto = DateTime.Now.ToString("yyyyMMddHHmm");
            _nomeArquivo = DefineNomeArquivo("RELEST", parametros);

            foreach (var registro in parametros.Estoque)
            {
                using (StreamWriter strWriter = new StreamWriter(_nomeArquivo, true))
                {
                    if (!_cabecalho)
                    {
                        // The inline header repeats the first five fields of
                        // GerarCabecalhoDoArquivo, then adds DataInicial and DataFinal as yyyyMMdd
                        // and puts CNPJFornecedor where the shared header has CNPJDestinatario.
                        _texto = "";
                        _texto += ManipuladorDeDados.FormataDado(("01"), Prenchimento.Obrigatorio, 2, _separador);
                        _texto += ManipuladorDeDados.FormataDado(("RELEST"), Prenchimento.Obrigatorio, 6, _separador);
                        _texto += ManipuladorDeDados.FormataDado(("050"), Prenchimento.Obrigatorio, 3, _separador);
                        // The sequence number is written here with plain ToString at width 20, not
                        // in the "00" form used in the file name, so 7 appears as 7 in the header
                        // and as 07 in the name.
                        _texto += ManipuladorDeDados.FormataDado(parametros.NumeroSequencialArquivo.ToString(), Prenchimento.Obrigatorio, 20, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.DataHoraMinuto, Prenchimento.Obrigatorio, 12, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.DataInicial.ToString("yyyyMMdd"), Prenchimento.Obrigatorio, 8, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.DataFinal.ToString("yyyyMMdd"), Prenchimento.Obrigatorio, 8, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.CNPJEmissor, Prenchimento.Obrigatorio, 14, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.CNPJFornecedor, Prenchimento.Obrigatorio, 14, _separador);

                        strWriter.WriteLine(_texto);
                        _cabecalho = true;
                    }

                    _texto = "";
                    _texto += ManipuladorDeDados.FormataDado(("02"), Prenchimento.Obrigatorio, 2, _separador);
                    // The stock timestamp uses the same twelve-character minute format as the
                    // header stamp.
                    _texto += ManipuladorDeDados.FormataDado(registro.DataHoraEstoque.ToString("yyyyMMddHHmm"), Prenchimento.Obrigatorio, 12, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CodigoItem, Prenchimento.Obrigatorio, 20, _separador);
                    // Both stock quantities pass an extra true argument to FormataDado, which no
                    // other call in this class passes.
                    _texto += ManipuladorDeDados.FormataDado(registro.QuantidadeEstoque, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador, true);
                    _texto += ManipuladorDeDados.FormataDado(registro.QuantidadeTransito, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador, true);

                    strWriter.WriteLine(_texto);
                }
            }
        }

        /// <summary>
        /// Writes the VENDAS file: an inline header like the stock one but with version 051, then
        /// for each sale a "02" invoice line followed by one "03" line per item.
        /// </summary>
        public void GerarRelatorioVendas(ParametrosArquivoNeoGrid parametros)
        {
            _cabecalho = false;

            parametros.DataHoraMinuto = DateTime.Now.ToString("yyyyMMddHHmm");
            _nomeArquivo = DefineNomeArquivo("VENDAS", parametros);

            foreach (var registro in parametros.Vendas)
            {
                using (StreamWriter strWriter = new StreamWriter(_nomeArquivo, true))
                {
                    if (!_cabecalho)
                    {
                        _texto = "";
                        _texto += ManipuladorDeDados.FormataDado(("01"), Prenchimento.Obrigatorio, 2, _separador);
                        _texto += ManipuladorDeDados.FormataDado(("VENDAS"), Prenchimento.Obrigatorio, 6, _separador);
                        _texto += ManipuladorDeDados.FormataDado(("051"), Prenchimento.Obrigatorio, 3, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.NumeroSequencialArquivo.ToString(), Prenchimento.Obrigatorio, 20, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.DataHoraMinuto, Prenchimento.Obrigatorio, 12, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.DataInicial.ToString("yyyyMMdd"), Prenchimento.Obrigatorio, 8, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.DataFinal.ToString("yyyyMMdd"), Prenchimento.Obrigatorio, 8, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.CNPJEmissor, Prenchimento.Obrigatorio, 14, _separador);
                        _texto += ManipuladorDeDados.FormataDado(parametros.CNPJFornecedor, Prenchimento.Obrigatorio, 14, _separador);

                        strWriter.WriteLine(_texto);
                        _cabecalho = true;
                    }

                    _texto = "";
                    _texto += ManipuladorDeDados.FormataDado(("02"), Prenchimento.Obrigatorio, 2, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.TipoFaturamento, Prenchimento.Obrigatorio, 2, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Numero, Prenchimento.Obrigatorio, 20, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Serie, Prenchimento.Obrigatorio, 3, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.Tipo, Prenchimento.Obrigatorio, 2, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.DataEmissao.ToString("yyyyMMddHHmm"), Prenchimento.Obrigatorio, 12, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CodigoVendedor, Prenchimento.Obrigatorio, 20, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CodigoCliente, Prenchimento.Obrigatorio, 20, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.UFEmissor, Prenchimento.Obrigatorio, 2, _separador);
                    // Emitter and recipient CEPs get the same eight-digit zero padding as the
                    // customer CEP.
                    _texto += ManipuladorDeDados.FormataDado(registro.CEPEmissor.ToString().PadLeft(8, '0'), Prenchimento.Obrigatorio, 8, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.UFDestinatario, Prenchimento.Obrigatorio, 2, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CEPDestinatario.ToString().PadLeft(8, '0'), Prenchimento.Obrigatorio, 8, _separador);
                    _texto += ManipuladorDeDados.FormataDado(registro.CondicaoEntrega, Prenchimento.Obrigatorio, 3, _separador);
                    // DiasPagamento is converted with plain ToString into a three-character field.
                    _texto += ManipuladorDeDados.FormataDado(registro.DiasPagamento.ToString(), Prenchimento.Obrigatorio, 3, _separador);

                    strWriter.WriteLine(_texto);

                    // Item lines go through the same writer right after their invoice line, so
                    // each sale's "03" lines follow its "02" line; a sale with no items yields
                    // only the "02" line.
                    foreach (var item in registro.itens)
                    {
                        _texto = "";
                        // Each item line repeats the invoice number, series and type, which ties
                        // it to its "02" line.
                        _texto += ManipuladorDeDados.FormataDado(("03"), Prenchimento.Obrigatorio, 2, _separador);
                        _texto += ManipuladorDeDados.FormataDado(registro.Numero, Prenchimento.Obrigatorio, 20, _separador);
                        _texto += ManipuladorDeDados.FormataDado(registro.Serie, Prenchimento.Obrigatorio, 3, _separador);
                        _texto += ManipuladorDeDados.FormataDado(registro.Tipo, Prenchimento.Obrigatorio, 2, _separador);

                        // VersaoArquivo sets the widths of the item code and sold quantity: "v5.2"
                        // gives 30 and 15, "v5.0.4" gives 20 and 10. The match is exact string
                        // equality; other values add neither field, and the line goes straight on
                        // to the unit price.
                        if (parametros.VersaoArquivo == "v5.2")
                        {
                            _texto += ManipuladorDeDados.FormataDado(item.CodigoItem, Prenchimento.Obrigatorio, 30, _separador);
                            _texto += ManipuladorDeDados.FormataDado(item.QuantidadeVendida, TipoCampo.tcDec5, Prenchimento.Obrigatorio, 15, _separador);
                        }
                        else if (parametros.VersaoArquivo == "v5.0.4")
                        {
                            _texto += ManipuladorDeDados.FormataDado(item.CodigoItem, Prenchimento.Obrigatorio, 20, _separador);
                            _texto += ManipuladorDeDados.FormataDado(item.QuantidadeVendida, TipoCampo.tcDec5, Prenchimento.Obrigatorio, 10, _separador);
                        }

                        // From the unit price on, every money field is tcDec2 at width 10,
                        // whatever VersaoArquivo holds.
                        _texto += ManipuladorDeDados.FormataDado(item.PrecoUnitario, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador);
                        _texto += ManipuladorDeDados.FormataDado(item.Bonificacao, Prenchimento.Obrigatorio, 1, _separador);
                        _texto += ManipuladorDeDados.FormataDado(item.ValorTotalBruto, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador);
                        _texto += ManipuladorDeDados.FormataDado(item.ValorTotalLiquido, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador);
                        _texto += ManipuladorDeDados.FormataDado(item.ValorIPI, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador);
                        _texto += ManipuladorDeDados.FormataDado(item.ValorPISConfins, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador);
                        _texto += ManipuladorDeDados.FormataDado(item.ValorSubstituicao, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador);
                        _texto += ManipuladorDeDados.FormataDado(item.ValorIMCS, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador);
                        _texto += ManipuladorDeDados.FormataDado(item.ValorDescontos, TipoCampo.tcDec2, Prenchimento.Obrigatorio, 10, _separador);

                        strWriter.WriteLine(_texto);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the short "01" header for the customer, seller and product reports: record type,
        /// six-character identification, three-character version, sequence number, minute stamp,
        /// then the emitter and recipient CNPJs.
        /// </summary>
        private string GerarCabecalhoDoArquivo(string identificacao, string versao, ParametrosArquivoNeoGrid parametros)
        {
            // The header is built in the shared _texto and returned; callers write it before
            // clearing _texto for the detail line, and that order must be kept.
            _texto = "";
            _texto += ManipuladorDeDados.FormataDado(("01"), Prenchimento.Obrigatorio, 2, _separador);
            _texto += ManipuladorDeDados.FormataDado((identificacao), Prenchimento.Obrigatorio, 6, _separador);
            _texto += ManipuladorDeDados.FormataDado((versao), Prenchimento.Obrigatorio, 3, _separador);
            _texto += ManipuladorDeDados.FormataDado(parametros.NumeroSequencialArquivo.ToString(), Prenchimento.Obrigatorio, 20, _separador);
            _texto += ManipuladorDeDados.FormataDado(parametros.DataHoraMinuto, Prenchimento.Obrigatorio, 12, _separador);
            _texto += ManipuladorDeDados.FormataDado(parametros.CNPJEmissor, Prenchimento.Obrigatorio, 14, _separador);
            _texto += ManipuladorDeDados.FormataDado(parametros.CNPJDestinatario, Prenchimento.Obrigatorio, 14, _separador);

            return (_texto);
        }

        #endregion
    }
}
