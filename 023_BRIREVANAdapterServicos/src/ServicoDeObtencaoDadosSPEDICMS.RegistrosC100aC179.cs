/*
 * Builds SPED ICMS block C rows for records C100 through C179, each row an ArrayList whose first
 * element is the record code and whose remaining elements are field values in output order. The
 * query-backed methods read fields of the parent row (dadoPai, or its Ancestral) by
 * RegistroC100.Campos index. They format a named SQL template from
 * QueriesObtencaoDadosSPEDFiscal.Queries with the shared _empresa, _dataInicial and _dataFinal,
 * then walk the cursor from ObtenhaComando to build one row per result. State shared across calls
 * includes the strSQL field overwritten by every query, the vl_icms_uf_rem_total sum that C101
 * adds to, and the UtilitarioOrdemNumeracao singleton counter that C141 and C170 reset before
 * numbering rows. The remaining records return a single fixed row of empty fields without touching
 * the database.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using SabreFramework.Anotadores.Criacao;

using SPED.PrototipoCriador.Uteis;

using BRIREVAN.Adapter.Utilitario;

using BRIREVAN.InterfacesNegocio;


using SabreFramework.Persistencia.Interfaces;

using SPED.PrototipoCriador.Repositorios.MapeadoresI.Registros.Bloco_C;

namespace BRIREVAN.Adapter.Servicos
{
    public partial class ServicoDeObtencaoDadosSPEDICMS : ServicoDeObtencaoDadosSPED, SPED.PrototipoCriador.Interfaces.Fachada.IServicoDeObtencaoDadosSPEDICMS
    {
        #region Registro C100
        /**
        * Bloco C - Registro C100
        */
        public IList<ArrayList> ObtenhaRegistroC100(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // The template's placeholders are filled in the order start date, end date, company,
            // and the SQL text is handed unchanged to ObtenhaDadosRegistroC100, whose list is
            // returned as is.
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["notafiscal"], _dataInicial, _dataFinal, _empresa);
            IList<ArrayList> dados = ObtenhaDadosRegistroC100(strSQL);
            return dados;
        }

        /**
        * Bloco C - Registro C101
        */
        public IList<ArrayList> ObtenhaRegistroC101(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Unlike the C100 query, this template takes company first, then the date range, then
            // the parent's CHV_NFE as {3}, so the template's placeholders must follow this order.
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["dadosComplementarICMS"], _empresa, _dataInicial, _dataFinal, dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.CHV_NFE));
            // The query runs before the IND_OPER check below, so a cursor is opened and disposed
            // even when it is never read.
            ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);

            List<ArrayList> registros = new List<ArrayList>();

            // Rows are produced only when the parent's IND_OPER is anything other than the exact
            // string "0"; for "0" the result is an empty list.
            if (!dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.IND_OPER).Equals("0"))
            {
                while (cursor.Proximo())
                {
                    // Rows whose icmsDestino is zero or negative are skipped entirely, so they add
                    // nothing to the running total either.
                    if (cursor.ObtenhaDouble("icmsDestino") > 0)
                    {
                        registros.Add(new ArrayList()
                        {
                            "C101",
                            cursor.ObtenhaValor("valor_fcp"),
                            cursor.ObtenhaValor("icmsDestino"),
                            cursor.ObtenhaValor("icmsOrigem")
                        });
                        // The running total is a field, not a local, so it keeps growing across
                        // every C100 parent handled by this instance; nothing in this method
                        // resets it.
                        vl_icms_uf_rem_total += cursor.ObtenhaDouble("icmsOrigem");
                    }
                }
            }
            cursor.Dispose();
            return registros;
            
        }
        #endregion Registro C100

        #region Registro C110
        public IList<ArrayList> ObtenhaRegistroC110(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros = new List<ArrayList>();
            // A null or empty emission date returns an empty list before any query is built.
            if (string.IsNullOrEmpty(dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.DT_EMI)))
                return registros;

            // DT_EMI is read as dd/MM/yyyy by fixed positions (day at 0, month at 3, year at 6)
            // and rebuilt as yyyy-MM-dd, so "dd/MM/yyyy" becomes "yyyy-MM-dd"; a value shorter
            // than 10 characters makes Substring throw ArgumentOutOfRangeException.
            string dataEmissao = dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.DT_EMI).Substring(6, 4) + "-" + 
                                        dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.DT_EMI).Substring(3, 2) + "-" + 
                                        dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.DT_EMI).Substring(0, 2);
            // Placeholders are company, the rebuilt date, the literal "NF" and the parent's
            // NUM_DOC, in that order.
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["dadosComplementaresrNumeroNota"], _empresa, dataEmissao,"NF",
                                dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.NUM_DOC));
            
            ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);
            while (cursor.Proximo())
            {
                // The code passed to ObtenhaCodigoInfoCplt is operacao followed directly by
                // sequencia; the ?. turns a null operacao into an empty prefix, but sequencia has
                // no such guard.
                registros.Add(new ArrayList()
                {
                    "C110",
                    Conversores.ObtenhaCodigoInfoCplt(cursor.ObtenhaValor("operacao")?.ToString()+cursor.ObtenhaValor("sequencia").ToString()),
                    cursor.ObtenhaValor("txt_comp")
                });               
            }
            cursor.Dispose();
            return registros;
        }
        #endregion Registro C110

        
        #region Registro C111
        /// <summary>
        /// Returns one fixed C111 row: the code plus two empty fields, with no query and none of
        /// the parameters read.
        /// </summary>
        public ArrayList ObtenhaRegistroC111(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
            {
                "C111",
                "",
                ""
            };
        }
        #endregion Registro C111

        #region Registro C112
        /// <summary>
        /// Fixed C112 row: the code plus seven empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroC112(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
            {
                "C112",
                "",
                "",
                "",
                "",
                "",
                "",
                ""
            };
        }
        #endregion Registro C112

        #region Registro C113
        public IList<ArrayList> ObtenhaRegistroC113(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros = new List<ArrayList>();

            // Two conditions must both hold: the parent's IND_EMIT field contains the exact,
            // case-sensitive text "DOCUMENTO FISCAL REFERENCIADO", and the Ancestral's COD_MOD is
            // none of "02", "2D", "2E". Those three models are the ones C114 handles, so a
            // document never gets both C113 and C114 rows.
            if (dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.IND_EMIT).Contains("DOCUMENTO FISCAL REFERENCIADO") && !(new string[] { "02", "2D", "2E" }).Contains(dadoPai.Ancestral.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_MOD)))
            {

                // The referenced documents are looked up by the Ancestral's CHV_NFE, not by the
                // immediate parent.
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["documentoreferenciado"], _empresa, dadoPai.Ancestral.Valor.ObtenhaValor((int)RegistroC100.Campos.CHV_NFE));

                ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(1500);

                while (cursor.Proximo())
                {
                    // The element order is the output field order; the empty string between serie
                    // and numero fills a field this query does not supply.
                    registros.Add(new ArrayList()
                    {
                        "C113",
                        cursor.ObtenhaValor("IndOperacao"),
                        cursor.ObtenhaValor("IndEmitente"),
                        cursor.ObtenhaValor("Codigo"),
                        cursor.ObtenhaValor("CodModelo"),
                        cursor.ObtenhaValor("serie"),
                        "",
                        cursor.ObtenhaValor("numero"),
                        cursor.ObtenhaValor("DataEmissao"),
                        cursor.ObtenhaString("chave_acesso_nfe")
                    });
                    
                }
                cursor.Dispose();
            }
            return registros;
        }
        #endregion Registro C113

        #region Registro C114
        public IList<ArrayList> ObtenhaRegistroC114(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros = new List<ArrayList>();
            // COD_SIT of the Ancestral decides the operation type: only "S" and "DV" qualify, and
            // only together with model "02", "2D" or "2E".
            string tipoOperacao = dadoPai.Ancestral.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_SIT);

            if ((tipoOperacao.Equals("S") || tipoOperacao.Equals("DV")) 
                                && (new string[] { "02","2D","2E" }).Contains(dadoPai.Ancestral.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_MOD)))
            {
                // The referenced fiscal coupons are found by the Ancestral's CHV_NFE and the
                // company.
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["cupomfiscalreferenciado"], _empresa, dadoPai.Ancestral.Valor.ObtenhaValor((int)RegistroC100.Campos.CHV_NFE));

                ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);
                while (cursor.Proximo())
                {
                    registros.Add(new ArrayList()
                    {
                        "C114",
                        cursor.ObtenhaValor("modelo"),
                        cursor.ObtenhaValor("NumeroFabricacao"),
                        cursor.ObtenhaValor("caixa"),
                        cursor.ObtenhaValor("NumeroCupom"),
                        cursor.ObtenhaValor("DataEmissao"),
                    });
                }
                cursor.Dispose();
            }
            return registros;
        }
        #endregion Registro C114

        #region Registro C115
        /// <summary>
        /// Fixed C115 row: the code plus nine empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroC115(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
            {
                "C115",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                ""
            };
        }
        #endregion Registro C115

        #region Registro C130
        /// <summary>
        /// Fixed C130 row: the code plus seven empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroC130(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
            {
                "C130",
                "",
                "",
                "",
                "",
                "",
                "",
                ""
            };
        }
        #endregion Registro C130

        #region Registro C140
        public IList<ArrayList> ObtenhaRegistroC140(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros = new List<ArrayList>();

            // Invoice data is fetched only when the parent's model is exactly "01"; any other
            // model returns an empty list without a query.
            if (dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_MOD) == "01")
            {

                // COD_SIT "E" picks the entry query; every other value, including "S", "DV" and
                // empty, picks the exit query.
                string queryAux = dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_SIT).Equals("E") ? "faturanfentrada" : "faturanfsaida";
                strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries[queryAux], _empresa, dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.CHV_NFE));

                ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);
                while (cursor.Proximo())
                {
                    // QntParcelas is padded to two digits when its text is one character long, so
                    // 3 becomes "03"; longer values are passed through as the original object, not
                    // as a string.
                    registros.Add(new ArrayList()
                    {
                        "C140",
                        cursor.ObtenhaValor("status"),
                        cursor.ObtenhaValor("tipoTitulo"),
                        cursor.ObtenhaValor("NomeDocumento"),
                        cursor.ObtenhaValor("NumeroDocumento"),
                        cursor.ObtenhaValor("QntParcelas").ToString().Length==1? "0"+ cursor.ObtenhaValor("QntParcelas")?.ToString(): cursor.ObtenhaValor("QntParcelas") ,
                        cursor.ObtenhaValor("ValorTotal")
                    });   
                }
                cursor.Dispose();
            }
            return registros;
        }
        #endregion Registro C140

        #region Registro C141
        public IList<ArrayList> ObtenhaRegistroC141(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros = new List<ArrayList>();

            // Same entry or exit choice as C140, but taken from the Ancestral's COD_SIT, and with
            // no model check.
            string queryAux = dadoPai.Ancestral.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_SIT).Equals("E") ? "vencimentofaturaentrada" : "vencimentofaturasaida";
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries[queryAux], _empresa, dadoPai.Ancestral.Valor.ObtenhaValor((int)RegistroC100.Campos.CHV_NFE));
            // Resetting the shared counter before the loop makes installment numbers restart for
            // each invoice instead of continuing from the previous one.
            UtilitarioOrdemNumeracao.Instancia.ReiniciarContagem();
            ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);
            while (cursor.Proximo())
            {
                registros.Add(new ArrayList()
                    {
                        "C141",
                        UtilitarioOrdemNumeracao.Instancia.ObtenhaProximo(),
                        cursor.ObtenhaValor("DataVenc"),
                        cursor.ObtenhaValor("Valor")
                    });                    
            }
            cursor.Dispose();
            return registros;
        }
        #endregion Registro C141

        #region Registro C160
        public IList<ArrayList> ObtenhaRegistroC160(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros = new List<ArrayList>();
            if (dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_SIT).Equals("S"))
            {
            }
            return registros;
        }
        #endregion Registro C160

        #region Registro C165
        public ArrayList ObtenhaRegistroC165(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList()
            {
                "C165",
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
                ""
            };
        }
        #endregion Registro C165

        #region Registro C170
        public IList<ArrayList> ObtenhaRegistroC170(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Cleared at the start of every call, so nothing from the previous document carries
            // over.
            itemDictodos = "";
            string queryAux;

            // "S", "DV" and "E" each map to their own item query; any other COD_SIT, including
            // empty, falls to the canceled-document query.
            switch (dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_SIT))
            {
                case "S":
                    queryAux = "itensdocumentosaida";
                    break;
                case "DV":
                    queryAux = "itensdocumentodevolucao";
                    break;
                case "E":
                    queryAux = "itensdocumentoentrada";
                    break;
                default:
                    queryAux = "itensdocumentocancelada";
                    break;
                    
            }
            // The item counter restarts per document, so the first C170 row of each C100 starts
            // from the counter's initial value again.
            UtilitarioOrdemNumeracao.Instancia.ReiniciarContagem();
            strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries[queryAux], _empresa, dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.CHV_NFE));
            ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);
            
            List<ArrayList> registros = new List<ArrayList>();
            // For an "S" document of model "65" no items are emitted. The query has already run by
            // this point, so the cursor is disposed here before returning the empty list.
            if (dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_SIT) == "S" && dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_MOD) == "65")
            {
                cursor.Dispose();
                return registros;
            }
            while (cursor.Proximo())
            {
                ArrayList codigoRefCSOSNE = new ArrayList() { "1401", "2401" };
                // isST is true only for an "E" document whose CFOP is neither "1401" nor "2401"
                // and whose codigo_da_aliquota is "2". ArrayList.Contains compares with object
                // equality, so a CFOP that does not come back as a string never matches.
                bool isST = dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_SIT) == "E" && !codigoRefCSOSNE.Contains(cursor.ObtenhaValor("CFOP")) && cursor.ObtenhaString("codigo_da_aliquota") == "2";
                // These "0" defaults are what an ST item outputs; real values are copied in only
                // when isST is false.
                string BaseCalcICMS = "0";
                string VlrICMS = "0";
                string AliqICMS = "0";
                string BaseCalcSubst = "0";
                string VlrICMSSubst = "0";
                string AliqSubst = "0";
                string cstIcms = cursor.ObtenhaString("CST");
                string cfop = cursor.ObtenhaString("CFOP");

                if (!isST)
                {
                    BaseCalcICMS = cursor.ObtenhaString("BaseCalcICMS");
                    VlrICMS = cursor.ObtenhaString("VlrICMS");
                    AliqICMS = cursor.ObtenhaString("AliqICMS");
                    BaseCalcSubst = cursor.ObtenhaString("BaseCalcSubst");
                    VlrICMSSubst = cursor.ObtenhaString("VlrICMSSubst");
                    AliqSubst = cursor.ObtenhaString("AliqSubst");
                }
                else
                {
                    // For ST items only the first character of the CST is kept and "60" is
                    // appended, so "010" becomes "060"; an empty CST makes Substring throw.
                    cstIcms = cstIcms.Substring(0, 1) + "60";
                }

                // Field order here is the output order. For "E" documents the three substitution
                // fields are forced to "0" whatever isST was, and the last field is always the
                // literal "0".
                registros.Add(new ArrayList()
                {
                        "C170",
                        UtilitarioOrdemNumeracao.Instancia.ObtenhaProximo(),
                        cursor.ObtenhaValor("Codigo"),
                        cursor.ObtenhaValor("Descricao"),
                        cursor.ObtenhaValor("quantidade"),
                        cursor.ObtenhaValor("unidade"),
                        cursor.ObtenhaValor("VlrProdServico"),
                        cursor.ObtenhaValor("VlrDesconto"),
                        cursor.ObtenhaValor("MovFisico"),
                        cstIcms,
                        cfop,
                        cursor.ObtenhaValor("CodigoNatureza"),
                        BaseCalcICMS,
                        AliqICMS,
                        VlrICMS,
                        dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_SIT)=="E"?"0":BaseCalcSubst,
                        dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_SIT)=="E"?"0":AliqSubst,
                        dadoPai.Valor.ObtenhaValor((int)RegistroC100.Campos.COD_SIT)=="E"?"0":VlrICMSSubst,
                        cursor.ObtenhaValor("IndApuradorIPI"),
                        cursor.ObtenhaValor("CSTipi"),
                        cursor.ObtenhaValor("CodEnquadramentoIPI"),
                        cursor.ObtenhaValor("BaseCalcIPI"),
                        cursor.ObtenhaValor("AliqIPI"),
                        cursor.ObtenhaValor("VlrIPI"),
                        cursor.ObtenhaValor("CSTPis"),
                        cursor.ObtenhaValor("BaseCalcPIS"),
                        cursor.ObtenhaValor("AliqPIS"),
                        cursor.ObtenhaValor("QtdeBaseCalcPIS"),
                        cursor.ObtenhaValor("AliqPISReais"),
                        cursor.ObtenhaValor("VlrPIS"),
                        cursor.ObtenhaValor("CSTCofins"),
                        cursor.ObtenhaValor("BaseCalcCOFINS"),
                        cursor.ObtenhaValor("AliqCofinsPerct"),
                        cursor.ObtenhaValor("QtdeBaseCofins"),
                        cursor.ObtenhaValor("AliqCofinsReais"),
                        cursor.ObtenhaValor("VlrCofins"),
                        cursor.ObtenhaValor("CodContaAnalitica"),
                        "0"
                        });
            }
            // The cursor is disposed only after the loop finishes normally.
            cursor.Dispose();
            return registros;
        }
        #endregion Registro 170

        #region Registro C171
        /// <summary>
        /// Fixed C171 row: the code plus two empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroC171(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList()
            {
                "C171",
                "",
                ""
            };
        }
        #endregion Registro C171

        #region Registro C172
        /// <summary>
        /// Fixed C172 row: the code plus three empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroC172(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList()
            {
                "C172",
                "",
                "",
                ""
            };
        }
        #endregion Registro C172

        #region Registro C173
        /// <summary>
        /// Fixed C173 row: the code plus seven empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroC173(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
            {
                "C173",
                "",
                "",
                "",
                "",
                "",
                "",
                ""
            };
        }
        #endregion Registro C173

        #region Registro C174
        /// <summary>
        /// Fixed C174 row: the code plus three empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroC174(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {

            return new ArrayList
            {
                "C174",
                "",
                "",
                ""
            };
        }
        #endregion Registro C174

        #region Registro C175
        /// <summary>
        /// Fixed C175 row: the code plus four empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroC175(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
            {
                "C175",
                "",
                "",
                "",
                ""
            };
        }
        #endregion Registro C175

        #region Registro C176
        /// <summary>
        /// Fixed C176 row: the code plus twenty-six empty fields, with no query and no parameters
        /// read.
        /// </summary>
        public ArrayList ObtenhaRegistroC176(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
            {
                "C176",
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
                ""
            };
        }
        #endregion Registro C176

        #region Registro C177
        /// <summary>
        /// Fixed C177 row: the code plus one empty field.
        /// </summary>
        public ArrayList ObtenhaRegistroC177(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
            {
                "C177",
                ""
            };
        }
        #endregion Registro C177

        #region Registro C178
        /// <summary>
        /// Fixed C178 row: the code plus three empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroC178(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
             return new ArrayList
            {
                "C178",
                "",
                "",
                ""
            };
        }
        #endregion Registro C178

        #region Registro C179
        /// <summary>
        /// Fixed C179 row: the code plus five empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroC179(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
             return new ArrayList
            {
                "C179",
                "",
                "",
                "",
                "",
                ""
            };
        }
        #endregion Registro C179


    }
}
