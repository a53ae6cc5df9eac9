/*
 * Builds the rows of the ICMS SPED records C350 to C791 and D100 to D140 as ArrayLists whose first
 * element is the record code. Each query-backed method fills a named query from
 * QueriesObtencaoDadosSPEDFiscal using the company, the period bounds or values read from the
 * parent record (dadoPai) and its ancestors, then turns each cursor row into one list. The methods
 * share the strSQL field, and C390, C490 and C590 also add ICMS amounts to block E debit and
 * credit totals through AcumuleTotalizador. C470 fills the _dicionarioCaixaEcf cache once and then
 * serves later parents from it, while C490 clears the _lngC470 flag so that the next C470 call
 * queries again, so the order of calls matters. The remaining records return fixed rows holding
 * only the record code and empty fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SabreFramework.Anotadores.Criacao;
using SPED.PrototipoCriador.Interfaces.Fachada;
using SPED.PrototipoCriador.Uteis;
using SPED.PrototipoCriador.Uteis.Valorados;
using BRIREVAN.Adapter.Utilitario;

namespace BRIREVAN.Adapter.Servicos
{
    public partial class ServicoDeObtencaoDadosSPEDICMS : ServicoDeObtencaoDadosSPED, IServicoDeObtencaoDadosSPEDICMS
    {
        #region BLOCO C

        #region REGISTRO C350

        /// <summary>
        /// Child records read this row by position. Sequencia is the 13th element, and C370 and
        /// C390 read position 13 of their parent. Any column added or removed before it therefore
        /// changes the key those children use.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroC350(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // Placeholders are filled in order: {0} company, {1} period start, {2} period end.
            // strSQL is a shared field, so it holds the last query built by whichever method ran
            // most recently.
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["notafiscalconsumidor"], _empresa, _dataInicial, _dataFinal);
            
            // The cursor is opened on the formatted command. When no row matches, the loop body
            // never runs and an empty list is returned.
            var rdr = this.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> lstReturn = new List<ArrayList>();

			while (rdr.Proximo())
			{
				lstReturn.Add(new ArrayList { "C350", rdr.ObtenhaValor("Serie"), "", rdr.ObtenhaValor("NumeroDoc"),
					rdr.ObtenhaValor("DataEmissao"), rdr.ObtenhaValor("CNPJouCPF"), rdr.ObtenhaValor("VlrMercadoria"), rdr.ObtenhaValor("VlrDocumento"), 
					rdr.ObtenhaValor("VlrDesconto"), rdr.ObtenhaValor("ValorPIS"), rdr.ObtenhaValor("ValorCOFINS"), "", rdr.ObtenhaValor("sequencia")});
			}

			// The rows have already been copied into lstReturn, so the cursor can be released
			// before the list is handed back.
			rdr.Dispose();
			return lstReturn;
        }

        #endregion

        #region REGISTRO C370

        public IList<ArrayList> ObtenhaRegistroC370(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // Only the parent C350 row's position 13 (its sequencia) is used to select the items.
            // The period dates are not passed to this query.
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["itensnotafiscalconsumidor"], _empresa, dadoPai.Valor.ObtenhaValor(13));
            var rdr = this.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> lstReturn = new List<ArrayList>();

			while (rdr.Proximo())
			{
                // The second column comes from a shared singleton rather than from the loop
                // counter. Its value therefore depends on every earlier call to ObtenhaProximo,
                // not only on this parent's items.
                lstReturn.Add(new ArrayList { "C370" 
                    , UtilitarioOrdemNumeracao.Instancia.ObtenhaProximo()
                    , rdr.ObtenhaValor("CodigoItem")
                    , rdr.ObtenhaValor("quantidade")
                    , rdr.ObtenhaValor("unidade")
                    , rdr.ObtenhaValor("ValorItem")
                    , rdr.ObtenhaValor("VlrDesconto")
                });
			}

			rdr.Dispose();
			return lstReturn;
        }

        #endregion

        #region REGISTRO C390

        public IList<ArrayList> ObtenhaRegistroC390(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // Keyed the same way as C370, by the parent C350 row's position 13.
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["registroanaliticovendaconsumidor"], _empresa, dadoPai.Valor.ObtenhaValor(13));
            
            var rdr = this.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> lstReturn = new List<ArrayList>();

			while (rdr.Proximo())
			{
                lstReturn.Add(new ArrayList { "C390", rdr.ObtenhaValor("CST"), rdr.ObtenhaValor("CFOP")
                    , rdr.ObtenhaValor("AliqIcms"), rdr.ObtenhaValor("ValorOpe"), rdr.ObtenhaValor("ValorBCIcms")
                    , rdr.ObtenhaValor("ValorIcms"), rdr.ObtenhaValor("ValorRedBC"), ""});

                // The first character of CFOP decides which total receives ValorIcms, so CFOP must
                // not be empty here. For example, 5102 or 6102 adds the value to the debit total,
                // while 7101 matches neither test.
                if ("56".Contains(rdr.ObtenhaValor("CFOP").ToString()[0]))
					AcumuleTotalizador(TotalizadoresBlocoE.TotalDebitoRegistroC300, rdr.ObtenhaDouble("ValorIcms"));

				// A CFOP starting with 1, 2 or 3 (for example 1102) adds ValorIcms to the credit
				// total. A single row can match at most one of the two tests.
				if ("123".Contains(rdr.ObtenhaValor("CFOP").ToString()[0]))
					AcumuleTotalizador(TotalizadoresBlocoE.TotalCreditoRegistroC300, rdr.ObtenhaDouble("ValorIcms"));
			}

			rdr.Dispose();
			return lstReturn;
        }

        #endregion

        #region REGISTRO C410

        public IList<ArrayList> ObtenhaRegistroC410(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // A _strVersao of exactly "2" selects the query without a suffix. Any other value,
            // including null, selects the "v11" variant.
            if (_strVersao == "2")
            {
                // Parameter {1} is the parent's position 2, parsed as a date with the current
                // culture and rewritten as yyyy-MM-dd. A text that cannot be parsed throws here.
                // Parameter {2} is position 6 of the grandparent.
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["totalizadorpiscofins"], _empresa, DateTime.Parse(dadoPai.Valor.ObtenhaValor(2)).ToString("yyyy-MM-dd"), dadoPai.Ancestral.Valor.ObtenhaValor(6));
            }
            else
            {
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["totalizadorpiscofinsv11"], _empresa, DateTime.Parse(dadoPai.Valor.ObtenhaValor(2)).ToString("yyyy-MM-dd"), dadoPai.Ancestral.Valor.ObtenhaValor(6));
            }

            var rdr = this.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> lstReturn = new List<ArrayList>();

			while (rdr.Proximo())
            {
                lstReturn.Add(new ArrayList { "C410", rdr.ObtenhaValor("TotalPIS"), rdr.ObtenhaValor("TotalCOFINS")});
            }

            rdr.Dispose();
            return lstReturn;
        }

        #endregion

        #region REGISTRO C420

        public IList<ArrayList> ObtenhaRegistroC420(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {            
            if (_strVersao == "2")
            {
                // Uses the same three keys as C410: company, the parent's date at position 2, and
                // the grandparent's position 6.
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["totalizadoresparciasecf"], _empresa, DateTime.Parse(dadoPai.Valor.ObtenhaValor(2)).ToString("yyyy-MM-dd"), dadoPai.Ancestral.Valor.ObtenhaValor(6));
            }
            else
            {
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["totalizadoresparciasecfv11"], _empresa, DateTime.Parse(dadoPai.Valor.ObtenhaValor(2)).ToString("yyyy-MM-dd"), dadoPai.Ancestral.Valor.ObtenhaValor(6));
            }

            var rdr = this.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> lstReturn = new List<ArrayList>();

			while (rdr.Proximo())
			{
                lstReturn.Add(new ArrayList { "C420", rdr.ObtenhaValor("CodTotalParcial"), rdr.ObtenhaValor("VlrAcumulado"), rdr.ObtenhaValor("NroTotalizador"), rdr.ObtenhaValor("DescTotalizador")});
				
			}

			rdr.Dispose();
			return lstReturn;
        }

        #endregion

        #region REGISTRO C425

        public IList<ArrayList> ObtenhaRegistroC425(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            if (_strVersao == "2")
            {
                // Each lookup reaches one level higher than in C420. The date comes from the
                // grandparent's position 2, and position 6 comes from the great-grandparent.
                // Moving this record to a different depth in the tree would break both lookups.
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["resumoitensecf"], _empresa, DateTime.Parse(dadoPai.Ancestral.Valor.ObtenhaValor(2)).ToString("yyyy-MM-dd"), dadoPai.Ancestral.Ancestral.Valor.ObtenhaValor(6));
            }
            else
            {
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["resumoitensecfv11"], _empresa, DateTime.Parse(dadoPai.Ancestral.Valor.ObtenhaValor(2)).ToString("yyyy-MM-dd"), dadoPai.Ancestral.Ancestral.Valor.ObtenhaValor(6));
            }

            var rdr = this.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> lstReturn = new List<ArrayList>();

			while (rdr.Proximo())
			{
                lstReturn.Add(new ArrayList { "C425", rdr.ObtenhaValor("CodItem"), rdr.ObtenhaValor("Qtde"), 
                    rdr.ObtenhaValor("unidade"), rdr.ObtenhaValor("VlrItem"), rdr.ObtenhaValor("VlrPIS"), rdr.ObtenhaValor("VlrCOFINS")});
				
			}

			rdr.Dispose();
			return lstReturn;
        }

        #endregion

        #region REGISTRO C460

        /// <summary>
        /// Shared by C460 to turn each row into one of two layouts. Both layouts have the same
        /// width and end with sequencia, so the child C470 always finds that key at position 11.
        /// </summary>
        private IList<ArrayList> ObtenhaDadosRegistroC460(string query)
        {
            var rdr = this.ObtenhaComando(query).ObtenhaCursor(500);
            IList<ArrayList> lstsaida = new List<ArrayList>();

            while (rdr.Proximo())
            {
                // The comparison is on the exact text, so only "02" takes the short layout. A
                // value such as "2" falls through to the full layout.
                switch (rdr.ObtenhaValor("CodSituacao").ToString())
                {
                    case "02":
                        lstsaida.Add(Excecao1RegistroC460(rdr));
                        break;
                    default:
                        lstsaida.Add(DadosRegistroC460(rdr));
                        break;
                }
            }

            rdr.Dispose();
            return lstsaida;
        }

        /// <summary>
        /// Date, amounts, document number of the buyer and name are left empty. Only model,
        /// situation code, COO number and sequencia are kept, which leaves sequencia as the 11th
        /// element.
        /// </summary>
        private ArrayList Excecao1RegistroC460(SabreFramework.Persistencia.Interfaces.ICursor rdr)
        {
            return new ArrayList { "C460", rdr.ObtenhaValor("CodModelo"), rdr.ObtenhaValor("CodSituacao"), rdr.ObtenhaValor("NumCOO")
                                            , "", "", "", "", "", "", rdr.ObtenhaValor("sequencia") };
        }

        /// <summary>
        /// Chooses the formatter by length alone. A 14-character value is formatted with SpedCNPJ,
        /// while an 11-character value, or an empty one, is formatted with SpedCPF.
        /// </summary>
        private string ObtenhaCPFouCNPJ(string str)
        {
            return (str.Length > 11) ? new SpedCNPJ(str).ToString() : new SpedCPF(str).ToString();
        }

        /// <summary>
        /// The CPFouCNPJ column is converted to text and formatted through ObtenhaCPFouCNPJ. All
        /// other values are copied as read.
        /// </summary>
        private ArrayList DadosRegistroC460(SabreFramework.Persistencia.Interfaces.ICursor rdr)
        {
            return new ArrayList { "C460", rdr.ObtenhaValor("CodModelo"), rdr.ObtenhaValor("CodSituacao"), rdr.ObtenhaValor("NumCOO")
                                            , rdr.ObtenhaValor("DataEmissao"), rdr.ObtenhaValor("VlrDocumento"), rdr.ObtenhaValor("VlrPIS"), rdr.ObtenhaValor("VlrCOFINS")
                                            , ObtenhaCPFouCNPJ(rdr.ObtenhaValor("CPFouCNPJ").ToString()), rdr.ObtenhaValor("NomeAdquirinte"), rdr.ObtenhaValor("sequencia") };
        }

        public IList<ArrayList> ObtenhaRegistroC460(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            if (_strVersao == "2")
            {
                // Uses the same version choice and the same date and ancestor keys as C410.
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["docemitidoecf"], _empresa, DateTime.Parse(dadoPai.Valor.ObtenhaValor(2)).ToString("yyyy-MM-dd"), dadoPai.Ancestral.Valor.ObtenhaValor(6));
            }
            else
            {
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["docemitidoecfv11"], _empresa, DateTime.Parse(dadoPai.Valor.ObtenhaValor(2)).ToString("yyyy-MM-dd"), dadoPai.Ancestral.Valor.ObtenhaValor(6));
            }

            // The full query text is written to the console on every call.
            Console.WriteLine("Passando por [C460] ->> " + strSQL);
            IList<ArrayList> lstResposta = ObtenhaDadosRegistroC460(strSQL);
            
            return lstResposta;
        }

        #endregion

        #region REGISTRO C470

        /// <summary>
        /// Items for the whole group are loaded once and grouped by Sequencia in
        /// _dicionarioCaixaEcf. Each later call only looks up its parent's key, which is the parent
        /// C460 row's position 11.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroC470(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
			ArrayList lstReturn = new ArrayList();

			// _lngC470 acts as a loaded flag. It is zero at the start, and C490 sets it back to
			// zero, so the query runs only on the first call after that.
			if (_lngC470 == 0)
			{
			    if (_strVersao == "2")
                {
                    // Parameter {1} is position 11 of the parent that triggered the load. The
                    // period bounds and _intCaixaEmpresa complete the filter. The text is kept in
                    // the _strSql0200 field rather than in strSQL.
                    _strSql0200 = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["itensdoecftodospordatacaixa"],
                    _empresa, dadoPai.Valor.ObtenhaValor(11), _dataInicial, _dataFinal, _intCaixaEmpresa);
                }
                else
                {
                    _strSql0200 = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["itensdoecftodospordatacaixav11"],
                    _empresa, dadoPai.Valor.ObtenhaValor(11), _dataInicial, _dataFinal, _intCaixaEmpresa);
                }
				Console.WriteLine("Passando por [C470] ->>" + _strSql0200);
				var rdr = this.ObtenhaComando(_strSql0200).ObtenhaCursor(500);

				while (rdr.Proximo())
				{
					// The Sequencia column is the grouping key and must match the number the
					// parent C460 row carries at position 11.
					long prt = rdr.ObtenhaLongo("Sequencia");
					// lstReturn is replaced on every row. After the loop it holds the last row
					// read, or is still the empty list if no row came back.
					lstReturn = new ArrayList { "C470", rdr.ObtenhaValor("CodItem"), rdr.ObtenhaValor("QtdeItem"), rdr.ObtenhaValor("QtdeCancelada"),
						rdr.ObtenhaValor("unidade"), rdr.ObtenhaValor("VlrItem"), rdr.ObtenhaValor("CstICMS"),
						rdr.ObtenhaValor("CFOP"), rdr.ObtenhaValor("AliqICMS"), rdr.ObtenhaValor("VlrPIS"), rdr.ObtenhaValor("VlrCOFINS"), rdr.ObtenhaValor("Sequencia") };

					// Rows sharing a Sequencia are appended in cursor order to that key's list.
					// The first row for a key creates a new list.
					if (_dicionarioCaixaEcf.ContainsKey(prt))
						_dicionarioCaixaEcf[prt].Add(lstReturn);
					else
					{
						IList<ArrayList> lst = new List<ArrayList>();
						lst.Add(lstReturn);
						_dicionarioCaixaEcf.Add(prt, new List<ArrayList>(lst));
					}
				}

				rdr.Dispose();
				// This always leaves a non-zero value, which marks the cache as loaded. It is 1
				// when no row was read, and otherwise the column count of the last row, which is
				// 12.
				_lngC470 = (lstReturn.Count == 0) ? 1 : lstReturn.Count;
			}

			IList<ArrayList> lstResposta = new List<ArrayList>();
			
            if (_lngC470 != 0)
            {
                // The parent's position 11 must be numeric text, or long.Parse throws.
                long lngPRT = long.Parse(dadoPai.Valor.ObtenhaValor(11));

                if (_dicionarioCaixaEcf.ContainsKey(lngPRT))
				    lstResposta = _dicionarioCaixaEcf[lngPRT];
            }

            return lstResposta;
        }

        #endregion

        #region REGISTRO C490

        public IList<ArrayList> ObtenhaRegistroC490(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // Clearing the flag makes the next C470 call run its query again. The dictionary
            // itself is not emptied here.
            _lngC470 = 0;

            // Unlike the other ECF records, this one has no version variant, so the same query is
            // used for every _strVersao.
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["reganaliticoecf"], _empresa, DateTime.Parse(dadoPai.Valor.ObtenhaValor(2)).ToString("yyyy-MM-dd"), dadoPai.Ancestral.Valor.ObtenhaValor(6));

            var rdr = this.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> lstReturn = new List<ArrayList>();

			while (rdr.Proximo())
			{
                // Only the last two characters of CstICMS are checked, so the code must be at
                // least two characters long. For example, "040" gives "40".
                string strTratarCST = (rdr.ObtenhaString("CstICMS").Substring(rdr.ObtenhaString("CstICMS").Length - 2, 2));
				ArrayList lst = new ArrayList { "30", "40", "41", "50", "60" };

                // For a CST ending in 30, 40, 41, 50 or 60, the aliquot, ICMS base and ICMS value
                // are written as 0. The operation value is always kept.
                lstReturn.Add(new ArrayList { "C490", rdr.ObtenhaValor("CstICMS"), rdr.ObtenhaValor("CFOP"), 
                    lst.Contains(strTratarCST) ? 0 : rdr.ObtenhaValor("AliqICMS"), rdr.ObtenhaValor("VlrOperacao"),
					lst.Contains(strTratarCST) ? 0 : rdr.ObtenhaValor("VlrBcICMS"),
                    lst.Contains(strTratarCST) ? 0 : rdr.ObtenhaValor("VlrICMS"),
                    ""});

				// Those same CSTs add nothing to block E. For example, CST "000" with CFOP 5102
				// adds VlrIcms to the debit total, while "040" with the same CFOP adds nothing.
				if (!lst.Contains(strTratarCST))
				{
					// Here debits also include CFOPs starting with 7, as in C590 but not in C390.
					if ("567".Contains(rdr.ObtenhaValor("CFOP").ToString()[0]))
						AcumuleTotalizador(TotalizadoresBlocoE.TotalDebitoRegistroC300, rdr.ObtenhaDouble("VlrIcms"));

					if ("123".Contains(rdr.ObtenhaValor("CFOP").ToString()[0]))
						AcumuleTotalizador(TotalizadoresBlocoE.TotalCreditoRegistroC300, rdr.ObtenhaDouble("VlrIcms"));
				}
			}

			rdr.Dispose();
			return lstReturn;
        }

        #endregion

        #region REGISTRO C495

        public ArrayList ObtenhaRegistroC495(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // A fixed row with the record code and empty fields only. No data is read.
            return new ArrayList { "C495", "", "", "", "", "", "", "", "", "", "", "", "", "", ""  };
        }

        #endregion

        #region REGISTRO C500

        public IList<ArrayList> ObtenhaRegistroC500(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["notafiscalconsumo"], _empresa, _dataInicial, _dataFinal);
            
            var rdr = this.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> lstReturn = new List<ArrayList>();

			while (rdr.Proximo())
			{
				string strNatureza = "";
				// The comparison is on the exact text, so only model "55" writes "1" in that
				// column. Every other model leaves it empty.
				if (rdr.ObtenhaString("Modelo") == "55")
					strNatureza = "1";

				// The additional-information code is looked up with the sequence prefixed by "E".
				// Sequencia is the 41st element, the position that C590 reads from its parent, so
				// the 40 columns before it must keep their count.
				lstReturn.Add(new ArrayList { "C500", rdr.ObtenhaValor("IndOperacao"), rdr.ObtenhaValor("IndEmitente"),
					rdr.ObtenhaValor("CodigoParticipante"), rdr.ObtenhaValor("Modelo"), rdr.ObtenhaValor("CodSituacao"),
					rdr.ObtenhaValor("Serie"), "", rdr.ObtenhaValor("CodigoConsumo"), rdr.ObtenhaValor("NumeroDocFiscal"),
					rdr.ObtenhaValor("DataEmissao"), rdr.ObtenhaValor("DataSaidaEntrada"), rdr.ObtenhaValor("VlrTotalNota"),
					rdr.ObtenhaValor("VlrDesconto"), rdr.ObtenhaValor("VlrFornecidoConsumido"), "", "", "",
					rdr.ObtenhaValor("BaseCalcICMS"), rdr.ObtenhaValor("VlrICMS"), rdr.ObtenhaValor("BaseCalcSubst"),
					rdr.ObtenhaValor("VlrICMSSubst"), Conversores.ObtenhaCodigoInfoCplt("E" + rdr.ObtenhaValor("sequencia")), rdr.ObtenhaValor("VlrPIS"),
					rdr.ObtenhaValor("VlrCOFINS"), rdr.ObtenhaValor("TipoDeLigacao"), rdr.ObtenhaValor("GrupoTensao"),
					rdr.ObtenhaValor("ChaveNFe"), strNatureza, "", "", "", rdr.ObtenhaValor("conta_contabil"), "", "", "", "", "", "", "", rdr.ObtenhaValor("Sequencia") });
			}

			rdr.Dispose();
			return lstReturn;
        }

        #endregion

        #region REGISTRO C510

        public ArrayList ObtenhaRegistroC510(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList { "C510", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        }

        #endregion

        #region REGISTRO C590

        public IList<ArrayList> ObtenhaRegistroC590(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // Keyed only by the parent C500 row's position 41, which is its Sequencia.
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["totalnotafiscalconsumo"], _empresa, dadoPai.Valor.ObtenhaValor(41));
            
            var rdr = this.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> lstReturn = new List<ArrayList>();

			while (rdr.Proximo())
			{
                lstReturn.Add(new ArrayList { "C590", rdr.ObtenhaValor("CST"), rdr.ObtenhaValor("CFOP"), rdr.ObtenhaValor("AliqIcms"),
                    rdr.ObtenhaValor("ValorOpe"), rdr.ObtenhaValor("ValorBCIcms"), rdr.ObtenhaValor("ValorIcms"),
					rdr.ObtenhaValor("ValorBCIcmsSub"), rdr.ObtenhaValor("ValorIcmsSubstituicao"), rdr.ObtenhaValor("ValorRedBC"), "" });

				// The debit test accepts CFOPs starting with 5, 6 or 7, and the credit test
				// accepts those starting with 1, 2 or 3. The ICMS amount used is ValorIcms, not
				// the substitution value.
				if ("567".Contains(rdr.ObtenhaValor("CFOP").ToString()[0]))
					AcumuleTotalizador(TotalizadoresBlocoE.TotalDebitoRegistroC300, rdr.ObtenhaDouble("ValorIcms"));

				if ("123".Contains(rdr.ObtenhaValor("CFOP").ToString()[0]))
					AcumuleTotalizador(TotalizadoresBlocoE.TotalCreditoRegistroC300, rdr.ObtenhaDouble("ValorIcms"));
			}

			rdr.Dispose();
			return lstReturn;
        }

        #endregion

        #region REGISTRO C600

        public ArrayList ObtenhaRegistroC600(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // A fixed row of empty fields, like C495.
            return new ArrayList { "C600", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        }

        #endregion

        #region REGISTRO C601

        public ArrayList ObtenhaRegistroC601(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // The record code followed by a single empty field.
            return new ArrayList { "C601", ""};
        }

        #endregion

        #region REGISTRO C610

        public ArrayList ObtenhaRegistroC610(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList { "C610", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        }

        #endregion

        #region REGISTRO C690

        public ArrayList ObtenhaRegistroC690(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList { "C690", "", "", "", "", "", "", "", "", "", ""};
        }

        #endregion

        #region REGISTRO C700

        public ArrayList ObtenhaRegistroC700(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList { "C700", "", "", "", "", "", "", "", "" };
        }

        #endregion

        #region REGISTRO C790

        public ArrayList ObtenhaRegistroC790(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList { "C790", "", "", "", "", "", "", "", "", "", "" };
        }

        #endregion

        #region REGISTRO C791

        public ArrayList ObtenhaRegistroC791(InterfacesNegocio.IDocumento documento, InterfacesNegocio.IBloco bloco, InterfacesNegocio.IRegistro registro, InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList { "C791", "", "", ""};
        }

        #endregion

        #endregion

        #region REGISTRO D100

        public IList<ArrayList> ObtenhaRegistroD100(
            InterfacesNegocio.IDocumento documento,
            InterfacesNegocio.IBloco bloco,
            InterfacesNegocio.IRegistro registro,
            InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // The query is placed in the shared strSQL field before delegating, because the base
            // method's parameters carry no query. Its placeholders are company, period start and
            // period end.
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["conhecimentofrete"], this._empresa, this._dataInicial, this._dataFinal);
            return base.ObtenhaRegistroD100(documento, bloco, registro, dadoPai);
        }
        #endregion
        #region REGISTRO D110

        public ArrayList ObtenhaRegistroD110(
            InterfacesNegocio.IDocumento documento, 
            InterfacesNegocio.IBloco bloco, 
            InterfacesNegocio.IRegistro registro, 
            InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // A fixed row: the record code and four empty fields.
            return new ArrayList {
			    "D110",
			    "",
                "",
                "",
                ""
            };
        }
        #endregion
        #region REGISTRO D120
        public ArrayList ObtenhaRegistroD120(
            InterfacesNegocio.IDocumento documento, 
            InterfacesNegocio.IBloco bloco, 
            InterfacesNegocio.IRegistro registro, 
            InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
			// Same shape as D110 under a different record code.
			return new ArrayList {
				"D120",
				"",
                "",
                "",
                ""
            };
        }
        #endregion
        #region REGISTRO D130
        public ArrayList ObtenhaRegistroD130(
            InterfacesNegocio.IDocumento documento, 
            InterfacesNegocio.IBloco bloco, 
            InterfacesNegocio.IRegistro registro, 
            InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
            // Only the record code is filled. Every following field is an empty string.
            return new ArrayList {
				"D130", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", //10
                "", 
                "", 
                "", 
                "", 
            };
        }
        #endregion
        #region REGISTRO D140
        public ArrayList ObtenhaRegistroD140(
            InterfacesNegocio.IDocumento documento, 
            InterfacesNegocio.IBloco bloco, 
            InterfacesNegocio.IRegistro registro, 
            InterfacesNegocio.IDadosInformacaoDigital dadoPai)
        {
			// A fixed row of empty fields, built the same way as D130.
			return new ArrayList {
				"D140", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
                "", 
            };
        }
        #endregion
    }
}
