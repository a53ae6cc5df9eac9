//-------------------------
//  Objetivo: Centralizar a criação dos registros do arquivos do SPED ICMS
//-------------------------
using System.Collections;
using System.Collections.Generic;
using System;

using SabreFramework.Anotadores.Criacao;
using SPED.PrototipoCriador.Interfaces.Fachada;

using SabreFramework;
using SabreFramework.Persistencia.Interfaces;
using SPED.PrototipoCriador.Uteis;
using SabreFramework.Distribuicao.Interfaces;

using BRIREVAN;
using BRIREVAN.InterfacesNegocio;

namespace BRIREVAN.Adapter.Servicos
{
    public partial class ServicoDeObtencaoDadosSPEDICMS : ServicoDeObtencaoDadosSPED, IServicoDeObtencaoDadosSPEDICMS
    {
        #region Registros SPED ICMS IPI
        #region Registros do bloco 1

        /// <summary>
        /// Builds one fixed row for register 1800: the register code followed by nine empty
        /// strings. None of the four parameters are read, so the result is the same on every call.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1800(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new List<ArrayList> { new ArrayList { "1800", "", "", "", "", "", "", "", "", "" } };
        }

        /// <summary>
        /// Like the other block-1 registers up to 1926, this returns a single row holding only the
        /// register code and empty fields; the field count differs per register (two here, twelve
        /// for 1920).
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1900(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> lista = new List<ArrayList>();
            lista.Add(new ArrayList { "1900", "", "" });
            return lista;
        }

        public IList<ArrayList> ObtenhaRegistro1910(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> lista = new List<ArrayList>();
            lista.Add(new ArrayList { "1910", "", "" });
            return lista;
        }

        public IList<ArrayList> ObtenhaRegistro1920(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> lista = new List<ArrayList>();

            lista.Add(new ArrayList { "1920", "", "", "", "", "", "", "", "", "", "", "", "" });

            return lista;
        }

        public IList<ArrayList> ObtenhaRegistro1921(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> lista = new List<ArrayList>();

            lista.Add(new ArrayList { "1921", "", "" });

            return lista;
        }

        public IList<ArrayList> ObtenhaRegistro1922(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> lista = new List<ArrayList>();

            lista.Add(new ArrayList { "1922", "", "", "", "", "" });

            return lista;
        }

        public IList<ArrayList> ObtenhaRegistro1923(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> lista = new List<ArrayList>();

            lista.Add(new ArrayList { "1923", "", "", "", "", "", "", "", "", "" });

            return lista;
        }

        public IList<ArrayList> ObtenhaRegistro1925(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> lista = new List<ArrayList>();

            lista.Add(new ArrayList { "1925", "", "", "" });

            return lista;
        }

        public IList<ArrayList> ObtenhaRegistro1926(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> lista = new List<ArrayList>();

            lista.Add(new ArrayList { "1926", "", "", "", "", "", "", "", "", "" });

            return lista;
        }

        public IList<ArrayList> ObtenhaRegistro1990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> lista = new List<ArrayList>();
            // The line count for block 1 is one more than the value block "1" reports through
            // NumeroLinhas; for example, a block reporting 12 lines gives the row {"1990", 13}.
            // The count is an int, not a string, unlike the other fields in this part.
            lista.Add(new ArrayList{"1990", 1 + documento.ObtenhaBloco("1").NumeroLinhas});
            return lista;
        }
        #endregion

        /// <summary>
        /// Prepares the shared _strSql0200 query and then hands the work to the base class's
        /// ObtenhaRegistro0205 with the same arguments.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0205(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // The query is rebuilt only while _lng0205 is zero. It is filled with the period
            // dates, field 2 of the parent row (the item code, as used in ObtenhaRegistro0210) and
            // the company.
            if (_lng0205 == 0)
            {
                _strSql0200 = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["alteracaoprodutotodos"], _dataInicial, _dataFinal, dadoPai.Valor.ObtenhaValor(2), _empresa);                
            }
            return base.ObtenhaRegistro0205(documento, bloco, registro, dadoPai);
        }

        /// <summary>
        /// Lists the raw materials consumed by an item, one row per cursor record. It returns List
        /// rather than IList, unlike the other methods here.
        /// </summary>
        public List<ArrayList> ObtenhaRegistro0210(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> lista = new List<ArrayList>();
            // Periods starting after 2016 get an empty list; a start date in 2017 gives 2017 >
            // 2016, so no query runs. DateTime.Parse uses the current culture and throws if
            // _dataInicial cannot be parsed.
            if (DateTime.Parse(_dataInicial).Year > 2016)
                return lista;

            string querySelect = QueriesObtencaoDadosSPEDFiscal.Queries["industriaConsumoEPerdaMateriaPrima"];
            string codItem = dadoPai.Valor.ObtenhaValor(2);

            // Parent rows whose field 7 is "99" are skipped and also yield an empty list.
            if (dadoPai.Valor.ObtenhaValor(7) != "99")
            {
                // The using block disposes the cursor even if building a row throws. Each record
                // contributes a row with the raw material code, the quantity spent formatted to 6
                // decimal places and the loss formatted to 2.
                using (ICursor cursor = ObtenhaComando(string.Format(querySelect, _dataInicial, _dataFinal, _empresa, codItem)).ObtenhaCursor(500))
                    while (cursor.Proximo())
                        lista.Add(new ArrayList { "0210", cursor.ObtenhaString("codigo_mp"), CasasDecimais.MonteCasasDecimais(cursor.ObtenhaValor("qtde_gasta"), 6), CasasDecimais.MonteCasasDecimais(cursor.ObtenhaValor("perda"), 2) });
            }

            return lista;
        }

        /// <summary>
        /// Linear search for the first row whose fields 1, 2 and 3 match cst, cfop and aliq as
        /// strings. For example, with rows [C190, "000", "5102", "18"] and [C190, "000", "5102",
        /// "12"], searching ("000", "5102", "12") returns 1. A search with no match returns -1.
        /// </summary>
        private int ObterIndiceC190(string cst, string cfop, string aliq, IList<ArrayList> lista)
        {
            for (int i = 0; i < lista.Count; i++)
            {
                ArrayList item = lista[i];
                if (Convert.ToString(item[1]) == cst && Convert.ToString(item[2]) == cfop && Convert.ToString(item[3]) == aliq)
                    return i;
            }
            return -1;
        }
        #endregion
    }
}
