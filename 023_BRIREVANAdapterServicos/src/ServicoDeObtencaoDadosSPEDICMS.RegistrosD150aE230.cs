/*
 * Builds the rows of block D (D150 to D697) and block E (E001 to E230) of an ICMS SPED file, as
 * one partial part of the data service class. Each method returns either one ArrayList or a list
 * of them, where element zero is the register tag and the rest are field values in output order.
 * Methods that read data format a named query from QueriesObtencaoDadosSPEDFiscal with the shared
 * _empresa, period dates or a parent-row field, then copy cursor columns into rows. D190 and D590
 * add ICMS into the shared totalizadoresBlocoE, and E110 later reads those totals with total_c197,
 * so those D registers must run before E110. The other methods return fixed rows and ignore their
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using SabreFramework.Persistencia;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using SabreFramework.Persistencia.Interfaces;

using SPED.PrototipoCriador;
using SPED.PrototipoCriador.Interfaces.Fachada;

using BRIREVAN.InterfacesNegocio;
using BRIREVAN.Negocios.Documentos;


using SPED.PrototipoCriador.Uteis;

namespace BRIREVAN.Adapter.Servicos
{
    public partial class ServicoDeObtencaoDadosSPEDICMS : ServicoDeObtencaoDadosSPED, IServicoDeObtencaoDadosSPEDICMS, IObjetoRemoto
    {
        #region Blocos D

        #region Bloco D100

        /// <summary>
        /// Returns a single D150 row made of the tag and ten empty fields, whatever the document,
        /// block, register or parent row passed in.
        /// </summary>
        public ArrayList ObtenhaRegistroD150(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D150",
                    "", "", "", "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D160 row of the tag and seven empty fields; no data source is consulted.
        /// </summary>
        public ArrayList ObtenhaRegistroD160(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D160",
                    "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Same shape as D160: the D161 tag followed by seven empty fields, built the same way on
        /// every call.
        /// </summary>
        public ArrayList ObtenhaRegistroD161(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D161",
                    "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D162 row of the tag and nine empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD162(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D162",
                    "", "", "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D170 row of the tag and thirteen empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD170(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D170",
                    "", "", "", "", "", "", "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D180 row with the tag and sixteen empty fields, laid out in groups of five,
        /// five and six.
        /// </summary>
        public ArrayList ObtenhaRegistroD180(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D180",
                    "", "", "", "", "",
                    "", "", "", "", "",
                    "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Emits one D190 summary row per cursor row of the freight-total query and adds each row's
        /// ICMS to the shared block E totals that E110 reads later.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroD190(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Field 26 of the parent row is placed in the second query placeholder after the
            // company, so the totals returned depend on what the parent register stored there.
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["totalconhecimentofrete"], _empresa, dadoPai.Valor.ObtenhaValor(26));
            ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);

            List<ArrayList> arrayRetorno = new List<ArrayList>();

            while (cursor.Proximo())
            {
                // Column order must match the D190 layout: CST, CFOP, rate, operation value, ICMS
                // base, ICMS, reduction, then an empty trailing field.
                arrayRetorno.Add(
                    new ArrayList
                    {
                        "D190",
                        cursor.ObtenhaString("CST").PadLeft(3, '0'),
                        cursor.ObtenhaValor("CFOP"),
                        cursor.ObtenhaValor("AliqIcms"),
                        cursor.ObtenhaValor("ValorOpe"),
                        cursor.ObtenhaValor("ValorBCIcms"),
                        cursor.ObtenhaValor("ValorIcms"),
                        cursor.ObtenhaValor("ValorRedBC"),
                        ""
                    }
                );

                // The first CFOP digit picks the total: 5, 6 or 7 adds ValorIcms to debits, 1, 2
                // or 3 adds it to credits, and any other digit adds nothing. CFOP must not be
                // empty, because its first character is read.
                if (("567").Contains(cursor.ObtenhaValor("CFOP").ToString()[0]))
                    AcumuleTotalizador(TotalizadoresBlocoE.DebitoOutrosES,
                        cursor.ObtenhaDouble("ValorIcms"));

                if (("123").Contains(cursor.ObtenhaValor("CFOP").ToString()[0]))
                    AcumuleTotalizador(TotalizadoresBlocoE.CreditoOutrosES,
                        cursor.ObtenhaDouble("ValorIcms"));
            }

            // The cursor is closed only after the loop ends, since every value has already been
            // copied into the row lists.
            cursor.Dispose();
            return arrayRetorno;
        }

        /// <summary>
        /// Returns one D300 row of the tag and nineteen empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD300(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D300",
                    "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns a D301 row holding only the tag and one empty field.
        /// </summary>
        public ArrayList ObtenhaRegistroD301(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D301", ""
                };
        }

        /// <summary>
        /// Returns one D310 row of the tag and four empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD310(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D310", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D350 row of the tag and four empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD350(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D350", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D355 row of the tag and six empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD355(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D355", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D360 row of the tag and two empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD360(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D360", "", ""
                };
        }

        /// <summary>
        /// Returns one D365 row of the tag and four empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD365(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D365", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D370 row of the tag and five empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD370(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D370", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D390 row of the tag and ten empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD390(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D390", "", "", "", "", "", "", "", "", "", ""
                };
        }

        #endregion

        #region Bloco D400

        /// <summary>
        /// Returns one D400 row of the tag and fifteen empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD400(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D400", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D410 row of the tag and fourteen empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD410(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D410", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns a D411 row with the tag and a single empty field.
        /// </summary>
        public ArrayList ObtenhaRegistroD411(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D411", ""
                };
        }

        /// <summary>
        /// Returns one D420 row of the tag and four empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD420(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D420", "", "", "", ""
                };
        }

        #endregion

        #region Bloco D500

        /// <summary>
        /// Lists the telecom invoices of the company for the period, one D500 row each, and updates
        /// field 2 of the parent row while it goes.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroD500(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["notatelecomunicacao"], _empresa, _dataInicial, _dataFinal);
            ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);

            var arrayRetorno = new List<ArrayList>();

            while (cursor.Proximo())
            {
                // ExisteProximo is checked before the row is added, so the parent field reads "0"
                // while more invoices follow and "1" after the last one. With no invoices the loop
                // never runs and the field keeps its earlier value.
                dadoPai.Valor.AtribuaValor(2, cursor.ExisteProximo() ? "0" : "1");      // Valor do registro pai
                // The empty fields at positions 7, 14, 15 and 16 keep the later columns in their
                // layout slots. Sequencia ends up as the final element.
                arrayRetorno.Add(
                    new ArrayList
                    {
                        "D500",
                        cursor.ObtenhaValor("IndOperacao"),
                        cursor.ObtenhaValor("IndEmitente"),
                        cursor.ObtenhaValor("CodigoParticipante"),
                        cursor.ObtenhaValor("Modelo"),
                        cursor.ObtenhaValor("CodSituacao"),
                        cursor.ObtenhaValor("Serie"),
                        "",
                        cursor.ObtenhaValor("NumeroDocFiscal"),
                        cursor.ObtenhaValor("DataEmissao"),
                        cursor.ObtenhaValor("DataSaidaEntrada"),
                        cursor.ObtenhaValor("VlrTotalNota"),
                        cursor.ObtenhaValor("VlrDesconto"),
                        cursor.ObtenhaValor("VlrPrestServico"),
                        "",
                        "",
                        "",
                        cursor.ObtenhaValor("BaseCalcICMS"),
                        cursor.ObtenhaValor("VlrICMS"),
                        Conversores.ObtenhaCodigoInfoCplt("E" + cursor.ObtenhaValor("sequencia")),
                        cursor.ObtenhaValor("VlrPIS"),
                        cursor.ObtenhaValor("VlrCOFINS"),
                        cursor.ObtenhaValor("ContaContabil"),
                        cursor.ObtenhaValor("TipoAssinante"),
                        cursor.ObtenhaValor("Sequencia"),
                    }
                );
            }
            // The cursor is closed only after the loop, once every invoice has been copied into a
            // row.
            cursor.Dispose();

            return arrayRetorno;
        }

        /// <summary>
        /// Returns one D510 row of the tag and nineteen empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD510(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D510", "", "", "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D530 row of the tag and six empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD530(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D530", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Emits one D590 summary row per cursor row of the telecom-total query. Like D190, it
        /// feeds each row's ICMS into the shared block E totals before E110 runs.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroD590(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Field 25 of the parent row goes into the second placeholder after the company, which
            // narrows the totals to that parent's data.
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["totalnotatelecomunicacao"], _empresa, dadoPai.Valor.ObtenhaValor(25));
            ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);

            List<ArrayList> arrayRetorno = new List<ArrayList>();

            while (cursor.Proximo())
            {
                // Unlike D190, CST is copied as read with no zero padding. Substitution base and
                // value sit between ICMS and the reduction.
                arrayRetorno.Add(
                    new ArrayList
                    {
                        "D590",
                        cursor.ObtenhaValor("CST"),
                        cursor.ObtenhaValor("CFOP"),
                        cursor.ObtenhaValor("AliqIcms"),
                        cursor.ObtenhaValor("ValorOpe"),
                        cursor.ObtenhaValor("ValorBCIcms"),
                        cursor.ObtenhaValor("ValorIcms"),
                        cursor.ObtenhaValor("ValorBCIcmsSub"),
                        cursor.ObtenhaValor("ValorIcmsSubstituicao"),
                        cursor.ObtenhaValor("ValorRedBC"),
                        ""
                    }
                );

                // Uses the same CFOP first-digit rule as D190: 5, 6 or 7 goes to debits, 1, 2 or 3
                // goes to credits, and other digits are not summed. An empty CFOP cannot pass the
                // character index.
                if (("567").Contains(cursor.ObtenhaValor("CFOP").ToString()[0]))
                    AcumuleTotalizador(TotalizadoresBlocoE.DebitoOutrosES,
                       cursor.ObtenhaDouble("ValorIcms"));

                if (("123").Contains(cursor.ObtenhaValor("CFOP").ToString()[0]))
                    AcumuleTotalizador(TotalizadoresBlocoE.CreditoOutrosES,
                        cursor.ObtenhaDouble("ValorIcms"));
            }

            // The cursor is closed after all rows have been built.
            cursor.Dispose();
            return arrayRetorno;
        }

        #endregion

        #region Bloco D600

        /// <summary>
        /// Returns one D600 row of the tag and seventeen empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD600(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D600", "", "", "", "", "", "", "", "", "",
                    "", "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D610 row of the tag and seventeen empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD610(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D610", "", "", "", "", "", "", "", "", "", "", "",
                    "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D690 row of the tag and ten empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD690(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D690", "", "", "", "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D695 row of the tag and eight empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD695(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D695", "", "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D696 row of the tag and ten empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD696(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D696", "", "", "", "", "", "", "", "", "", ""
                };
        }

        /// <summary>
        /// Returns one D697 row of the tag and three empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroD697(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "D697", "", "", ""
                };
        }

        #endregion

        #endregion

        #region Bloco E
        /// <summary>
        /// Always returns a list holding exactly one E001 row, whose second field is "0", with no
        /// query run.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            var retorno = new List<ArrayList>();
            retorno.Add(new ArrayList
            {
                "E001", "0"
            });
            return retorno;
        }

        /// <summary>
        /// Returns a single E100 row carrying the shared period start and end strings exactly as
        /// stored.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE100(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            var retorno = new List<ArrayList>
            {
               new ArrayList
                {
                    "E100", _dataInicial, _dataFinal
                }
            };
            return retorno;
        }

        /// <summary>
        /// Computes the month balance as debits plus total_c197 minus credits, then splits it into
        /// an amount due and a credit carried forward. Example: with debits 1000, C197 total 200
        /// and credits 1500 the balance is -300, so the amount due is 0 and 300 is carried. With a
        /// balance of 700 the amount due is 700 and the carried credit is 0.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE110(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            var retorno = new List<ArrayList>();
            var saldoDoMes = (totalizadoresBlocoE[TotalizadoresBlocoE.DebitoOutrosES] + total_c197 - totalizadoresBlocoE[TotalizadoresBlocoE.CreditoOutrosES]);

            // A balance of exactly zero gives 0 for both the amount due and the carried credit.
            var ICMSAPagarOuSaldoCredor = saldoDoMes >= 0 ? saldoDoMes : 0;
            var ICMSSaldoCredorAPassar = ICMSAPagarOuSaldoCredor > 0 ? 0 : saldoDoMes;
            // The amount due is written twice, and Math.Abs turns the negative balance into a
            // positive carried credit. Every other field is the literal "0".
            retorno.Add(new ArrayList
            {
                "E110",
                totalizadoresBlocoE[TotalizadoresBlocoE.DebitoOutrosES],
                total_c197,
                "0",
                "0",
                totalizadoresBlocoE[TotalizadoresBlocoE.CreditoOutrosES],
                "0",
                "0",
                "0",
                "0",
                ICMSAPagarOuSaldoCredor,
                "0",
                ICMSAPagarOuSaldoCredor,
                Math.Abs(ICMSSaldoCredorAPassar),
                "0"
            });
            return retorno;
        }

        /// <summary>
        /// Returns one E111 row of the tag and three empty fields, wrapped in a list.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE111(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            var retorno = new List<ArrayList>
            {
               new ArrayList
                {
                    "E111", "", "", ""
                }
            };
            return retorno;
        }

        /// <summary>
        /// Returns one E112 row of the tag and five empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroE112(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
            {
                "E112", "", "", "", "", ""
            };
        }

        /// <summary>
        /// Returns one E113 row of the tag and nine empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroE113(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
            {
                "E113", "", "", "", "", "", "", "", "", ""
            };
        }

        /// <summary>
        /// Produces one E115 row per cheque found for the period. Each row has a fixed code, then
        /// the cheque value and number.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE115(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // This query takes the dates first and the company last, the reverse of the other
            // queries, so the argument order must match its placeholders.
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["chequeMoradia"],
                _dataInicial, _dataFinal, _empresa);

            ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);
            var arrayRetorno = new List<ArrayList>();
            while (cursor.Proximo())
            {
                arrayRetorno.Add(
                    new ArrayList
                    {
                        "E115",
                        "GO000095",
                        cursor.ObtenhaValor("valor_cheque"),
                        cursor.ObtenhaValor("numero_cheque")
                    }
                );

            }
            return arrayRetorno;
        }

        /// <summary>
        /// Picks the obligation code from the company's state and builds a single E116 row. The
        /// amount comes from field 13 of the parent row, and the due date is the period end.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE116(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Any state other than "GO" receives the second code.
            string obrigacao = _ufEmpresa == "GO" ? "108" : "1317";
            // The last field is the period start parsed with the current culture and formatted as
            // two-digit month plus four-digit year. A start string that cannot be parsed throws.
            return new List<ArrayList>
                    {
                        new ArrayList
                        {
                            "E116",
                            "000",
                            dadoPai.Valor.ObtenhaValor(13),
                            _dataFinal,
                            obrigacao,
                            "", "", "", "",
                            DateTime.Parse(_dataInicial).ToString("MMyyyy")
                        }
                    };
        }
        /// <summary>
        /// Returns one E200 row per state found by the substitution query for the company and
        /// period. Each row repeats the period dates.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE200(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["UFSubstituicao"], _empresa, _dataInicial, _dataFinal);
            ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);

            var arrayRetorno = new List<ArrayList>();

            while (cursor.Proximo())
            {
                arrayRetorno.Add(
                    new ArrayList
                    {
                        "E200",
                        cursor.ObtenhaValor("uf"),
                        _dataInicial,
                        _dataFinal
                    }
                );
            }
            cursor.Dispose();

            return arrayRetorno;
        }

        /// <summary>
        /// Builds one E210 substitution-apportionment row per cursor row, filtered by field 2 of
        /// the parent row. The credit is zeroed for companies flagged as optante_tare.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE210(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["ApuracaoSubstituicao"],
                _empresa, _dataInicial, _dataFinal, dadoPai.Valor.ObtenhaValor(2));

            ICursor cursor = ObtenhaComando(strSQL).ObtenhaCursor(500);
            // Reads the company's optante_tare flag once. The single Proximo call before the loop
            // positions this cursor on its first row for every later read.
            ICursor cursorTare = ObtenhaComando($"SELECT optante_tare FROM empresas WHERE codigo = {_empresa}").ObtenhaCursor(500);
            cursorTare.Proximo();
            var arrayRetorno = new List<ArrayList>();
            while (cursor.Proximo())
            {
                // A flag of 1 replaces the substitution credit with 0. Any other value keeps the
                // queried credit. Example: a credit of 200 becomes 0 when the flag is 1.
                object valorCredito = cursorTare.ObtenhaLongo("optante_tare") != 1L ?
                                      cursor.ObtenhaValor("ValorCredSubstituicao") : 0;
                // Let R be retention, D returned, S refund and C the credit, with balance R - (D +
                // S + C). For R 500, D 100, S 50 and C 200, the two due fields are 150 and the
                // creditor field is 0. For R 300 the balance is -50, so the due fields are 0 and
                // the creditor field is 50.
                arrayRetorno.Add(
                    new ArrayList
                    {
                        "E210",
                        cursor.ObtenhaValor("IndicadorMovimento"),
                        "0",
                        cursor.ObtenhaValor("ValorSubstDevolvido"),
                        cursor.ObtenhaValor("ValorRessarcimento"),
                        valorCredito,
                        "0",
                        cursor.ObtenhaValor("ValorRetencao"),
                        "0",
                        "0",
                        Convert.ToDouble(cursor.ObtenhaValor("ValorRetencao")) -
                        (Convert.ToDouble(cursor.ObtenhaValor("ValorSubstDevolvido")) +
                         Convert.ToDouble(cursor.ObtenhaValor("ValorRessarcimento")) +
                         Convert.ToDouble(valorCredito)) < 0 ? 0 :
                        Math.Abs(Convert.ToDecimal(cursor.ObtenhaValor("ValorRetencao"))) -
                        Convert.ToDecimal(Math.Round(Convert.ToDecimal(cursor.ObtenhaValor("ValorSubstDevolvido")) +
                           Math.Abs(Convert.ToDecimal(cursor.ObtenhaValor("ValorRessarcimento"))) +
                           Math.Abs(Convert.ToDecimal(valorCredito)), 2).ToString()),
                        "0",
                        Convert.ToDouble(cursor.ObtenhaValor("ValorRetencao")) -
                        (Convert.ToDouble(cursor.ObtenhaValor("ValorSubstDevolvido")) +
                         Convert.ToDouble(cursor.ObtenhaValor("ValorRessarcimento")) +
                         Convert.ToDouble(valorCredito)) < 0 ? 0 :
                        Convert.ToDouble(cursor.ObtenhaValor("ValorRetencao")) -
                        Convert.ToDouble(Math.Round(Convert.ToDouble(cursor.ObtenhaValor("ValorSubstDevolvido")) +
                                         Convert.ToDouble(cursor.ObtenhaValor("ValorRessarcimento")) +
                                         Convert.ToDouble(valorCredito), 2).ToString()),
                        Convert.ToDouble(cursor.ObtenhaValor("ValorRetencao")) -
                        (Convert.ToDouble(cursor.ObtenhaValor("ValorSubstDevolvido")) +
                         Convert.ToDouble(cursor.ObtenhaValor("ValorRessarcimento")) +
                         Convert.ToDouble(valorCredito)) >= 0 ? 0 :
                        Math.Abs(
                        Convert.ToDouble(cursor.ObtenhaValor("ValorRetencao")) -
                        (Convert.ToDouble(cursor.ObtenhaValor("ValorSubstDevolvido")) +
                         Convert.ToDouble(cursor.ObtenhaValor("ValorRessarcimento")) +
                         Convert.ToDouble(valorCredito))),
                        "0"
                    });
            }
            // Only the main cursor is disposed after the loop. The row values have already been
            // copied by then.
            cursor.Dispose();
            return arrayRetorno;
        }

        /// <summary>
        /// Returns one E220 row of the tag and three empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroE220(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
    {
                    "E220", "", "", ""
    };
        }

        /// <summary>
        /// Returns one E230 row of the tag and five empty fields.
        /// </summary>
        public ArrayList ObtenhaRegistroE230(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
    {
                    "E230", "", "", "", "", ""
    };
        }
        #endregion
    }
}
