/*
 * Builds the rows of the C190, C191, C195, C197, C300, C310, C320 and C321 records from database
 * queries. Each row is an ArrayList whose first element is the record code. Most methods fill a
 * query template from Queries with the company, the period dates and fields of the parent row,
 * store it in the shared strSQL field, read every cursor row and dispose the cursor. C190 is the
 * exception: it queries a whole period once and caches the rows per note in four dictionaries,
 * guarded by _lngC190. Later calls serve each note from that cache and add its ICMS and IPI values
 * to the block E totals and to totalizadoresBlocoE510. C191 builds its own SQL text, and C197 adds
 * to the shared total_c197.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using SabreFramework.Persistencia.Interfaces;
using BRIREVAN.InterfacesNegocio;
using SPED.PrototipoCriador.Interfaces.Fachada;
using SPED.PrototipoCriador.Uteis;

using static BRIREVAN.Adapter.Servicos.QueriesObtencaoDadosSPEDFiscal;

namespace BRIREVAN.Adapter.Servicos
{
    public partial class ServicoDeObtencaoDadosSPEDICMS : ServicoDeObtencaoDadosSPED, IServicoDeObtencaoDadosSPEDICMS
    {
        /// <summary>
        /// Obtém o C190 a partir do Banco de Dados.
        /// </summary>
        /// <param name="documento"></param>
        /// <param name="bloco"></param>
        /// <param name="registro"></param>
        /// <param name="dadoPai"></param>
        /// <returns></returns>
        public IList<ArrayList> ObtenhaRegistroC190(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Series values that, for kind "E" only, put "PRORUR" into position 11 of the row; the
            // numbers are matched as strings against the "serie" column.
            string[] numeroNota = { "890", "891", "892", "893", "894", "895", "896", "897", "898", "899" };
            // Set again for every cursor row, so a "PRORUR" mark never carries over to the next
            // row.
            string vResolucaoMP009 = "";

            // After the loop this holds only the last row built, or stays empty when the cursor
            // had no rows; its Count is what _lngC190 stores.
            ArrayList c190 = new ArrayList();
            string strQuery;

            // Field 30 of the parent picks the note kind: "S", "DV", "E", and any other value is
            // read with the cancelled-notes query. The DV, E and other branches empty the other
            // kinds' caches and reset _lngC190 so the period is queried again. "S" does the same.
            if (dadoPai.Valor.ObtenhaValor(30) == "S")
            {
                // A cache is cleared, and the counter reset, only when it holds entries. Repeated
                // calls with the same kind keep _lngC190 positive and are answered from the cache
                // without a new query.
                if (_dicionarioAnaliticoC190Dv.Count > 0)
                {
                    _dicionarioAnaliticoC190Dv.Clear();
                    _lngC190 = 0;
                }

                if (_dicionarioAnaliticoC190E.Count > 0)
                {
                    _dicionarioAnaliticoC190E.Clear();
                    _lngC190 = 0;
                }

                if (_dicionarioAnaliticoC190C.Count > 0)
                {
                    _dicionarioAnaliticoC190C.Clear();
                    _lngC190 = 0;
                }

                // The key selects the query template in Queries; each of the four branches picks a
                // different one.
                strQuery = "registroanaliticosaidatodos";
            }
            else if (dadoPai.Valor.ObtenhaValor(30) == "DV")
            {
                if (_dicionarioAnaliticoC190.Count > 0)
                {
                    _dicionarioAnaliticoC190.Clear();
                    _lngC190 = 0;
                }

                if (_dicionarioAnaliticoC190E.Count > 0)
                {
                    _dicionarioAnaliticoC190E.Clear();
                    _lngC190 = 0;
                }

                if (_dicionarioAnaliticoC190C.Count > 0)
                {
                    _dicionarioAnaliticoC190C.Clear();
                    _lngC190 = 0;
                }

                strQuery = "registroanaliticodevolucaotodos";
            }
            else if (dadoPai.Valor.ObtenhaValor(30) == "E")
            {
                if (_dicionarioAnaliticoC190.Count > 0)
                {
                    _dicionarioAnaliticoC190.Clear();
                    _lngC190 = 0;
                }

                if (_dicionarioAnaliticoC190Dv.Count > 0)
                {
                    _dicionarioAnaliticoC190Dv.Clear();
                    _lngC190 = 0;
                }

                if (_dicionarioAnaliticoC190C.Count > 0)
                {
                    _dicionarioAnaliticoC190C.Clear();
                    _lngC190 = 0;
                }

                strQuery = "registroanaliticoentradatodos";
            }
            else
            {
                if (_dicionarioAnaliticoC190.Count > 0)
                {
                    _dicionarioAnaliticoC190.Clear();
                    _lngC190 = 0;
                }

                if (_dicionarioAnaliticoC190Dv.Count > 0)
                {
                    _dicionarioAnaliticoC190Dv.Clear();
                    _lngC190 = 0;
                }

                if (_dicionarioAnaliticoC190E.Count > 0)
                {
                    _dicionarioAnaliticoC190E.Clear();
                    _lngC190 = 0;
                }

                strQuery = "registroanaliticocanceladatodos";
            }

            // A period query that returned no rows is run again on the next call.
            if (this._lngC190 < 0) this._lngC190 = 0;

            // Zero means the cache for this kind must be filled. The template receives company,
            // parent field 31, start date and end date as arguments {0} to {3}.
            if (this._lngC190 == 0)
            {
                this.strSQL = string.Format(Queries[strQuery],
                    this._empresa, dadoPai.Valor.ObtenhaValor(31), this._dataInicial, this._dataFinal);

                ICursor cursorC190 = this.ObtenhaComando(this.strSQL).ObtenhaCursor(500);

                while (cursorC190.Proximo())
                {
                    // Note sequence that keys all four caches; the lookup further down compares it
                    // with parent field 31 parsed as a long.
                    long sequenciaNota = cursorC190.ObtenhaLongo("Sequencia");

                    // CFOP values that keep their rate and amounts even when codigo_da_aliquota is
                    // "2".
                    ArrayList cstNaoAceitaUso = new ArrayList(new string[] { "1401", "2401" });

                    // True only for kind "E" rows whose CFOP is not in the list above and whose
                    // codigo_da_aliquota is "2". Such rows get a zero rate, zero ICMS base and
                    // zero ICMS, and their CST is rewritten.
                    bool naoAceitaUso = dadoPai.Valor.ObtenhaValor(30) == "E" &&
                        !cstNaoAceitaUso.Contains(cursorC190.ObtenhaValor("CFOP")) &&
                        cursorC190.ObtenhaString("codigo_da_aliquota") == "2";

                    string cst = cursorC190.ObtenhaString("cst");
                    string cfop = cursorC190.ObtenhaString("CFOP");
                    int indiceC190 = -1;
                    double reducaoBc = 0;

                    // This runs before the rewrite below, so a CST of "00" that is also
                    // naoAceitaUso becomes "000" first and then "060".
                    if (cst == "00") cst = "000";
                    // Negative base reductions are left at 0; zero and positive values are copied.
                    if (cursorC190.ObtenhaDouble("ValorRedBc") >= 0) reducaoBc = cursorC190.ObtenhaDouble("ValorRedBc");
                    // Keeps the first CST digit and appends "60", for example "090" becomes "060"
                    // and "190" becomes "160".
                    if (naoAceitaUso) cst = $"{cst.Substring(0, 1)}60";

                    if (dadoPai.Valor.ObtenhaValor(30) == "E" && numeroNota.Contains(cursorC190.ObtenhaString("serie")))
                    {
                        vResolucaoMP009 = "PRORUR";
                    }
                    else

                        vResolucaoMP009 = "";

                    // Only the E cache is searched for an earlier row of the same note. The S, DV
                    // and other branches empty that cache before their query, so rows are merged
                    // only for kind "E". The rate passed is "0" when naoAceitaUso, matching what
                    // the stored rows hold.
                    if (this._dicionarioAnaliticoC190E.ContainsKey(sequenciaNota))
                    {
                        indiceC190 = this.ObterIndiceC190(cst, cfop, naoAceitaUso ? "0" : cursorC190.ObtenhaString("AliqIcms"), this._dicionarioAnaliticoC190E[sequenciaNota]);
                    }

                    // A non-negative index is used as the position of an earlier row in this
                    // note's E list that matches on CST, CFOP and rate.
                    if (indiceC190 >= 0)
                    {
                        ArrayList analiticoC190Anterior = this._dicionarioAnaliticoC190E[sequenciaNota][indiceC190];

                        // Positions 4 to 10 are the earlier row's values plus this row's values.
                        // For example, an earlier operation value of 100 plus 50 gives 150.
                        // Positions 7 and 8 only add 0 for kind "E".
                        c190 = new ArrayList
                        {
                            "C190",
                            cst,
                            cfop,
                            naoAceitaUso ? 0 : cursorC190.ObtenhaValor("AliqIcms"),
                            cursorC190.ObtenhaDouble("ValorOpe") + Convert.ToDouble(analiticoC190Anterior[4]),
                            (naoAceitaUso ? 0 : cursorC190.ObtenhaDouble("ValorBCIcms")) + Convert.ToDouble(analiticoC190Anterior[5]),
                            (naoAceitaUso ? 0 : cursorC190.ObtenhaDouble("ValorIcms")) + Convert.ToDouble(analiticoC190Anterior[6]),
                            (dadoPai.Valor.ObtenhaValor(30) == "E" ? 0 : cursorC190.ObtenhaDouble("ValorBCIcmsSub")) + Convert.ToDouble(analiticoC190Anterior[7]),
                            (dadoPai.Valor.ObtenhaValor(30) == "E" ? 0 : cursorC190.ObtenhaDouble("ValorIcmsSubstituicao")) + Convert.ToDouble(analiticoC190Anterior[8]),
                            reducaoBc + Convert.ToDouble(analiticoC190Anterior[9]),
                            cursorC190.ObtenhaDouble("ValorIpi") + Convert.ToDouble(analiticoC190Anterior[10]),
                            vResolucaoMP009,
                            cursorC190.ObtenhaValor("Sequencia")
                        };

                        // The earlier row is removed by reference, and the E branch below appends
                        // the summed row. The note keeps one row per CST, CFOP and rate, now at
                        // the end of its list.
                        _dicionarioAnaliticoC190E[sequenciaNota].Remove(analiticoC190Anterior);
                    }
                    else
                    {
                        c190 = new ArrayList
                        {
                            "C190",
                            cst,
                            cfop,
                            naoAceitaUso ? 0 : cursorC190.ObtenhaValor("AliqIcms"),
                            cursorC190.ObtenhaValor("ValorOpe"),
                            naoAceitaUso ? 0 : cursorC190.ObtenhaValor("ValorBCIcms"),
                            naoAceitaUso ? 0 : cursorC190.ObtenhaValor("ValorIcms"),
                            dadoPai.Valor.ObtenhaValor(30) == "E" ? 0 : cursorC190.ObtenhaValor("ValorBCIcmsSub"),
                            dadoPai.Valor.ObtenhaValor(30) == "E" ? 0 : cursorC190.ObtenhaValor("ValorIcmsSubstituicao"),
                            reducaoBc,
                            cursorC190.ObtenhaDouble("ValorIpi"),
                            vResolucaoMP009,
                            cursorC190.ObtenhaValor("Sequencia")
                        };
                    }

                    // Each row goes to the cache of the current kind. Any kind other than S, DV or
                    // E goes to the C cache, which only the S, DV and E branches above empty.
                    if (dadoPai.Valor.ObtenhaValor(30) == "S")
                    {
                        if (this._dicionarioAnaliticoC190.ContainsKey(sequenciaNota))
                        {
                            this._dicionarioAnaliticoC190[sequenciaNota].Add(c190);
                        }
                        else
                        {
                            // The first row of a note starts a new list, which the dictionary
                            // stores as a copy of this one-item list.
                            IList<ArrayList> c190List = new List<ArrayList>();
                            c190List.Add(c190);
                            this._dicionarioAnaliticoC190.Add(sequenciaNota, new List<ArrayList>(c190List));
                        }
                    }
                    else if (dadoPai.Valor.ObtenhaValor(30) == "DV")
                    {
                        if (this._dicionarioAnaliticoC190Dv.ContainsKey(sequenciaNota))
                        {
                            this._dicionarioAnaliticoC190Dv[sequenciaNota].Add(c190);
                        }
                        else
                        {
                            IList<ArrayList> c190List = new List<ArrayList>();
                            c190List.Add(c190);
                            this._dicionarioAnaliticoC190Dv.Add(sequenciaNota, new List<ArrayList>(c190List));
                        }
                    }
                    else if (dadoPai.Valor.ObtenhaValor(30) == "E")
                    {
                        if (this._dicionarioAnaliticoC190E.ContainsKey(sequenciaNota))
                        {
                            this._dicionarioAnaliticoC190E[sequenciaNota].Add(c190);
                        }
                        else
                        {
                            IList<ArrayList> c190List = new List<ArrayList>();
                            c190List.Add(c190);
                            this._dicionarioAnaliticoC190E.Add(sequenciaNota, new List<ArrayList>(c190List));
                        }
                    }
                    else
                    {
                        if (this._dicionarioAnaliticoC190C.ContainsKey(sequenciaNota))
                        {
                            this._dicionarioAnaliticoC190C[sequenciaNota].Add(c190);
                        }
                        else
                        {
                            IList<ArrayList> c190List = new List<ArrayList>();
                            c190List.Add(c190);
                            this._dicionarioAnaliticoC190C.Add(sequenciaNota, new List<ArrayList>(c190List));
                        }
                    }
                }

                cursorC190.Dispose();
                // c190 holds only the last row built, so this stores 13 when any row was read and
                // -1 when none. While it is positive, later calls reuse the caches instead of
                // querying again until a branch above resets the counter to 0; -1 is reset to 0.
                this._lngC190 = c190.Count == 0 ? -1 : c190.Count;
            }

            // Returned empty when the period query found no rows or the note has no entry in the
            // current kind's cache.
            IList<ArrayList> ListaC190 = new List<ArrayList>();
            if (this._lngC190 > 0)
            {
                // Parent field 31 must parse as a long; it is the same value passed to the period
                // query and is matched with the cached Sequencia keys.
                long chaveANalitico = long.Parse(dadoPai.Valor.ObtenhaValor(31));

                if (dadoPai.Valor.ObtenhaValor(30) == "S" && this._dicionarioAnaliticoC190.ContainsKey(chaveANalitico))
                {
                    // The cached list itself is returned, so the caller gets the same list object
                    // that the cache holds.
                    ListaC190 = this._dicionarioAnaliticoC190[chaveANalitico];

                    foreach (ArrayList item in this._dicionarioAnaliticoC190[chaveANalitico])
                    {
                        // The first CFOP character chooses the totals. '5' or '6' (for example
                        // "5102") adds to the OD_V totals, and '1', '2' or '3' adds to the P_F
                        // totals. Any other first character adds to neither.
                        if ("56".Contains(item[2].ToString()[0]))
                        {
                            // Position 6 (ICMS) is rounded with the decimals of field 4 of the
                            // record, and position 10 (IPI) with the decimals of field 10.
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_BICMS_OD_V, this.ConverteNumeroFormatoSPED(item[6].ToString(), registro.Campos[4].CasasDecimais));
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_VLR_IPI_OD_V, this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais));
                        }
                        if ("123".Contains(item[2].ToString()[0]))
                        {
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_BICMS_P_F, this.ConverteNumeroFormatoSPED(item[6].ToString(), registro.Campos[4].CasasDecimais));
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_VLR_IPI_P_F, this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais));
                        }

                        // E510 totals are keyed by the CFOP paired with "00". An existing entry
                        // gets this IPI added to ValorIpi, and its ValorBcipi only has 0 added, so
                        // it does not change.
                        IdentificadorItemE510 indE510 = new IdentificadorItemE510(item[2].ToString(), "00");

                        if (totalizadoresBlocoE510.ContainsKey(indE510))
                        {
                            totalizadoresBlocoE510[indE510].ValorIpi += this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais);
                            totalizadoresBlocoE510[indE510].ValorBcipi += 0.00;
                        }
                        else
                        {
                            // The first item for a key creates the entry with this IPI and a zero
                            // IPI base.
                            ValorItemE510 valE510 = new ValorItemE510(this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais), 0.00);
                            totalizadoresBlocoE510.Add(indE510, valE510);
                        }
                    }
                }
                else if (dadoPai.Valor.ObtenhaValor(30) == "DV" && this._dicionarioAnaliticoC190Dv.ContainsKey(chaveANalitico))
                {
                    ListaC190 = this._dicionarioAnaliticoC190Dv[chaveANalitico];

                    foreach (ArrayList item in this._dicionarioAnaliticoC190Dv[chaveANalitico])
                    {
                        if ("56".Contains(item[2].ToString()[0]))
                        {
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_BICMS_OD_V, this.ConverteNumeroFormatoSPED(item[6].ToString(), registro.Campos[4].CasasDecimais));
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_VLR_IPI_OD_V, this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais));
                        }
                        if ("123".Contains(item[2].ToString()[0]))
                        {
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_BICMS_P_F, this.ConverteNumeroFormatoSPED(item[6].ToString(), registro.Campos[4].CasasDecimais));
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_VLR_IPI_P_F, this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais));
                        }

                        IdentificadorItemE510 indE510 = new IdentificadorItemE510(item[2].ToString(), "00");

                        if (totalizadoresBlocoE510.ContainsKey(indE510))
                        {
                            totalizadoresBlocoE510[indE510].ValorIpi += this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais);
                            totalizadoresBlocoE510[indE510].ValorBcipi += 0.00;
                        }
                        else
                        {
                            ValorItemE510 valE510 = new ValorItemE510(this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais), 0.00);
                            totalizadoresBlocoE510.Add(indE510, valE510);
                        }
                    }
                }
                else if (dadoPai.Valor.ObtenhaValor(30) == "E" && this._dicionarioAnaliticoC190E.ContainsKey(chaveANalitico))
                {
                    ListaC190 = this._dicionarioAnaliticoC190E[chaveANalitico];

                    foreach (ArrayList item in this._dicionarioAnaliticoC190E[chaveANalitico])
                    {
                        if ("56".Contains(item[2].ToString()[0]))
                        {
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_BICMS_OD_V, this.ConverteNumeroFormatoSPED(item[6].ToString(), registro.Campos[4].CasasDecimais));
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_VLR_IPI_OD_V, this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais));
                        }
                        if ("123".Contains(item[2].ToString()[0]))
                        {
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_BICMS_P_F, this.ConverteNumeroFormatoSPED(item[6].ToString(), registro.Campos[4].CasasDecimais));
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_VLR_IPI_P_F, this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais));
                        }

                        IdentificadorItemE510 indE510 = new IdentificadorItemE510(item[2].ToString(), "00");

                        if (totalizadoresBlocoE510.ContainsKey(indE510))
                        {
                            totalizadoresBlocoE510[indE510].ValorIpi += this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais);
                            totalizadoresBlocoE510[indE510].ValorBcipi += 0.00;
                        }
                        else
                        {
                            ValorItemE510 valE510 = new ValorItemE510(this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais), 0.00);
                            totalizadoresBlocoE510.Add(indE510, valE510);
                        }
                    }
                }
                else if (dadoPai.Valor.ObtenhaValor(30) != "S" && dadoPai.Valor.ObtenhaValor(30) != "DV" && dadoPai.Valor.ObtenhaValor(30) != "E" && this._dicionarioAnaliticoC190C.ContainsKey(chaveANalitico))
                {
                    ListaC190 = this._dicionarioAnaliticoC190C[chaveANalitico];

                    foreach (ArrayList item in this._dicionarioAnaliticoC190C[chaveANalitico])
                    {
                        if ("56".Contains(item[2].ToString()[0]))
                        {
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_BICMS_OD_V, this.ConverteNumeroFormatoSPED(item[6].ToString(), registro.Campos[4].CasasDecimais));
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_VLR_IPI_OD_V, this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais));
                        }
                        if ("123".Contains(item[2].ToString()[0]))
                        {
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_BICMS_P_F, this.ConverteNumeroFormatoSPED(item[6].ToString(), registro.Campos[4].CasasDecimais));
                            this.AcumuleTotalizador(TotalizadoresBlocoE.TOTAL_VLR_IPI_P_F, this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais));
                        }

                        IdentificadorItemE510 indE510 = new IdentificadorItemE510(item[2].ToString(), "00");

                        if (totalizadoresBlocoE510.ContainsKey(indE510))
                        {
                            totalizadoresBlocoE510[indE510].ValorIpi += this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais);
                            totalizadoresBlocoE510[indE510].ValorBcipi += 0.00;
                        }
                        else
                        {
                            ValorItemE510 valE510 = new ValorItemE510(this.ConverteNumeroFormatoSPED(item[10].ToString(), registro.Campos[10].CasasDecimais), 0.00);
                            totalizadoresBlocoE510.Add(indE510, valE510);
                        }
                    }
                }
            }

            return ListaC190;
        }
        /// <summary>
        /// Obtém o C191 a partir do Banco de Dados.
        /// </summary>
        /// <param name="documento"></param>
        /// <param name="bloco"></param>
        /// <param name="registro"></param>
        /// <param name="dadoPai"></param>
        /// <returns></returns>
        public IList<ArrayList> ObtenhaRegistroC191(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Holds at most one C191 row.
            List<ArrayList> analisesFecp = new List<ArrayList>();
            StringBuilder sql = new StringBuilder();
            // CST groups that choose the filter column and the output position. "010" and "070"
            // also appear in the next list, but this list is checked first, so they are handled
            // here.
            ArrayList c191Pais = new ArrayList { "000", "010", "020", "051", "070" };
            ArrayList c191Medias = new ArrayList { "010", "030", "070", "090", "201", "202", "203", "900" };
            ArrayList c191Proporcionais = new ArrayList { "060", "500" };

            // Parent field 2 is the CST. A two-character value gets a leading zero, so "00"
            // becomes "000" and matches the lists.
            string cst = dadoPai.Valor.ObtenhaValor(2);
            double fcpBasePais = 0, fcpBaseMedias = 0, fcpBaseProporcionais = 0;

            if (cst.Length == 2) cst = "0" + cst;

            // Parent field 4 is the rate. A comma becomes a dot before the invariant parse, and
            // text that fails to parse becomes 0. For example "12,00" turns into "12.00", because
            // decimal keeps its scale.
            string aliquota = dadoPai.Valor.ObtenhaValor(4).Replace(',', '.');
            decimal aliquotaDecimal;
            decimal.TryParse(aliquota, NumberStyles.Number, CultureInfo.InvariantCulture, out aliquotaDecimal);
            aliquota = aliquotaDecimal.ToString(CultureInfo.InvariantCulture);

            // Each statement ends with "AND ", so a branch must append its final condition before
            // running the query. When the CST is in none of the three lists, no query runs and the
            // method returns an empty list.
            sql.Append("SELECT SUM(icms_valor_fcp) AS valor_fcp ");
            sql.Append("FROM movimento_nota_fiscal_saida ");
            sql.Append("WHERE data_de_emissao BETWEEN '" + this._dataInicial + "' AND '" + this._dataFinal + "' AND ");
            sql.Append("empresa = " + this._empresa + " AND ");
            // The CST and parent field 3 (the CFOP) have single quotes doubled before they are
            // placed inside the quoted literals.
            sql.Append("codigo_situacao_tributaria = '" + EscapeTextoSql(cst) + "' AND ");
            sql.Append("codificacao_fiscal = '" + EscapeTextoSql(dadoPai.Valor.ObtenhaValor(3)) + "' AND ");

            // Only one branch runs, so at most one of the three sums can be non-zero.
            if (c191Pais.Contains(cst))
            {
                ICursor cursorFcpPais = this.ObtenhaComando(sql.Append("porcentagem_do_icms = " + aliquota).ToString()).ObtenhaCursor(500);

                if (cursorFcpPais.Proximo()) fcpBasePais = cursorFcpPais.ObtenhaDouble("valor_fcp");

                cursorFcpPais.Dispose();
            }
            else if (c191Medias.Contains(cst))
            {
                // This group compares the rate with perc_red_icms, while the other two groups
                // compare it with porcentagem_do_icms.
                ICursor cursorFcpMedias = this.ObtenhaComando(sql.Append("perc_red_icms = " + aliquota).ToString()).ObtenhaCursor(500);

                if (cursorFcpMedias.Proximo()) fcpBaseMedias = cursorFcpMedias.ObtenhaDouble("valor_fcp");

                cursorFcpMedias.Dispose();
            }
            else if (c191Proporcionais.Contains(cst))
            {
                ICursor cursorFcpProporcionais = this.ObtenhaComando(sql.Append("porcentagem_do_icms = " + aliquota).ToString()).ObtenhaCursor(500);

                if (cursorFcpProporcionais.Proximo()) fcpBaseProporcionais = cursorFcpProporcionais.ObtenhaDouble("valor_fcp");

                cursorFcpProporcionais.Dispose();
            }

            // No row is produced when the single sum is zero, negative or null-read as zero.
            if (fcpBasePais > 0 || fcpBaseMedias > 0 || fcpBaseProporcionais > 0)
            {
                // Positions 1, 2 and 3 hold the sums of the first, second and third CST groups.
                analisesFecp.Add(new ArrayList { "C191", fcpBasePais, fcpBaseMedias, fcpBaseProporcionais });
            }

            return analisesFecp;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a SQL string literal; null is
        /// returned unchanged.
        /// </summary>
        private static string EscapeTextoSql(string valor)
        {
            return valor == null ? valor : valor.Replace("'", "''");
        }

        /// <summary>
        /// Rounds a number to the given decimals by formatting it and parsing it back, both with
        /// the current culture. With ',' groups and '.' decimals, "1234.567" and 2 give "1,234.57",
        /// which parses back to 1234.57. Text that fails the first parse yields 0.
        /// </summary>
        private double ConverteNumeroFormatoSPED(string valor, int decimais)
        {
            decimal valorDecimal;
            decimal.TryParse(valor, out valorDecimal);
            valor = valorDecimal.ToString("N" + decimais.ToString());
            return double.Parse(valor);
        }

        /// <summary>
        /// Obtém o C195 a partir do Banco de Dados.
        /// </summary>
        /// <param name="documento"></param>
        /// <param name="bloco"></param>
        /// <param name="registro"></param>
        /// <param name="dadoPai"></param>
        /// <returns></returns>
        public IList<ArrayList> ObtenhaRegistroC195(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // The template receives company, start date, end date and parent field 31.
            this.strSQL = string.Format(Queries["obsLancamentoFiscal"],
                         this._empresa, this._dataInicial, this._dataFinal, dadoPai.Valor.ObtenhaValor(31));

            ICursor cursor = this.ObtenhaComando(this.strSQL).ObtenhaCursor(500);
            // Its first row's position 1 becomes the code of every C195 row, so that result must
            // have a row whenever the cursor has one.
            IList<ArrayList> d510Pai = this.ObtenhaRegistro0460(documento, bloco, registro, dadoPai);
            List<ArrayList> d570 = new List<ArrayList>();

            // One identical row is added per cursor row; no cursor column is read.
            while (cursor.Proximo())
            {
                d570.Add(new ArrayList
                {
                    "C195",
                    d510Pai[0][1],
                    "Outros Debitos",
                });
            }

            cursor.Dispose();
            return d570;
        }

        /// <summary>
        /// Obtém o C197 a partir do Banco de Dados.
        /// </summary>
        /// <param name="documento"></param>
        /// <param name="bloco"></param>
        /// <param name="registro"></param>
        /// <param name="dadoPai"></param>
        /// <returns></returns>
        public IList<ArrayList> ObtenhaRegistroC197(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Field 31 is read from the grandparent row (Ancestral), not from the direct parent.
            this.strSQL = string.Format(Queries["produtoscomdifal"],
                         this._empresa, this._dataInicial, this._dataFinal, dadoPai.Ancestral.Valor.ObtenhaValor(31));

            ICursor cursor = this.ObtenhaComando(this.strSQL).ObtenhaCursor(500);
            List<ArrayList> c197 = new List<ArrayList>();
            
            while (cursor.Proximo())
            {
                // Only rows whose "uf" is "GO" and whose difal is positive become C197 rows.
                if (cursor.ObtenhaValor("uf").Equals("GO"))
                {
                    if (cursor.ObtenhaDouble("difal") > 0)
                    {
                        // Position 1 is the fiscal code and position 3 the product code. The
                        // amount is difal in position 6, and the other positions are empty
                        // strings.
                        c197.Add(new ArrayList
                        {
                            "C197",
                            cursor.ObtenhaValor("codigofiscal"),
                            "",
                            cursor.ObtenhaValor("codigo_do_produto"),
                            "",
                            "",
                            cursor.ObtenhaDouble("difal"),
                            ""
                        });

                        // The amount is added to total_c197, which this method never resets, so it
                        // keeps growing over every call.
                        total_c197 += cursor.ObtenhaDouble("difal");
                    }
                }
            }

            cursor.Dispose();
            return c197;
        }
        /// <summary>
        /// Obtém o C300 a partir do Banco de Dados.
        /// </summary>
        /// <param name="documento"></param>
        /// <param name="bloco"></param>
        /// <param name="registro"></param>
        /// <param name="dadoPai"></param>
        /// <returns></returns>
        public IList<ArrayList> ObtenhaRegistroC300(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // A organização dos dados em sequencia é respeitata devido ordenação contida na query, sendo assim 
            // o primeiro elemento do C300 conterá a sequencia inicial e a sequencia final será a última
            this.strSQL = string.Format(Queries["resumodiarionfconsumidor"],
                         this._empresa, this._dataInicial, this._dataFinal);

            ICursor cursor = this.ObtenhaComando(this.strSQL).ObtenhaCursor(500);
            List<ArrayList> c300 = new List<ArrayList>();

            while (cursor.Proximo())
            {
                // Rows keep the query order that the comment above relies on. Positions 3 and 11
                // are left empty.
                c300.Add(new ArrayList
                {
                    "C300",
                    cursor.ObtenhaValor("modelo"),
                    cursor.ObtenhaValor("serie"),
                    "",
                    cursor.ObtenhaValor("NumDocInicial"),
                    cursor.ObtenhaValor("NumDocFinal"),
                    cursor.ObtenhaValor("DataEmissao"),
                    cursor.ObtenhaValor("ValorTotal"),
                    cursor.ObtenhaValor("ValorTotalPIS"),
                    cursor.ObtenhaValor("ValorTotalCOFINS"),
                    cursor.ObtenhaValor("ContaContabil"),
                    ""
                });
            }

            cursor.Dispose();
            return c300;
        }
        /// <summary>
        /// Obtém o C310 a partir do Banco de Dados.
        /// </summary>
        /// <param name="documento"></param>
        /// <param name="bloco"></param>
        /// <param name="registro"></param>
        /// <param name="dadoPai"></param>
        /// <returns></returns>
        public IList<ArrayList> ObtenhaRegistroC310(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Parent field 7 is parsed with DateTime.Parse using the current culture and passed to
            // the query as yyyy-MM-dd. Text that cannot be parsed throws here.
            this.strSQL = string.Format(Queries["cancelamentonfconsumidor"],
                         this._empresa, DateTime.Parse(dadoPai.Valor.ObtenhaValor(7)).ToString("yyyy-MM-dd"));

            ICursor cursor = this.ObtenhaComando(this.strSQL).ObtenhaCursor(500);
            List<ArrayList> c310 = new List<ArrayList>();

            while (cursor.Proximo())
            {
                // One row per cancelled document number on that day.
                c310.Add(new ArrayList
                {
                    "C310",
                    cursor.ObtenhaValor("NumDocCancelado")
                });
            }

            cursor.Dispose();
            return c310;
        }
        /// <summary>
        /// Obtém o C320 a partir do Banco de Dados.
        /// </summary>
        /// <param name="documento"></param>
        /// <param name="bloco"></param>
        /// <param name="registro"></param>
        /// <param name="dadoPai"></param>
        /// <returns></returns>
        public IList<ArrayList> ObtenhaRegistroC320(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Uses the same day conversion as C310, from parent field 7.
            this.strSQL = string.Format(Queries["reganaliticodiarionfconsumidor"],
                         this._empresa, DateTime.Parse(dadoPai.Valor.ObtenhaValor(7)).ToString("yyyy-MM-dd"));

            ICursor cursor = this.ObtenhaComando(this.strSQL).ObtenhaCursor(500);
            List<ArrayList> c320 = new List<ArrayList>();

            while (cursor.Proximo())
            {
                // The last position is left empty; the other eight are copied straight from the
                // cursor.
                c320.Add(new ArrayList
                {
                    "C320",
                    cursor.ObtenhaValor("CST"),
                    cursor.ObtenhaValor("CFOP"),
                    cursor.ObtenhaValor("AliqICMS"),
                    cursor.ObtenhaValor("ValorOperacao"),
                    cursor.ObtenhaValor("VlrBcICMS"),
                    cursor.ObtenhaValor("VlrICMS"),
                    cursor.ObtenhaValor("VlrRedBC"),
                    ""
                });
            }

            cursor.Dispose();
            return c320;
        }
        /// <summary>
        /// Obtém o C321 a partir do Banco de Dados.
        /// </summary>
        /// <param name="documento"></param>
        /// <param name="bloco"></param>
        /// <param name="registro"></param>
        /// <param name="dadoPai"></param>
        /// <returns></returns>
        public IList<ArrayList> ObtenhaRegistroC321(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // The day comes from field 7 of the grandparent row, converted the same way as in C310
            // and C320.
            this.strSQL = string.Format(Queries["itensresumonfconsumidor"],
                         this._empresa, DateTime.Parse(dadoPai.Ancestral.Valor.ObtenhaValor(7)).ToString("yyyy-MM-dd"));

            ICursor cursor = this.ObtenhaComando(this.strSQL).ObtenhaCursor(500);
            List<ArrayList> c321 = new List<ArrayList>();

            while (cursor.Proximo())
            {
                // Ten positions, all copied from the cursor without conversion.
                c321.Add(new ArrayList
                {
                    "C321",
                    cursor.ObtenhaValor("CodigoItem"),
                    cursor.ObtenhaValor("QtdeAcumulada"),
                    cursor.ObtenhaValor("unidade"),
                    cursor.ObtenhaValor("ValorTotal"),
                    cursor.ObtenhaValor("VlrDesconto"),
                    cursor.ObtenhaValor("VlrBcICMS"),
                    cursor.ObtenhaValor("VlrICMS"),
                    cursor.ObtenhaValor("VlrPIS"),
                    cursor.ObtenhaValor("VlrCofins")
                });
            }

            cursor.Dispose();
            return c321;
        }
    }
}
