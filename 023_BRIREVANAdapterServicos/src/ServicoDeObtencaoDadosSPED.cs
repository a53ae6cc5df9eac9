/*
 * Builds the rows of the SPED EFD records for blocks 0, C, D and 9. Each row is an ArrayList whose
 * first element is the record code and whose remaining elements are the fields in layout order.
 * Each ObtenhaRegistroXXXX method gets the document, block, record and the parent row (dadoPai),
 * and child queries are keyed by values read from the parent by position. PrepareContexto, called
 * from iniciar, loads the period dates, company code, document type and version into fields that
 * nearly every query uses, so it must run before any record method. The methods also share strSQL,
 * which some of them execute without assigning it, and dicstring, which carries data between the
 * 0190, 0205 and 0220 calls. The closing records 0990, C990, D990, 9900, 9990 and 9999 take their
 * counts from line totals the document already holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Distribuicao.Interfaces;
using SabreFramework.Persistencia;
using SPED.PrototipoCriador.Interfaces.DominioProblema;
using BRIREVAN.Uteis;
using SPED.PrototipoCriador.Uteis.Enumeradores;
using SPED.PrototipoCriador.Criadores.DominioProblema;
using SPED.PrototipoCriador.Interfaces.Fachada;
using SPED.PrototipoCriador.Criadores.Fachada;
using SPED.PrototipoCriador.Uteis;
using SabreFramework.Integracao.Contexto;
using BRIREVAN.Utilidades;
using SabreFramework.Apresentacao.Interfaces;
using SPED.PrototipoCriador.Uteis.Valorados;
using SPED.PrototipoCriador.Uteis.BO;
using BRIREVAN.Adapter.Utilitario;
using BRIREVAN.InterfacesNegocio;

namespace BRIREVAN.Adapter.Servicos
{
    /// <summary>
    /// The class is abstract. ObtenhaComando, which runs every query here, and the iniciar hook
    /// overridden at the end come from MapeadorAbstrato. The methods for 0150, 0190, 0400, 0450 and
    /// D100, and the second pass of 0200, execute strSQL without assigning it, so it must already
    /// hold the right query, set by a derived class or a caller, when each of them is invoked.
    /// </summary>
    public abstract class ServicoDeObtencaoDadosSPED : MapeadorAbstrato, IServicoDeObtencaoDadosSPED
    {
        /// <summary>
        /// Defaults to "1" and is replaced in PrepareContexto. It is formatted into most queries
        /// and also appended to product codes to build the dicstring keys that ObtenhaRegistro0205
        /// checks.
        /// </summary>
        protected string _empresa = "1";
        /// <summary>
        /// For PISCOFINS it holds the company code taken from context. ObtenhaRegistro0205 compares
        /// it with the grandparent row's position 2 to decide whether _listaTotal205 receives the
        /// 0205 count or 0.
        /// </summary>
        protected string _empresamatriz = "1";
        public Dictionary<string, bool> execucaoC170 = new Dictionary<string, bool>();
        protected string c = "";
        /// <summary>
        /// Filled from the REGIME context entry in PrepareContexto.
        /// </summary>
        protected SPED.PrototipoCriador.Uteis.Enumeradores.ERegimeIncidencia _regimeIncidencia;
        /// <summary>
        /// Chooses the branch in PrepareContexto, ObtenhaRegistro0205Todos, ObtenhaRegistro0205 and
        /// ObtenhaRegistroD100: ICMSIPI and PISCOFINS take different queries, connections and D100
        /// field layouts.
        /// </summary>
        protected SPED.PrototipoCriador.Uteis.Enumeradores.ETipoDocumento _tipoDocumento;
        /// <summary>
        /// Taken from the OBJETO_SPED context entry with an `as` cast, so it is null when that
        /// entry holds another type.
        /// </summary>
        protected ISPED _sped;
        /// <summary>
        /// Shared query text. Most methods overwrite it just before they execute it. The methods
        /// listed on the class run whatever value it holds at that moment, so the call order and
        /// any prior assignment decide which query those methods run.
        /// </summary>
        protected string strSQL;
        /// <summary>
        /// Holds the secondary-unit query that ObtenhaRegistro0220 builds on its first call.
        /// ObtenhaRegistro0205 executes this same text again on its own first call, so 0220 must
        /// run before 0205 for that query to exist.
        /// </summary>
        protected string _strSql0200;
        /// <summary>
        /// Zero until ObtenhaRegistro0205 finishes its one-time load. After that it holds the row
        /// count, or 1 when no rows came back, so the load is never repeated.
        /// </summary>
        protected long _lng0205;
        /// <summary>
        /// Zero until ObtenhaRegistro0220 finishes its one-time load. After that it is nonzero, and
        /// later calls only read the conversions cached in dicstring.
        /// </summary>
        protected long _lng0220;
        protected long _lng0221;
        protected long _lngC460;
        protected long _lngC190;
        protected long _lngC470;
        /// <summary>
        /// Set by ObtenhaRegistroC405 from the parent C400 row's position 6, which is the EcfCaixa
        /// value.
        /// </summary>
        protected int _intCaixaEmpresa;
        /// <summary>
        /// Reset to 1 at the start of every ObtenhaRegistroC405 call.
        /// </summary>
        protected int _intsequencia;
        /// <summary>
        /// Start of the period in yyyy-MM-dd form, set by PrepareContexto. It is placed directly
        /// inside SQL literals and also parsed back with DateTime.Parse.
        /// </summary>
        protected string _dataInicial;
        /// <summary>
        /// End of the period in the same yyyy-MM-dd form. ObtenhaRegistro0000 parses it to get the
        /// layout code, and ObtenhaRegistro0600 uses it as the cut-off date for cost centres.
        /// </summary>
        protected string _dataFinal;
        /// <summary>
        /// Taken from TIPO_REMESSA and written as the third field of record 0000.
        /// </summary>
        protected string _tipoPreenchimento;
        /// <summary>
        /// Taken from the PERFIL context entry and written into record 0000 after the municipal
        /// registration and a blank field.
        /// </summary>
        protected string _perfil;
        /// <summary>
        /// Taken from the VERSAO context entry. The value "2" selects the equipamentoecf and
        /// reducaoz queries; any other value selects their v11 variants.
        /// </summary>
        protected string _strVersao;
        /// <summary>
        /// Set by ObtenhaRegistro0000 from the company's estado column.
        /// </summary>
        protected string _ufEmpresa;
        protected AproveitamentoCreditoPisCofins AproveitamentoCredito101;
        protected AproveitamentoCreditoPisCofins AproveitamentoCredito201;
        protected IDictionary<long, IList> dic = new Dictionary<long, IList>();
        /// <summary>
        /// Shared cache keyed by string. "0190" holds the unit codes collected by
        /// ObtenhaRegistro0190. A bare product code holds that product's 0220 rows, or the list
        /// stored by ObtenhaRegistro0205Todos. A product code followed by _empresa marks a product
        /// that has 0205 alteration rows.
        /// </summary>
        protected IDictionary<string, IList> dicstring = new Dictionary<string, IList>();
        protected IDictionary<string, IDictionary<long, IList<ArrayList>>> _registrosAnaliticos = new Dictionary<string, IDictionary<long, IList<ArrayList>>>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessado = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessado0150 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessado0190 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessado0200 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessado0400 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessado0450 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoA010 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoA100 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoA110 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoA170 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoC110 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoC170 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoC381 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoC385 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoC400 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoC405 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoC481 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoC485 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoD010 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoD101 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoD105 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoD100 = new List<IdentificadorDadosConexao>();
        public IList<IdentificadorDadosConexao> IdentificadorFilialProcessadoM110 = new List<IdentificadorDadosConexao>();
        /// <summary>
        /// Taken from the NATUREZA context entry in PrepareContexto.
        /// </summary>
        protected string _Naturezapessoajuridica;
        /// <summary>
        /// Taken from GERAR_INVENTARIO by an int unboxing cast, which throws when the entry holds
        /// another type.
        /// </summary>
        protected int _intInventario;
        /// <summary>
        /// Taken from GERAR_CONTABILIDADE by the same kind of int unboxing cast.
        /// </summary>
        protected int _intContabil;
        /// <summary>
        /// Set by ObtenhaRegistro0205 on its first call. It holds the 0205 count only for PISCOFINS
        /// under the matrix company and 0 in every other case.
        /// </summary>
        public long _listaTotal205 = 0;
        protected long _listaTotal450 = 0;
        protected long _listaTotalC170 = 0;
        protected string itemDictodos;
        public string strIdentificadorFilialAtual;
        #region Registro 0000
        /// <summary>
        /// Builds the single 0000 row from the first row of the company query. The fields are: a
        /// code that LayoutEFD derives from the final date, the remittance type, the two period
        /// dates, name, cgc, a blank, state, state registration, municipality code, municipal
        /// registration, a blank, the profile, and the id of the activity branch read from context.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0000(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // The company code fills the one format slot of the shared empresa query.
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["empresa"], _empresa);
            ICursor curEmissaoEmpresa = ObtenhaComando(strSQL).ObtenhaCursor(500);
            // Proximo's result is not checked here, so the values below come from whatever the
            // first read left in the cursor; the code expects the company row to exist.
            curEmissaoEmpresa.Proximo();
            List<ArrayList> registros0000 = new List<ArrayList>();
            registros0000.Add(new ArrayList()
            {
                "0000",
                LayoutEFD.ObtenhaCodigo(DateTime.Parse(_dataFinal)),
                _tipoPreenchimento,
                _dataInicial,
                _dataFinal,
                curEmissaoEmpresa.ObtenhaValor("nome"),
                curEmissaoEmpresa.ObtenhaValor("cgc"),
                "",
                curEmissaoEmpresa.ObtenhaValor("estado"),
                curEmissaoEmpresa.ObtenhaValor("inscricao_estadual"),
                curEmissaoEmpresa.ObtenhaValor("CodMun"),
                curEmissaoEmpresa.ObtenhaValor("inscricao_municipal"),
                "",
                _perfil,
                ((ERamoAtividade)Contexto.Get(EIdentificadoresContexto.RAMO_ATIVIDADE)).Id
            });
            // The state must be captured before Dispose closes the cursor. It is kept in
            // _ufEmpresa for later steps.
            _ufEmpresa = curEmissaoEmpresa.ObtenhaValor("estado").ToString();
            curEmissaoEmpresa.Dispose();
            return registros0000;
        }
        #endregion
        #region Registro 0001
        /// <summary>
        /// Emits one opening row, "0001" with indicator "0", for each company row returned. If the
        /// company query returns no rows, no 0001 line is produced.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["empresa"], _empresa);
            ICursor curEmissaoEmpresa = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0001 = new List<ArrayList>();
            while (curEmissaoEmpresa.Proximo())
            {
                registros0001.Add(new ArrayList() { "0001", "0" });
            }
            curEmissaoEmpresa.Dispose();
            return registros0001;
        }
        #endregion
        #region Registro 0005
        /// <summary>
        /// Adds the complementary company data: trade name, postal code, street, number,
        /// complement, district, phone and fax. There is one row per company row, and the final
        /// field is left blank.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0005(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["empresa"], _empresa);
            ICursor curEmissaoEmpresa = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0005 = new List<ArrayList>();
            while (curEmissaoEmpresa.Proximo())
            {
                registros0005.Add(new ArrayList()
                {
                    "0005",
                    curEmissaoEmpresa.ObtenhaValor("fantasia"),
                    curEmissaoEmpresa.ObtenhaValor("cep"),
                    curEmissaoEmpresa.ObtenhaValor("logradouro"),
                    curEmissaoEmpresa.ObtenhaValor("numero"),
                    curEmissaoEmpresa.ObtenhaValor("complemento"),
                    curEmissaoEmpresa.ObtenhaValor("bairro"),
                    curEmissaoEmpresa.ObtenhaValor("telefone"),
                    curEmissaoEmpresa.ObtenhaValor("fax"),
                    "",
                });
            }
            curEmissaoEmpresa.Dispose();
            return registros0005;

        }
        #endregion
        #region Registro 0015
        /*
            Este registro tem entrada de dados manuais ou não existe, retorna null
        */
        public IList<ArrayList> ObtenhaRegistro0015(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return null;
        }
        #endregion
        #region Registro 0100
        /// <summary>
        /// Reads the accountant record through the avulsos facade and copies fields 1 to 13 of its
        /// Campos list in order, turning null values into "". When the facade returns nothing
        /// usable, a fixed row of default values is emitted instead. The Count check only rules out
        /// an empty list, so a nonempty list needs at least 14 entries.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0100(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros0100 = new List<ArrayList>();

            IFachadaRegistrosAvulsosSPED fachadaRegistrosAvulsos = CriadorFachadaSPED.CrieFachadaRegistrosAvulsosSPED();
            // The `as` cast yields null when the facade returns an object that is not an
            // IDadosContabilista. That case also leads to the default row.
            IDadosContabilista contabilista = fachadaRegistrosAvulsos.PesquisarRegistro(CriadorConceitosDominioProblema.CrieDadosContabilista(documento.TipoDocumento)) as IDadosContabilista;

            if (contabilista != null && contabilista.Campos.Count > 0)
                registros0100.Add(new ArrayList { "0100", contabilista.Campos[1].Valor ?? "", contabilista.Campos[2].Valor ?? "", contabilista.Campos[3].Valor ?? "", contabilista.Campos[4].Valor ?? "", contabilista.Campos[5].Valor ?? "", contabilista.Campos[6].Valor ?? "", contabilista.Campos[7].Valor ?? "", contabilista.Campos[8].Valor ?? "", contabilista.Campos[9].Valor ?? "", contabilista.Campos[10].Valor ?? "", contabilista.Campos[11].Valor ?? "", contabilista.Campos[12].Valor ?? "", contabilista.Campos[13].Valor ?? "" });
            else
                registros0100.Add(new ArrayList { "0100", "Padrao", "11111111111", "11111", "11111111111111", "000000000", "Endereco padrao", "111", "Nemhum", "Padrao", "1111111111", "1111111111", "padrao@padrao.combr", "5208707" });

            return registros0100;
        }
        #endregion
        #region Registro 0150
        /// <summary>
        /// Builds participant rows by running the current strSQL. A participant code that is
        /// already in the list is skipped, which ObterIndiceRegistro checks with a linear scan; the
        /// work therefore grows with the square of the number of rows returned.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0150(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // This method never assigns strSQL, so it runs whatever query the previous step or the
            // caller left there.
            ICursor curDadosFornecedor = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0150 = new List<ArrayList>();
            while (curDadosFornecedor.Proximo())
            {
                //verifica se o regitro já existe
                if (ObterIndiceRegistro(registros0150, curDadosFornecedor.ObtenhaString("codigo"), 1) == -1)
                {
                    registros0150.Add(new ArrayList()
                                {
                                    "0150",
                                    curDadosFornecedor.ObtenhaValor("codigo"),
                                    curDadosFornecedor.ObtenhaValor("Nome"),
                                    curDadosFornecedor.ObtenhaValor("Cod_pais"),
                                    new SpedCNPJ(curDadosFornecedor.ObtenhaValor("cgc").ToString()).ToString(),
                                    new SpedCPF(curDadosFornecedor.ObtenhaValor("cgc").ToString()).ToString(),
                                    (curDadosFornecedor.ObtenhaValor("IE").ToString().Replace(".", "").Equals("ISENTO")?"":curDadosFornecedor.ObtenhaValor("IE").ToString().Replace(".", "")),
                                    curDadosFornecedor.ObtenhaValor("Codmunicipio"),
                                    curDadosFornecedor.ObtenhaValor("suframa"),
                                    curDadosFornecedor.ObtenhaValor("endereco"),
                                    "",
                                    "",
                                    curDadosFornecedor.ObtenhaValor("bairro")
                });
                }
            }
            curDadosFornecedor.Dispose();
            return registros0150;

        }
        #endregion
        #region Registro 0175
        /// <summary>
        /// Lists the registration changes made during the period for the participant in position 2
        /// of the parent 0150 row, which lines up with the code field of the rows built above. Each
        /// change becomes a 0175 row with its date, field code and previous value.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0175(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["alteracaocliente"],_dataInicial, _dataFinal,dadoPai.Valor.ObtenhaValor(2));

            ICursor curAlteracaoPessoa = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0175 = new List<ArrayList>();
            //filtro por pessoa aqui
            while (curAlteracaoPessoa.Proximo())
            {
                registros0175.Add(new ArrayList() {
                    "0175",
                    curAlteracaoPessoa.ObtenhaValor("data_alteracao"),
                    curAlteracaoPessoa.ObtenhaValor("codigo_campo"),
                    curAlteracaoPessoa.ObtenhaValor("valor_anterior")
                });
            }
            curAlteracaoPessoa.Dispose();
            return registros0175;
        }
        #endregion
        #region Registro 0190
        /// <summary>
        /// Emits the unit rows from the current strSQL. Every unit code is also stored under
        /// dicstring["0190"], and ObtenhaRegistro0220 later accepts conversions only for units on
        /// that list.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0190(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros0190 = new List<ArrayList>();
            // The list is created once. Later calls keep appending to it until ObtenhaRegistro0220
            // takes it and removes the key.
            if (!dicstring.ContainsKey("0190"))
                dicstring.Add("0190", new ArrayList());
            ICursor curDadosUnidades = ObtenhaComando(strSQL).ObtenhaCursor(500);
            while (curDadosUnidades.Proximo())
            {
                // Unit codes are appended without any duplicate check. ObtenhaRegistro0220 only
                // tests membership, so repeated codes have no effect there.
                dicstring["0190"].Add(curDadosUnidades.ObtenhaValor("unidade"));
                registros0190.Add(new ArrayList() { "0190", curDadosUnidades.ObtenhaValor("unidade"), curDadosUnidades.ObtenhaValor("DescUnidade") });
            }
            curDadosUnidades.Dispose();

            return registros0190;

        }
        #endregion
        #region Registro 0200
        public IList<ArrayList> ObtenhaRegistro0200(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros0200 = new List<ArrayList>();

            // Rows from the first pass are added without a duplicate check. They leave barcode,
            // previous code, NCM exception, genre, service list and ICMS rate blank.
            string todosProdutos = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["todosprodutosdifal"],_dataInicial,_dataFinal,_empresa);

            ICursor curDadosProduto = ObtenhaComando(todosProdutos).ObtenhaCursor(500);
            while (curDadosProduto.Proximo())
            {
                registros0200.Add(new ArrayList()
                {
                    "0200",
                    curDadosProduto.ObtenhaValor("codigo"),
                    curDadosProduto.ObtenhaValor("descricao"),
                    "",
                    "",
                    curDadosProduto.ObtenhaValor("unidade"),
                    curDadosProduto.ObtenhaValor("tipo"),
                    curDadosProduto.ObtenhaValor("codificacao_fiscal"),
                    "",
                    "",
                    "",
                    "",
                    ""
                });

            }
            curDadosProduto.Dispose();



            // The second pass reuses the cursor variable, which is why the first cursor is
            // disposed just above. It executes the strSQL left by the caller.
            curDadosProduto = ObtenhaComando(strSQL).ObtenhaCursor(500);
            while (curDadosProduto.Proximo())
            {
                string strListaServico="";
                // The service list code gets a literal dot before its last two digits. For
                // example, 1401 becomes "14.01" in both formats, while 101 becomes "1.01" for
                // PISCOFINS and "01.01" otherwise, because "00" pads the part before the dot to
                // two digits.
                if (curDadosProduto.ObtenhaString("CodListaServico") != "")
                {
                    if (Contexto.Get(EIdentificadoresContexto.TIPO_SPED).ToString() == "PISCOFINS")
                        strListaServico = String.Format("{0:0\\.00}", curDadosProduto.ObtenhaLongo("CodListaServico"));
                    else
                        strListaServico = String.Format("{0:00\\.00}", curDadosProduto.ObtenhaLongo("CodListaServico"));
                        
                }

                // The duplicate check is on field 1, the product code. It compares against rows
                // from both passes, so the first pass's version of a product wins.
                if (ObterIndiceRegistro(registros0200, curDadosProduto.ObtenhaString("codigo"), 1) == -1)
                {
                    registros0200.Add(new ArrayList()
                    {
                                "0200",
                                curDadosProduto.ObtenhaValor("codigo"),
                                curDadosProduto.ObtenhaValor("descricao"),
                                curDadosProduto.ObtenhaValor("CodigoBarras"),
                                "",
                                curDadosProduto.ObtenhaValor("unidade"),
                                curDadosProduto.ObtenhaValor("tipo"),
                                curDadosProduto.ObtenhaValor("CodigoNCM").ToString().Replace(".", ""),
                                curDadosProduto.ObtenhaValor("CodigoEX"),
                                curDadosProduto.ObtenhaValor("CodigoGenero"),
                                strListaServico,
                                curDadosProduto.ObtenhaValor("AliquotaICMS"),
                                ""
                    });
                }
            }

            // The raw-material pass runs only when the document type is not PISCOFINS. The current
            // cursor is disposed first because the variable is reused below.
            if (Contexto.Get(EIdentificadoresContexto.TIPO_SPED).ToString() != "PISCOFINS")
            {
                #region matreria prima
                curDadosProduto.Dispose();

                // GrupoCnae keeps the first three digits of the CNAE code. For example,
                // "4649-4/01" gives 464, which lies in the 462 to 469 range that admits the third
                // pass. When no row is found, the group stays 0.
                ICursor codAtividadeSql = ObtenhaComando("SELECT codigo_cnae FROM empresa_adicional WHERE id_empresa = " + _empresa).ObtenhaCursor();
                int codigoAtividade = 0;
                if (codAtividadeSql.Proximo())
                    codigoAtividade = GrupoCnae(codAtividadeSql.ObtenhaString("codigo_cnae"));
                codAtividadeSql.Dispose();

                if (((ERamoAtividade)Contexto.Get(EIdentificadoresContexto.RAMO_ATIVIDADE)).Equals(ERamoAtividade.INDUSTRIAL) ||
                    (codigoAtividade >= 462 && codigoAtividade <= 469))
                {
                  

                    // Stays "0" when no closed inventory precedes the period. The inventory part
                    // of the union below then filters on fk_inventario = 0.
                    string id_inventario = "0";
                    #region inventario                    
                    strSQL = "SELECT INV.pk_inventario ";
                    strSQL += "FROM  tb_inventario AS INV ";
                    // Picks this company's most recent inventory with situacao '2' whose date
                    // falls before the start of the period.
                    strSQL += "WHERE INV.pk_inventario = (SELECT TI.pk_inventario FROM tb_inventario AS TI WHERE TI.fk_empresa = '" + _empresa + "' AND TI.data_inventario < '" + _dataInicial + "' AND TI.situacao = '2' ORDER BY TI.data_inventario DESC LIMIT 1) ";
                    
                    ICursor curInventarioProduto = ObtenhaComando(strSQL).ObtenhaCursor();
                    if (curInventarioProduto.Proximo())
                    {
                        id_inventario = curInventarioProduto.ObtenhaString("pk_inventario");
                    }
                    curInventarioProduto.Dispose();
                    // Loads the product details for every code the union below yields. The CASE
                    // maps the industria_revenda letters to the two-digit item type, gives
                    // services '09', and gives any letter not listed '99'.
                    strSQL = "SELECT PRO.codigo,PRO.descricao, ";
                    strSQL += "       (SELECT codigo_barras FROM codigo_barras WHERE codigo = PRO.codigo LIMIT 1) AS codigobarras, ";
                    strSQL += "       PRO.codigo AS codigoanterior,PRO.unidade, ";
                    strSQL += "       CASE WHEN PRO.servico_produto = 'Serviço' THEN '09' ";
                    strSQL += "       WHEN PRO.industria_revenda = 'R' THEN '00' ";
                    strSQL += "       WHEN PRO.industria_revenda = 'P' THEN '08' ";
                    strSQL += "       WHEN PRO.industria_revenda = 'C' THEN '07' ";
                    strSQL += "       WHEN PRO.industria_revenda = 'A' THEN '03' ";
                    strSQL += "       WHEN PRO.industria_revenda = 'I' THEN '04' ";
                    strSQL += "       WHEN PRO.industria_revenda = 'S' THEN '05' ";
                    strSQL += "       WHEn PRO.industria_revenda = 'T' THEN '06' ";
                    strSQL += "       WHEn PRO.industria_revenda = 'M' THEN '01' ";
                    strSQL += "       WHEn PRO.industria_revenda = 'E' THEN '02' ";
                    strSQL += "       ELSE '99' END AS Tipo, ";
                    // An NCM of '0' becomes empty text. Service list codes '0' and '99' become
                    // NULL, so the row below leaves that field empty.
                    strSQL += "       CASE WHEN PRO.codificacao_fiscal = '0' THEN '' ELSE PRO.codificacao_fiscal END AS CodigoNCM,'' AS CodigoEX, ";
                    strSQL += "       PRO.codigo_genero_item AS CodigoGenero,CASE WHEN PRO.codigo_lista_servico IN ('0','99') THEN NULL ELSE PRO.codigo_lista_servico END AS CodListaServico, ";
                    strSQL += "  \t  (SELECT aliquota_do_imposto FROM aliquota WHERE codigo = PRO.aliquota_estadual LIMIT 1) AS AliquotaICMS,PRO.cest ";            
                    strSQL += " FROM produto AS PRO ";
                    // The inner union gathers product codes from the period's entry, exit and
                    // return notes, industry movements, production records, service orders,
                    // consumption, stock corrections and the chosen inventory. Only goods with
                    // servico_produto = 'Produto' that are not of type P or C remain, grouped to
                    // one code each.
                    strSQL += " WHERE PRO.codigo IN(SELECT PRO.codigo ";
                    strSQL += "\tFROM ";
                    strSQL += "\t  (SELECT MNFE.codigo_do_produto AS codigo ";
                    strSQL += "\t   FROM movimento_nota_fiscal_entrada AS MNFE ";
                    strSQL += "\t   WHERE MNFE.data_de_entrada BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' AND MNFE.influencia_estoque <> 'N' ";
                    strSQL += "\t   UNION ALL  ";
                    strSQL += "\t\tSELECT MNFS.codigo_do_produto AS codigo ";
                    strSQL += "\t\tFROM movimento_nota_fiscal_saida AS MNFS ";
                    strSQL += "\t\tWHERE MNFS.data_de_emissao BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' AND MNFS.influencia_estoque <> 'N' ";
                    strSQL += "\t\tUNION ALL  ";
                    strSQL += "\t\tSELECT MNFD.codigo_do_produto AS codigo ";
                    strSQL += "\t\tFROM movimento_nota_fiscal_devolvida AS MNFD ";
                    strSQL += "\t\tWHERE MNFD.data_de_emissao BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' AND MNFD.influencia_estoque <> 'N' ";
                    strSQL += "\t\tUNION ALL  ";
                    strSQL += "\t\tSELECT MI.codigo_produto AS codigo ";
                    strSQL += "\t\tFROM movimento_industria AS MI ";
                    strSQL += "\t\tWHERE MI.data_pedido BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' AND MI.outros <> '' AND MI.status = 'F' ";
                    strSQL += "\t\tUNION ALL  ";
                    strSQL += "\t\tSELECT codigo_mp AS codigo ";
                    strSQL += "\t\tFROM movimento_industria AS MI ";
                    strSQL += "\t\tWHERE MI.data_pedido BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' AND(MI.quantidade_mp > 0 OR MI.qtd_perda > 0) AND MI.status <> 'C' ";
                    strSQL += "\t\tUNION ALL  ";
                    strSQL += "  (select ap.fk_produto as codigo ";
                    strSQL += "    from tb_chf_ordem_producao op";
                    strSQL += "    inner join tb_chf_apontamento a on a.fk_ordemproducao = op.pk_id";
                    strSQL += "    inner join tb_chf_apontamento_produto ap on ap.fk_apontamento = a.pk_id";
                    strSQL += "    inner join tb_chf_apontamento_materia_prima amp on amp.fk_apontamentoproduto = ap.pk_id";
                    strSQL += "    where a.data_apontamento between '" + _dataInicial + "' AND '" + _dataFinal + "' ";
                    strSQL += "    and ap.quantidade > 0  and ap.status_operacao < 4 )";
                    strSQL += " UNION ALL ";
                    strSQL += " (select ap.fk_produto as codigo ";
                    strSQL += "    from tb_chf_ordem_producao op";
                    strSQL += "    inner join tb_chf_apontamento a on a.fk_ordemproducao = op.pk_id";
                    strSQL += "    inner join tb_chf_apontamento_produto ap on ap.fk_apontamento = a.pk_id";
                    strSQL += "    inner join tb_chf_apontamento_produto_intermediario api on api.fk_apontamentoproduto = ap.pk_id";
                    strSQL += "    where a.data_apontamento between '" + _dataInicial + "' AND '" + _dataFinal + "' ";
                    strSQL += "    and ap.quantidade > 0  and ap.status_operacao < 4 ";
                    strSQL += "    group by ap.fk_produto) ";
                    strSQL += " UNION ALL ";
                    strSQL += " (select ap.fk_produto as codigo ";
                    strSQL += "    from tb_chf_ordem_producao op";
                    strSQL += "    inner join tb_chf_apontamento a on a.fk_ordemproducao = op.pk_id";
                    strSQL += "    inner join tb_chf_apontamento_produto ap on ap.fk_apontamento = a.pk_id";
                    strSQL += "    inner join tb_chf_apontamento_produto_acabado apa on apa.fk_apontamentoproduto = ap.pk_id";
                    strSQL += "    where a.data_apontamento between '" + _dataInicial + "' AND '" + _dataFinal + "' ";
                    strSQL += "    and ap.quantidade > 0  and ap.status_operacao < 4 )";
                    strSQL += " UNION ALL ";
                    strSQL += " (select ap.fk_produto as codigo ";
                    strSQL += "    from tb_chf_ordem_producao op";
                    strSQL += "    inner join tb_chf_apontamento a on a.fk_ordemproducao = op.pk_id";
                    strSQL += "    inner join tb_chf_apontamento_produto ap on ap.fk_apontamento = a.pk_id";
                    strSQL += "    inner join tb_chf_apontamento_refugo apr on apr.fk_apontamentoproduto = ap.pk_id";
                    strSQL += "    where a.data_apontamento between '" + _dataInicial + "' AND '" + _dataFinal + "' ";
                    strSQL += "    and ap.quantidade > 0  and ap.status_operacao < 4 )";
                    strSQL += " UNION ALL ";
                    strSQL += "\t\tSELECT cod_item AS codigo ";
                    strSQL += "\t\tFROM movimento_ordem_servicos AS MOS INNER JOIN movimento_cabecalho_servicos AS MCS ON MOS.numero_servico = MCS.numero_servico ";
                    strSQL += "\t\tWHERE MCS.data_abertura BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' AND MOS.opcao = 'P' AND MOS.status = 'EA' ";
                    strSQL += "\t\tUNION ALL  ";
                    strSQL += "\t\tSELECT fk_produto AS codigo ";
                    strSQL += "\t\tFROM tb_item_movimentacaoconsumo AS MC ";
                    strSQL += "\t\tINNER JOIN tb_movimentacao_consumo AS MIC ON MIC.pk_movimentacaoconsumo = MC.fk_movimentacaoconsumo ";
                    strSQL += "\t\tWHERE MIC.data_emissao BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' AND MC.quantidade > 0 ";
                    strSQL += "     UNION ALL  ";
                    strSQL += "     SELECT codigo ";
                    strSQL += "     FROM conserta_estoque AS CE ";
                    strSQL += "     WHERE CE.data_emissao BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' ";
                    strSQL += "     UNION ALL  ";
                    strSQL += "     SELECT IINV.fk_produto as codigo ";
                    strSQL += "     FROM tb_item_inventario AS IINV INNER JOIN produto AS PROD ON IINV.fk_produto = PROD.codigo ";
                    strSQL += "     WHERE IINV.fk_inventario = " + id_inventario + " AND PROD.inativo = '0' AND PROD.industria_revenda not in('P', 'C') ";
                    strSQL += "     ) AS movimentacoes_produtos ";
                    strSQL += "     INNER JOIN produto AS PRO ON movimentacoes_produtos.codigo = PRO.codigo ";
                    strSQL += "     WHERE PRO.servico_produto = 'Produto' AND PRO.industria_revenda NOT IN('P','C') ";
                    strSQL += "     GROUP BY PRO.codigo) ";
                    #endregion
                    #region processa saida
                    // Third pass. Codes already present from the earlier passes are skipped again
                    // by field 1.
                    curDadosProduto = ObtenhaComando(strSQL).ObtenhaCursor(500);
                    while (curDadosProduto.Proximo())
                    {
                        if (ObterIndiceRegistro(registros0200, curDadosProduto.ObtenhaString("codigo"), 1) == -1)
                        {
                            registros0200.Add(new ArrayList()
                    {
                                "0200",
                                curDadosProduto.ObtenhaValor("codigo"),
                                curDadosProduto.ObtenhaValor("descricao"),
                                curDadosProduto.ObtenhaValor("CodigoBarras"),
                                "",//cod_ant
                                curDadosProduto.ObtenhaValor("unidade"),
                                curDadosProduto.ObtenhaValor("tipo"),
                                curDadosProduto.ObtenhaValor("CodigoNCM").ToString().Replace(".", ""),
                                curDadosProduto.ObtenhaValor("CodigoEX"),
                                curDadosProduto.ObtenhaValor("CodigoGenero"),
                                String.IsNullOrEmpty(curDadosProduto.ObtenhaValor("CodListaServico").ToString()) ? "" : String.Format("{0:00\\.00}", curDadosProduto.ObtenhaLongo("CodListaServico")),
                                curDadosProduto.ObtenhaValor("AliquotaICMS"),
                                ""
                    });
                        }
                    }

                    #endregion
                }
                curDadosProduto.Dispose();
                #endregion

            }

            return registros0200;
        }
        #endregion
        #region Registro 0205
        /// <summary>
        /// Counts the period's product description changes for the product in the parent's position
        /// 2. Each row is stored in dicstring under the bare product code, and the method returns
        /// the number of rows collected. The query variant depends on whether the document type is
        /// PISCOFINS.
        /// </summary>
        public long ObtenhaRegistro0205Todos(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            if (_tipoDocumento.Equals(ETipoDocumento.PISCOFINS))
            {
                strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["alteracaoprodutotodospis"], _dataInicial, _dataFinal, dadoPai.Valor.ObtenhaValor(2), _empresa);
            }
            else
            {
                strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["alteracaoprodutotodos"], _dataInicial, _dataFinal, dadoPai.Valor.ObtenhaValor(2), _empresa);
            }
            ICursor curAlteracaoProduto = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0205 = new List<ArrayList>();
            while (curAlteracaoProduto.Proximo())
            {
                string chaveDictionary = curAlteracaoProduto.ObtenhaValor("codigo_produto").ToString();

                registros0205.Add(new ArrayList()
                        {
                            "0205",
                            curAlteracaoProduto.ObtenhaValor("descricao"),
                            curAlteracaoProduto.ObtenhaValor("data_inicial"),
                            curAlteracaoProduto.ObtenhaValor("data_final"),
                            string.Empty
                        });

                // Every key is given the same growing list instance. After the loop, each stored
                // product code therefore refers to the full list of all rows read.
                dicstring[chaveDictionary] = registros0205;
            }
            curAlteracaoProduto.Dispose();
            return registros0205.Count;
        }
        /// <summary>
        /// The first call re-executes _strSql0200, which ObtenhaRegistro0220 set, and stores a key
        /// of product code plus _empresa for every product it returns. Each call then queries
        /// alteracaoproduto for the parent product only when its key was stored. Products without a
        /// key get an empty list and no query is run.
        /// </summary>
        public virtual IList<ArrayList> ObtenhaRegistro0205(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            if (_lng0205 == 0)
            {
                /* para ecf a executa as querys abaixo*/
                ICursor curAlteracaoProduto = ObtenhaComando(_strSql0200).ObtenhaCursor(500);
                List<ArrayList> registros0205 = new List<ArrayList>();
                while (curAlteracaoProduto.Proximo())
                {
                    string chaveDictionary = curAlteracaoProduto.ObtenhaValor("codigo_produto").ToString();

                    registros0205.Add(new ArrayList()
                                {
                                    "0205",
                                    curAlteracaoProduto.ObtenhaValor("descricao"),
                                    curAlteracaoProduto.ObtenhaValor("data_inicial"),
                                    curAlteracaoProduto.ObtenhaValor("data_final"),
                                    string.Empty
                                });
                    /*adiciona registro pai*/
                    dicstring[chaveDictionary + _empresa] = registros0205;
                }
                curAlteracaoProduto.Dispose();
                // The count is forced to at least 1 so that an empty load is not repeated. For
                // example, 0 rows gives 1 and 5 rows gives 5.
                _lng0205 = registros0205.Count == 0 ? 1 : registros0205.Count;
                // Ancestral is the grandparent row. Its position 2 is compared with the matrix
                // company, so the count is published only for the matrix under PISCOFINS.
                if (_tipoDocumento.Equals(ETipoDocumento.PISCOFINS) && dadoPai.Ancestral.Valor.ObtenhaValor(2) == _empresamatriz)
                    _listaTotal205 = _lng0205;
                else
                    _listaTotal205 = 0;
            }
            /*processa registros deste registro */
            List<ArrayList> registros205 = new List<ArrayList>();
            if (_lng0205 != 0)
            {
                // The key joins the parent's product code with _empresa in the same way as the
                // keys stored above. A code of "10" under company "3", for example, gives "103".
                string chaveDictionary = Convert.ToString(dadoPai.Valor.ObtenhaValor(2));
                if (dicstring.ContainsKey(chaveDictionary + _empresa))
                {
                    strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["alteracaoproduto"], _dataInicial, _dataFinal, dadoPai.Valor.ObtenhaValor(2), _empresa);
                    ICursor curAlteracaoProduto = ObtenhaComando(strSQL).ObtenhaCursor(500);

                    while (curAlteracaoProduto.Proximo())
                    {
                        registros205.Add(new ArrayList()
                        {
                            "0205",
                            curAlteracaoProduto.ObtenhaValor("descricao"),
                            curAlteracaoProduto.ObtenhaValor("data_inicial"),
                            curAlteracaoProduto.ObtenhaValor("data_final"),
                                string.Empty
                        });
                    }
                    curAlteracaoProduto.Dispose();
                }

            }
            return registros205;

        }

        #endregion
        #region Registro 0206
        /// <summary>
        /// Fetches the ANP code for the product in the parent's position 2. There is one 0206 row
        /// per code found.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0206(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["buscaDeCodigoANP"], dadoPai.Valor.ObtenhaValor(2));
            ICursor curCodigoANP = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0206 = new List<ArrayList>();
            while (curCodigoANP.Proximo())
            {
                registros0206.Add(new ArrayList() { "0206", curCodigoANP.ObtenhaValor("codigo_anp") });
            }
            curCodigoANP.Dispose();
            return registros0206;
        }

        #endregion
        #region Registro 0220
        /// <summary>
        /// The first call takes the unit list collected by 0190 and removes its key. It builds the
        /// unidadesecundariatodos query, which it keeps in _strSql0200 for ObtenhaRegistro0205, and
        /// caches conversions per product under the bare product code, only for units on the 0190
        /// list. Each call then returns the cached conversions of the parent's product, or an empty
        /// list.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0220(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            IList DicUnidades = null;
            string codProduto;
            if (_lng0220 == 0)
            {
                if (dicstring.ContainsKey("0190"))
                    DicUnidades = dicstring["0190"];
                // Dropping the "0190" key also keeps the final lookup, which is done by product
                // code, from ever returning the unit list itself.
                dicstring.Remove("0190");

                _strSql0200 = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["unidadesecundariatodos"], _empresa, _dataInicial, _dataFinal);

                ICursor curConversaoUnidade = ObtenhaComando(_strSql0200).ObtenhaCursor(500);
                ArrayList registros0220 = new ArrayList();
                while (curConversaoUnidade.Proximo())
                {
                    // When 0190 has not run, DicUnidades stays null and no conversion is cached.
                    // Every product then gets an empty list.
                    if (DicUnidades != null && DicUnidades.Contains(curConversaoUnidade.ObtenhaValor("unidade")))
                    {
                        codProduto = curConversaoUnidade.ObtenhaValor("codigo_produto").ToString();

                        registros0220 = new ArrayList()
                        {
                            "0220",
                            curConversaoUnidade.ObtenhaValor("unidade"),
                            curConversaoUnidade.ObtenhaValor("fator_conversao"),
                            curConversaoUnidade.ObtenhaValor("codigo_barras")
                        };


                        // A product's first conversion creates its list. Each later conversion for
                        // the same product is appended to that list, which keeps the query's row
                        // order.
                        if (!dicstring.ContainsKey(codProduto))
                            dicstring.Add(codProduto, new List<ArrayList> { registros0220 });
                        else
                            dicstring[codProduto].Add(registros0220);
                    }
                }
                curConversaoUnidade.Dispose();

                // The value is taken from the last row built, not from the number of rows. With no
                // match the row is the empty initial ArrayList, so the value becomes 1; with any
                // match it is 4, the row's field count. Either way it is nonzero.
                _lng0220 = registros0220.Count == 0 ? 1 : registros0220.Count;
            }

            codProduto = dadoPai.Valor.ObtenhaValor(2);
            // The product code comes from position 2 of the parent 0200 row. A product without
            // cached conversions yields a new empty list.
            return (IList<ArrayList>)(dicstring.ContainsKey(codProduto) ? dicstring[codProduto] : new List<ArrayList>());

        }
        #endregion
        #region Registro 0221
        /// <summary>
        /// Lists the kit or bundle components of the parent product. This happens only when
        /// position 7 of the parent, the item type field of the 0200 rows, equals "00"; any other
        /// type returns an empty list without a query.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0221(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros0221 = new List<ArrayList>();
            if (dadoPai.Valor.ObtenhaValor(7) == "00")
            {
                string strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["produtokitfardo"], dadoPai.Valor.ObtenhaValor(2));

                ICursor curConteudoKitFardo = ObtenhaComando(strSQL).ObtenhaCursor(500);
                while (curConteudoKitFardo.Proximo())
                {
                    registros0221.Add(
                        new ArrayList() {
                            "0221",
                            curConteudoKitFardo.ObtenhaValor("codigo_componente"),
                            curConteudoKitFardo.ObtenhaValor("quantidade_componente")
                        }
                    );
                }
                curConteudoKitFardo.Dispose();
            }
            return registros0221;
        }
        #endregion
        #region Registro 0300
        /// <summary>
        /// Builds the fixed-asset rows for the period. The asset code joins numero_nf, pk_codigo
        /// and pk_bem_imobilizado, so "12", "3" and "45" give "12345". The principal asset's code,
        /// numero_nf plus fk_bem_principal, is filled only when fk_bem_principal is above 0.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0300(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {//bem imobilizado

            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["bem_imobilizado"], _dataInicial, _dataFinal);

            ICursor curBemImobilizado = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0300 = new List<ArrayList>();
            while (curBemImobilizado.Proximo())
            {
                registros0300.Add(new ArrayList()
                        {
                            "0300",
                            curBemImobilizado.ObtenhaString("numero_nf") + curBemImobilizado.ObtenhaString("pk_codigo") + curBemImobilizado.ObtenhaString("pk_bem_imobilizado"), //COD_IND_BEM
                            curBemImobilizado.ObtenhaValor("tipo_mercadoria"), //IDENT_MERC
                            curBemImobilizado.ObtenhaValor("nome_do_produto"), //DESCR_ITEM
                            curBemImobilizado.ObtenhaLongo("fk_bem_principal") > 0 ? curBemImobilizado.ObtenhaString("numero_nf") + curBemImobilizado.ObtenhaString("fk_bem_principal") : "", // COD_PRNC
                            curBemImobilizado.ObtenhaValor("conta_contabilidade"), //COD_CTA
                            curBemImobilizado.ObtenhaValor("numero_parcelas"),
                            curBemImobilizado.ObtenhaString("pk_bem_imobilizado")
                        });
            }
            curBemImobilizado.Dispose();
            return registros0300;
        }
        #endregion
        #region Registro 0305
        public IList<ArrayList> ObtenhaRegistro0305(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {

            // Position 8 of the parent 0300 row is the pk_bem_imobilizado value appended there.
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["utilizacao_bem"], _dataInicial, _dataFinal, dadoPai.Valor.ObtenhaValor(8));

            ICursor curAuxiliarRegistro = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0305 = new List<ArrayList>();
            while (curAuxiliarRegistro.Proximo())
            {
                registros0305.Add(new ArrayList() { "0305", curAuxiliarRegistro.ObtenhaValor("fk_centro_custo"), curAuxiliarRegistro.ObtenhaValor("descricao"), curAuxiliarRegistro.ObtenhaValor("vida_util") });
            }
            return registros0305;
        }
        #endregion
        #region Registro 0400
        /// <summary>
        /// Runs the current strSQL to list the operation nature codes. Each description is looked
        /// up in TABELA_10 by AjudanteTabelaEFD from the code.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0400(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            AjudanteTabelaEFD ajudanteTabelaEFD = new AjudanteTabelaEFD();
            ajudanteTabelaEFD.Tabela = EnumeradorTabelas.TABELA_10;
            ICursor curTabeladenaturezaop = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0400 = new List<ArrayList>();
            while (curTabeladenaturezaop.Proximo())
            {
                registros0400.Add(new ArrayList() { "0400", curTabeladenaturezaop.ObtenhaValor("codigo"), ajudanteTabelaEFD.ObtenhaDescricao(curTabeladenaturezaop.ObtenhaValor("codigo").ToString()) });
            }

            curTabeladenaturezaop.Dispose();
            return registros0400;
        }

        #endregion
        #region Registro 0450
        /// <summary>
        /// Runs the current strSQL and skips blank observations. Each note's code comes from
        /// Conversores.ObtenhaCodigoInfoCplt applied to Operacao followed by sequencia, the same
        /// kind of input ObtenhaRegistroC110 builds, so matching pairs give matching codes in 0450
        /// and C110.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0450(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {

            //informação complementar do item do documento
            ICursor curInformacaoComplementar = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0450 = new List<ArrayList>();
            while (curInformacaoComplementar.Proximo())
            {
                if (curInformacaoComplementar.ObtenhaString("observacoes").Trim() != "")
                {
                    string observacao = curInformacaoComplementar.ObtenhaString("observacoes");
                    // Observations longer than 255 characters are cut with Substring(0, 254). A
                    // 300-character note, for example, keeps 254 characters, and a note of 255
                    // characters or fewer passes whole.
                    if (observacao.Length > 255)
                        observacao = observacao.ToString().Substring(0, 254);

                    registros0450.Add(new ArrayList()
                                    {
                                        "0450",
                                        Conversores.ObtenhaCodigoInfoCplt(curInformacaoComplementar.ObtenhaString("Operacao") + curInformacaoComplementar.ObtenhaString("sequencia")),
                                        observacao
                                    });
                }
            }
            curInformacaoComplementar.Dispose();
            return registros0450;
        }

        /// <summary>
        /// Lists the observation codes of the period's fiscal entries. Each code with a quantidade
        /// above 0 becomes a 0460 row with its code and description.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0460(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            string strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["observacoesLancamentoFiscal"], _dataInicial, _dataFinal);
            ICursor curCodigoObservacoesComplementares = ObtenhaComando(strSQL).ObtenhaCursor();
            List<ArrayList> registros0460 = new List<ArrayList>();
            while (curCodigoObservacoesComplementares.Proximo())
            {
                /*só verifica cadastro de documentos fiscais de entrada e saida*/
                if (curCodigoObservacoesComplementares.ObtenhaLongo("quantidade") > 0)
                {
                    registros0460.Add(
                    new ArrayList() {
                    "0460",
                    curCodigoObservacoesComplementares.ObtenhaString("cod_obs"),
                    curCodigoObservacoesComplementares.ObtenhaString("desc_obs")
                    }
                );
                }
            }
            return registros0460;
        }
        #endregion
        #region Registro 0500
        public IList<ArrayList> ObtenhaRegistro0500(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return null;
        }
        #endregion
        #region Registro 0600
        /// <summary>
        /// Lists the cost centres valid up to the end of the period. The change date is written as
        /// day-month-year separated by dashes, followed by the code and the description.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0600(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["centrocusto"], _dataFinal);
            List<ArrayList> registros0600 = new List<ArrayList>();

            ICursor curCentroCusto = ObtenhaComando(strSQL).ObtenhaCursor();
            while (curCentroCusto.Proximo())
            {
                registros0600.Add(
                    new ArrayList() {
                        "0600",
                        curCentroCusto.ObtenhaData("data_alteracao").ToString("dd-MM-yyyy"),
                        curCentroCusto.ObtenhaValor("codigo"),
                        curCentroCusto.ObtenhaValor("descricao")
                    }
                );
            }
            return registros0600;
        }
        #endregion
        #region Registro 0002
        public IList<ArrayList> ObtenhaRegistro0002(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return null;
        }
        #endregion
        #region Registro 0990
        /// <summary>
        /// Adds 1 to the number of lines block 0 reports at the time of the call. With 40 lines
        /// reported, for example, 0990 carries 41.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro0990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros0990 = new List<ArrayList>();
            registros0990.Add(new ArrayList() { "0990", 1 + documento.ObtenhaBloco("0").NumeroLinhas });
            return registros0990;
        }
        #endregion
        #region Registro 9001
        /// <summary>
        /// Fixed opening row for block 9 with indicator "0".
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro9001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros9001 = new List<ArrayList>();
            registros9001.Add(new ArrayList() { "9001", "0" });
            return registros9001;
        }
        #endregion
        #region Registro C001
        /// <summary>
        /// Fixed opening row for block C with indicator "0".
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroC001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registrosC001 = new List<ArrayList>();
            registrosC001.Add(new ArrayList() { "C001", "0" });
            return registrosC001;
        }
        #endregion
        #region Registro C100
        #region Excessões para C100
        /// <summary>
        /// Builds a reduced C100 row with only the status, issuer indicator, model, situation,
        /// padded series, number and access key; every value field is blank. Operacao and sequencia
        /// are appended at positions 30 and 31, which ObtenhaRegistroC110 and ObtenhaRegistroC120
        /// read from their parent.
        /// </summary>
        public ArrayList Excecao1RegistroC100(ICursor rdr)
        {
            String status = "";
            String nf_complementacao = "";
            // Any exception raised while reading nf_complementacao is treated as an empty value.
            // Empty takes the status column; "CE" gives "0"; any other value gives "1".
            try
            {
                nf_complementacao = rdr.ObtenhaString("nf_complementacao");
            }
            catch (Exception ex)
            {
                nf_complementacao = "";
            }
            if (nf_complementacao == "")
            {
                status = rdr.ObtenhaString("status");
            }
            else
            {
                if (nf_complementacao == "CE")
                { status = "0"; }
                else
                {
                    status = "1";
                }
            }
            return new ArrayList()
                {
                    "C100",
                    status,
                    rdr.ObtenhaValor("IndEmitente"),
                    "",
                    rdr.ObtenhaValor("modelo"),
                    rdr.ObtenhaValor("CodSituacao"),
                    rdr.ObtenhaValor("serie").ToString().PadLeft(3, '0'),
                    rdr.ObtenhaValor("NumeroDocFiscal"),            
                    rdr.ObtenhaValor("ChaveNFE"),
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
                    rdr.ObtenhaValor("Operacao"),
                    rdr.ObtenhaValor("sequencia")
                    
                }; //C100
        }

        /// <summary>
        /// Reduced C100 variant that keeps the participant, the issue and entry/exit dates, and the
        /// PIS and COFINS values, but leaves the series and every other value blank. The status
        /// rule and the trailing Operacao and sequencia fields are the same as in
        /// Excecao1RegistroC100.
        /// </summary>
        public ArrayList Excecao3RegistroC100(ICursor rdr)
        {
            String status = "";
            String nf_complementacao = "";
            try
            {
                nf_complementacao = rdr.ObtenhaString("nf_complementacao");
            }
            catch (Exception ex)
            {
                nf_complementacao = "";
            }
            if (nf_complementacao == "")
            {
                status = rdr.ObtenhaString("status");
            }
            else
            {
                if (nf_complementacao == "CE")
                { status = "0"; }
                else
                {
                    status = "1";
                }
            }
            return new ArrayList()
                {
                    "C100",
                    status,
                    rdr.ObtenhaValor("IndEmitente"),
                    rdr.ObtenhaValor("CodigoParticipante"),  
                    rdr.ObtenhaValor("modelo"),
                    rdr.ObtenhaValor("CodSituacao"),
                    "",//serie
                    rdr.ObtenhaValor("NumeroDocFiscal"),
                    rdr.ObtenhaValor("ChaveNFE"),
                    rdr.ObtenhaValor("DataEmissao"),
                    rdr.ObtenhaValor("DataSaidaEntrada"),
                    "",//VL_DOC
                    "",//IND_PGTO
                    "",//VL_DESC
                    "",//VL_ABAT_NT
                    "",//VL_MERC
                    "",//IND_FRT
                    "",//VL_FRT
                    "",//VL_SEG
                    "",//VL_OUT_DA
                    "",//VL_BC_ICMS
                    "",//VL_ICMS
                    "",//VL_BC_ICMS_ST
                    "",//VL_ICMS_ST
                    "",//VL_IPI
                    rdr.ObtenhaValor("VlrPIS").ToString(),//VL_PIS
                    rdr.ObtenhaValor("VlrCOFINS").ToString(),//VL_COFINS                    
                    "",//VL_PIS_ST
                    "",//VL_COFINS_ST
                    rdr.ObtenhaValor("Operacao"),
                    rdr.ObtenhaValor("sequencia")
                };
        }

        /// <summary>
        /// Reduced C100 variant that keeps the participant, the padded series and the issue date,
        /// but leaves the entry/exit date and every value field blank. The status rule and the
        /// trailing Operacao and sequencia fields are the same as in the other variants.
        /// </summary>
        public ArrayList Excecao4RegistroC100(ICursor rdr)
        {
            String status = "";
            String nf_complementacao = "";
            try
            {
                nf_complementacao = rdr.ObtenhaString("nf_complementacao");
            }
            catch (Exception ex)
            {
                nf_complementacao = "";
            }
            if (nf_complementacao == "")
            {
                status = rdr.ObtenhaString("status");
            }
            else
            {
                if (nf_complementacao == "CE")
                { status = "0"; }
                else
                {
                    status = "1";
                }
            }
            return new ArrayList()
                {
                    "C100",
                    status,
                    rdr.ObtenhaValor("IndEmitente"),
                    rdr.ObtenhaValor("CodigoParticipante"),  
                    rdr.ObtenhaValor("modelo"),
                    rdr.ObtenhaValor("CodSituacao"),
                    rdr.ObtenhaValor("serie").ToString().PadLeft(3, '0'),
                    rdr.ObtenhaValor("NumeroDocFiscal"),
                    rdr.ObtenhaValor("ChaveNFE"),
                    rdr.ObtenhaValor("DataEmissao"),
                    "",//DT_E_S
                    "",//VL_DOC
                    "",//IND_PGTO
                    "",//VL_DESC
                    "",//VL_ABAT_NT
                    "",//VL_MERC
                    "",//IND_FRT
                    "",//VL_FRT
                    "",//VL_SEG
                    "",//VL_OUT_DA
                    "",//VL_BC_ICMS
                    "",//VL_ICMS
                    "",//VL_BC_ICMS_ST
                    "",//VL_ICMS_ST
                    "",//VL_IPI
                    "",//VL_PIS
                    "",//VL_COFINS                    
                    "",//VL_PIS_ST
                    "",//VL_COFINS_ST
                    rdr.ObtenhaValor("Operacao"),
                    rdr.ObtenhaValor("sequencia")
                };
        }
        #endregion
        #region mapeamneto basico
        /// <summary>
        /// Main C100 mapping. Entry notes (Operacao "E") take their ICMS base and value from a
        /// per-note sum over the entry items, while other notes read them straight from the cursor.
        /// Model 65 exits get series "1", a blank participant and blank ST fields, and carry IPI,
        /// PIS and COFINS only when EhPisCofins is true. Every row ends with Operacao and sequencia
        /// at positions 30 and 31.
        /// </summary>
        public ArrayList DadosRegistroC100(ICursor rdr,bool EhPisCofins)
        {
            String CodSituacao = rdr.ObtenhaString("CodSituacao");
            object PAux = rdr.ObtenhaValor("CodigoParticipante");
            String status = "";
            String nf_complementacao = "";
            String serieAux = rdr.ObtenhaValor("serie").ToString().PadLeft(3,'0');
            String ALIQ_ICMS = "0";
            String VL_ICMS = "0";
            String VL_BC_ST = "0";
            String VL_ST = "0";
            String VL_IPI = "0";
            String VL_PIS = "0";
            String VL_COFINS = "0";
            String PIS_ST = "0";
            String COFINS_ST = "0";
            String perFrete = "9";
            String ChaveNFE = "";
            // The access key is kept only for models 55 and 65 on operations other than "E"; every
            // other note leaves it blank.
            if ((rdr.ObtenhaString("modelo") == "55" || rdr.ObtenhaString("modelo") == "65") && (rdr.ObtenhaString("Operacao") != "E"))
                ChaveNFE = rdr.ObtenhaString("ChaveNFE");
            // Maps the freight type 1, 2, 3 and 4 to "0", "1", "2" and "9". Any other value keeps
            // the default "9".
            switch (rdr.ObtenhaInteiro("TipoFrete"))
            {
                case 1:
                    perFrete = "0";
                    break;
                case 2:
                    perFrete = "1";
                    break;
                case 3:
                    perFrete = "2";
                    break;
                case 4:
                    perFrete = "9";
                    break;
            }
            try
            {
                nf_complementacao = rdr.ObtenhaString("nf_complementacao");
            }
            catch (Exception ex)
            {
                nf_complementacao = "";
            }
            if (nf_complementacao == "")
            {
                status = rdr.ObtenhaString("status");
            }
            else
            {
                if (nf_complementacao == "CE")
                { status = "0"; }
                else
                {
                    status = "1";
                }
            }

            // A one-character situation code is zero-padded, so "2" becomes "02"; an empty code
            // becomes "0".
            if (CodSituacao.Length < 2)
                CodSituacao = String.Format("0{0}", CodSituacao);

            if (rdr.ObtenhaString("Operacao") == "E")
            {
                // Sums the base and the ICMS over this note's entry items. Items with CFOP 1556,
                // 2556, 1557 or 2557 are excluded, and so are items with codigo_da_aliquota 2
                // unless their CFOP is 1401 or 2401.
                ICursor curBuscaICMS = ObtenhaComando(@"SELECT SUM(base_calculo_icms) AS bc_icms, SUM(valor_icms) AS vr_icms FROM movimento_nota_fiscal_entrada WHERE sequencia = " + rdr.ObtenhaValor("sequencia") + @" AND codificacao_fiscal not in('1556','2556', '1557', '2557') AND (codigo_da_aliquota <> 2 or (codificacao_fiscal in('1401','2401') and codigo_da_aliquota = 2))")
                                                                    .ObtenhaCursor(500);

                if (curBuscaICMS.Proximo())
                {
                    // An empty sum, from no matching items, becomes "0". ALIQ_ICMS holds the
                    // summed base and lands in VL_BC_ICMS; for entries, the ST base and value stay
                    // "0".
                    ALIQ_ICMS = curBuscaICMS.ObtenhaString("bc_icms") != "" ? curBuscaICMS.ObtenhaString("bc_icms") : "0";
                    VL_ICMS = curBuscaICMS.ObtenhaString("vr_icms") != "" ? curBuscaICMS.ObtenhaString("vr_icms") : "0";
                }
                curBuscaICMS.Dispose();
            }
            else
            {
                ALIQ_ICMS = rdr.ObtenhaString("BaseCalcICMS");
                VL_ICMS = rdr.ObtenhaString("VlrICMS");
                VL_BC_ST = rdr.ObtenhaString("BaseCalcSubst");
                VL_ST = rdr.ObtenhaString("VlrICMSSubst");
            }
            // For model 65 exits the participant and series are replaced. The PIS and COFINS ST
            // fields become empty, and IPI, PIS and COFINS are filled only for PISCOFINS
            // documents.
            if (rdr.ObtenhaValor("modelo").ToString() == "65" && rdr.ObtenhaValor("Operacao").ToString() == "S")
            {
                serieAux = "1";
                PAux = "";
                VL_BC_ST = "";
                VL_ST = "";
                PIS_ST = "";
                COFINS_ST = "";
                if (EhPisCofins)
                {
                    VL_IPI = rdr.ObtenhaValor("VlrIPI").ToString();
                    VL_PIS = rdr.ObtenhaValor("VlrPIS").ToString();
                    VL_COFINS = rdr.ObtenhaValor("VlrCOFINS").ToString();
                }
                else
                {
                    VL_IPI = "";
                    VL_PIS = "";
                    VL_COFINS = "";
                }
            }
            else
            {
                VL_IPI = rdr.ObtenhaValor("VlrIPI").ToString();
                VL_PIS = rdr.ObtenhaValor("VlrPIS").ToString();
                VL_COFINS = rdr.ObtenhaValor("VlrCOFINS").ToString();
            }
            return new ArrayList()
                {
                    "C100",
                    status,
                    rdr.ObtenhaValor("IndEmitente"),
                    PAux, 
                    rdr.ObtenhaValor("modelo"),
                    CodSituacao,
                    serieAux,
                    rdr.ObtenhaValor("NumeroDocFiscal"),
                    ChaveNFE,
                    rdr.ObtenhaValor("DataEmissao"),
                    rdr.ObtenhaValor("DataSaidaEntrada"),
                    rdr.ObtenhaValor("VlrTotalNota"),
                    rdr.ObtenhaValor("TipoPagamento"),
                    rdr.ObtenhaValor("VlrDesconto"),
                    rdr.ObtenhaValor("VlrAbatZFM"),
                    rdr.ObtenhaValor("VlrProdServ"),
                    perFrete,
                    rdr.ObtenhaValor("VlrFrete"),
                    rdr.ObtenhaValor("VlrSeguro"),
                    "0",//VL_OUT_DA                    
                    ALIQ_ICMS,//VL_BC_ICMS
                    VL_ICMS,//VL_ICMS
                    VL_BC_ST,//VL_BC_ICMS_ST
                    VL_ST,//VL_ICMS_ST           
                    VL_IPI,//VL_IPI
                    VL_PIS,//VL_PIS
                    VL_COFINS,//VL_COFINS                    
                    PIS_ST,//VL_PIS_ST
                    COFINS_ST,//VL_COFINS_ST
                    rdr.ObtenhaValor("Operacao")       ,
                    rdr.ObtenhaValor("sequencia")           
                };
        }

        /// <summary>
        /// Full C100 mapping that copies every value from the cursor, including other expenses and
        /// PIS and COFINS ST. For entry notes the ST base and value are written as 0. Unlike the
        /// other builders, it reads nf_complementacao without a try/catch, so a failing read
        /// propagates.
        /// </summary>
        public ArrayList DadosRegistroTareC100(ICursor rdr)
        {
            String status = "";
            String perFrete = "9";

            String CodSituacao = rdr.ObtenhaString("CodSituacao");
            if (CodSituacao.Length < 2)
            {
                CodSituacao = String.Format("0{0}", CodSituacao);
            }

            if (rdr.ObtenhaString("nf_complementacao") == null || rdr.ObtenhaString("nf_complementacao") == "")
            {
                status = rdr.ObtenhaString("status");
            }
            else
            {
                if (rdr.ObtenhaString("nf_complementacao") == "CE")
                { status = "0"; }
                else
                {
                    status = "1";
                }

            }
            // Same freight mapping as DadosRegistroC100: 1, 2 and 3 become "0", "1" and "2", and 4
            // or any other value gives "9".
            switch (rdr.ObtenhaInteiro("TipoFrete"))
            {
                case 1:
                    perFrete = "0";
                    break;
                case 2:
                    perFrete = "1";
                    break;
                case 3:
                    perFrete = "2";
                    break;
                case 4:
                    perFrete = "9";
                    break;
            }
            return new ArrayList()
                {
                    "C100",
                    status,
                    rdr.ObtenhaValor("IndEmitente"),
                    rdr.ObtenhaValor("CodigoParticipante"),  
                    rdr.ObtenhaValor("modelo"),
                    CodSituacao,
                    rdr.ObtenhaValor("serie").ToString().PadLeft(3,'0'),
                    rdr.ObtenhaValor("NumeroDocFiscal"),
                    rdr.ObtenhaValor("ChaveNFE"),
                    rdr.ObtenhaValor("DataEmissao"),
                    rdr.ObtenhaValor("DataSaidaEntrada"),
                    rdr.ObtenhaValor("VlrTotalNota"),
                    rdr.ObtenhaValor("TipoPagamento"),
                    rdr.ObtenhaValor("VlrDesconto"),
                    rdr.ObtenhaValor("VlrAbatZFM"),
                    rdr.ObtenhaValor("VlrProdServ"),
                    perFrete,
                    rdr.ObtenhaValor("VlrFrete"),
                    rdr.ObtenhaValor("VlrSeguro"),
                    rdr.ObtenhaValor("VlrOutras"),
                    rdr.ObtenhaValor("BaseCalcICMS"),
                    rdr.ObtenhaValor("VlrICMS"),
                    rdr.ObtenhaString("Operacao") != "E" ? rdr.ObtenhaValor("BaseCalcSubst") : 0,//VL_BC_ST
                    rdr.ObtenhaString("Operacao") != "E" ? rdr.ObtenhaValor("VlrICMSSubst") : 0,//VL_ICMS_ST
                    rdr.ObtenhaValor("VlrIPI"),	
                    rdr.ObtenhaValor("VlrPIS"),	
                    rdr.ObtenhaValor("VlrCOFINS"),	
                    rdr.ObtenhaValor("VlrPISSubst"),   
                    rdr.ObtenhaValor("VlrCOFINSSubst"),
                    rdr.ObtenhaValor("Operacao"),
                    rdr.ObtenhaValor("sequencia")
                };
        }
        #endregion
        /// <summary>
        /// Picks the header table from the parent C100's position 30, Operacao: "S" and "E" get
        /// their own tables, and any other value uses the cancelled-note table with prefix "C". The
        /// query then uses the parent's sequencia at position 31. "DV" parents get an empty list.
        /// Each C110 row has a code built from the prefix plus sequencia and a blank text.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroC110(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            string tabelaMovimentacao = null;
            string tipoNota = null;
            if (!dadoPai.Valor.ObtenhaValor(30).Equals("DV"))
            {

                switch (dadoPai.Valor.ObtenhaValor(30))
                {
                    case "S":
                        tabelaMovimentacao = "movimento_cabecalho_nota_fiscal_saida";
                        tipoNota = "S";
                        break;
                    case "E":
                        tabelaMovimentacao = "movimento_cabecalho_nota_fiscal_entrada";
                        tipoNota = "E";
                        break;
                    case "DV":
                        tabelaMovimentacao = ""; //não disponivel ainda
                        tipoNota = "D";
                        break;
                    default:
                        //todos os outros tipos de notas de terceiro
                        tabelaMovimentacao = "movimento_cabecalho_nota_fiscal_cancelada";
                        tipoNota = "C";
                        break;
                }


                strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["informacaocomplementar_nf"], tabelaMovimentacao, _empresa, dadoPai.Valor.ObtenhaValor(31));

                ICursor curInfoComplementar = ObtenhaComando(strSQL).ObtenhaCursor(500);
                List<ArrayList> registros0450 = new List<ArrayList>();
                while (curInfoComplementar.Proximo())
                {
                    registros0450.Add(new ArrayList()
                    {
                        "C110",
                        Conversores.ObtenhaCodigoInfoCplt(tipoNota + curInfoComplementar.ObtenhaValor("sequencia")),
                        ""
                    });
                }
                curInfoComplementar.Dispose();
                return registros0450;
            }
            else
                return new List<ArrayList>();
        }

        /// <summary>
        /// Only entry notes, where the parent's position 30 is "E", are queried for import
        /// operations. Each import gives a C120 row with the document number and its PIS and COFINS
        /// values; any other operation returns an empty list.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroC120(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registrosC120 = new List<ArrayList>();
            if (dadoPai.Valor.ObtenhaValor(30).Equals("E"))
            {
                strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["operacoesimportacao"], _empresa, dadoPai.Valor.ObtenhaValor(31));

                ICursor curImportCompras = ObtenhaComando(strSQL).ObtenhaCursor(500);
                while (curImportCompras.Proximo())
                {
                    registrosC120.Add(new ArrayList()
                    {
                        "C120",
                        "0",
                        curImportCompras.ObtenhaValor("NroDocumento"),
                        curImportCompras.ObtenhaValor("VlrPIS"),
                        curImportCompras.ObtenhaValor("VlrCOFINS"),
                        ""
                    });
                }
                curImportCompras.Dispose();
            }
            return registrosC120;
        }
        #region Registro C170
        /// <summary>
        /// No C170 item rows are produced here; the method always returns an empty list.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroC170(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new List<ArrayList>();
        }

        public IList<ArrayList> ObtenhaRegistroC175(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // consumo de combustivel automotivo
            return new List<ArrayList>();
        }
        #endregion
        #endregion
        #region registro C400
        /// <summary>
        /// Lists the fiscal printers used by the company in the period, using the version-2 or the
        /// v11 query. The caixa number ends at position 6 of each row, and ObtenhaRegistroC405
        /// reads it from there.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroC400(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            strSQL = _strVersao.Equals("2") ? QueriesObtencaoDadosSPEDFiscal.Queries["equipamentoecf"] : QueriesObtencaoDadosSPEDFiscal.Queries["equipamentoecfv11"];
            strSQL = String.Format(strSQL, _empresa, _dataInicial, _dataFinal);

            ICursor curEquipamentoEcfFiltro = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0400 = new List<ArrayList>();
            while (curEquipamentoEcfFiltro.Proximo())
            {
                // Int64.Parse throws a FormatException when EcfCaixa is not an integer, which
                // stops this record's generation.
                Int64 caixas = Int64.Parse(curEquipamentoEcfFiltro.ObtenhaValor("EcfCaixa").ToString());

                ArrayList resultadosDaLinha = new ArrayList()
                                {
                                    "C400",
                                    curEquipamentoEcfFiltro.ObtenhaValor("CodModelo"),
                                    curEquipamentoEcfFiltro.ObtenhaValor("EcfModelo"),
                                    curEquipamentoEcfFiltro.ObtenhaValor("EcfFab"),
                                    curEquipamentoEcfFiltro.ObtenhaValor("EcfCaixa"),
                                    curEquipamentoEcfFiltro.ObtenhaValor("IdImpressora")
                                };
                registros0400.Add(resultadosDaLinha);
            }
            curEquipamentoEcfFiltro.Dispose();
            return registros0400;
        }

        /// <summary>
        /// Lists the Z reductions of the caixa found at position 6 of the parent C400 row. It also
        /// stores that caixa in _intCaixaEmpresa and resets _intsequencia to 1; int.Parse throws
        /// when the value is not an integer.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroC405(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            _intsequencia = 1;
            _intCaixaEmpresa = int.Parse(dadoPai.Valor.ObtenhaValor(6));
            strSQL = _strVersao.Equals("2") ? QueriesObtencaoDadosSPEDFiscal.Queries["reducaoz"] : QueriesObtencaoDadosSPEDFiscal.Queries["reducaozv11"];
            strSQL = String.Format(strSQL, _empresa, _dataInicial, _dataFinal, dadoPai.Valor.ObtenhaValor(6));

            ICursor curUsuario = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> registros0400 = new List<ArrayList>();
            while (curUsuario.Proximo())
            {
                ArrayList resultadosDaLinha = new ArrayList()
                {
                    "C405",
                    curUsuario.ObtenhaValor("DataDocumento"),
                    curUsuario.ObtenhaValor("CRO"),
                    curUsuario.ObtenhaValor("CRZ"),
                    curUsuario.ObtenhaValor("NumCOOFinal"),
                    curUsuario.ObtenhaValor("GTFinal"),
                    curUsuario.ObtenhaValor("VendaBruta"),

                };
                registros0400.Add(resultadosDaLinha);
            }
            curUsuario.Dispose();
            return registros0400;
        }
        #endregion
        #region 
        /// <summary>
        /// Adds 1 to the number of lines block C reports at the time of the call. With 120 lines
        /// reported, for example, C990 carries 121.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroC990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros0990 = new List<ArrayList>();
            registros0990.Add(new ArrayList() { "C990", 1 + documento.ObtenhaBloco("C").NumeroLinhas });
            return registros0990;
        }
        #endregion
        #region Registro D001
        /// <summary>
        /// Opens block D with "1". For ICMSIPI, ObtenhaRegistroD100 later overwrites position 2 of
        /// this row through its parent.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroD001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registrosD001 = new List<ArrayList>();
            registrosD001.Add(new ArrayList() { "D001", "1" });
            return registrosD001;
        }
        #endregion
        #region Registro D100

        /// <summary>
        /// Runs the current strSQL and keeps only the transport models in listaModeloNota. ICMSIPI
        /// rows carry the origin and destination municipalities. Other rows omit them, and a blank
        /// account is replaced by the default freight account; the position of Sequencia differs
        /// between the two layouts.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroD100(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            ICursor CurNotaConhecimentoFrete = ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<String> listaModeloNota = new List<String> { "07", "08", "8B", "09", "10", "11", "26", "27", "57" };

            if (_tipoDocumento.Equals(ETipoDocumento.ICMSIPI))
                dadoPai.Valor.AtribuaValor(2, (CurNotaConhecimentoFrete.ExisteProximo() ? "0" : "1"));
            List<ArrayList> registrosD100 = new List<ArrayList>();
            if (_tipoDocumento.Equals(ETipoDocumento.ICMSIPI))
            {
                while (CurNotaConhecimentoFrete.Proximo())
                {
                    if (listaModeloNota.Contains(CurNotaConhecimentoFrete.ObtenhaString("Modelo")))
                    {
                        registrosD100.Add(new ArrayList()//da D100
                        {
                                "D100",
                                CurNotaConhecimentoFrete.ObtenhaValor("IndOperacao"),
                                CurNotaConhecimentoFrete.ObtenhaValor("IndEmitente"),
                                CurNotaConhecimentoFrete.ObtenhaValor("CodigoParticipante"),
                                CurNotaConhecimentoFrete.ObtenhaValor("Modelo"),
                                CurNotaConhecimentoFrete.ObtenhaValor("CodSituacao"),
                                CurNotaConhecimentoFrete.ObtenhaValor("Serie"),
                                "",//subserie
                                CurNotaConhecimentoFrete.ObtenhaValor("NumeroDocFiscal"),
                                CurNotaConhecimentoFrete.ObtenhaValor("ChaveCTe"),
                                CurNotaConhecimentoFrete.ObtenhaValor("DataEmissao"),
                                CurNotaConhecimentoFrete.ObtenhaValor("DataAquisicao"),
                                "",//COD_SIT
                                "",//VAL_MERC
                                CurNotaConhecimentoFrete.ObtenhaValor("VlrDocumento"),
                                "",//IND_PGTO
                                CurNotaConhecimentoFrete.ObtenhaValor("IndFrete"),
                                CurNotaConhecimentoFrete.ObtenhaValor("VlrPrestServico"),
                                CurNotaConhecimentoFrete.ObtenhaValor("BaseCalcICMS"),
                                CurNotaConhecimentoFrete.ObtenhaValor("VlrICMS"),
                                CurNotaConhecimentoFrete.ObtenhaValor("vlNaoTributado"),
                                "",
                                CurNotaConhecimentoFrete.ObtenhaValor("ContaContabil"),
                                CurNotaConhecimentoFrete.ObtenhaValor("municipio_ori"),
                                CurNotaConhecimentoFrete.ObtenhaValor("municipio_dest"),
                                CurNotaConhecimentoFrete.ObtenhaValor("Sequencia")

                        });
                    }
                }
            }
            else
            {
                while (CurNotaConhecimentoFrete.Proximo())
                {
                    if (listaModeloNota.Contains(CurNotaConhecimentoFrete.ObtenhaString("Modelo")))
                    {
                        string contaContabil;
                        // A blank account is replaced by the configured freight account. When no
                        // configuration row exists, the field stays empty.
                        if (CurNotaConhecimentoFrete.ObtenhaString("ContaContabil") == "")
                            contaContabil = ObterContaPadrao("F");
                        else
                            contaContabil=CurNotaConhecimentoFrete.ObtenhaString("ContaContabil");

                        registrosD100.Add(new ArrayList()//da D100
                        {
                                "D100",
                                CurNotaConhecimentoFrete.ObtenhaValor("IndOperacao"),
                                CurNotaConhecimentoFrete.ObtenhaValor("IndEmitente"),
                                CurNotaConhecimentoFrete.ObtenhaValor("CodigoParticipante"),
                                CurNotaConhecimentoFrete.ObtenhaValor("Modelo"),
                                CurNotaConhecimentoFrete.ObtenhaValor("CodSituacao"),
                                CurNotaConhecimentoFrete.ObtenhaValor("Serie"),
                                "",//subserie
                                CurNotaConhecimentoFrete.ObtenhaValor("NumeroDocFiscal"),
                                CurNotaConhecimentoFrete.ObtenhaValor("ChaveCTe"),
                                CurNotaConhecimentoFrete.ObtenhaValor("DataEmissao"),
                                CurNotaConhecimentoFrete.ObtenhaValor("DataAquisicao"),
                                "",//COD_SIT
                                "",//VAL_MERC
                                CurNotaConhecimentoFrete.ObtenhaValor("VlrDocumento"),
                                "",//IND_PGTO
                                CurNotaConhecimentoFrete.ObtenhaValor("IndFrete"),
                                CurNotaConhecimentoFrete.ObtenhaValor("VlrPrestServico"),
                                CurNotaConhecimentoFrete.ObtenhaValor("BaseCalcICMS"),
                                CurNotaConhecimentoFrete.ObtenhaValor("VlrICMS"),
                                CurNotaConhecimentoFrete.ObtenhaValor("vlNaoTributado"),
                                "",
                                contaContabil,
                                CurNotaConhecimentoFrete.ObtenhaValor("Sequencia"),
                        });
                    }
                }
            }
            CurNotaConhecimentoFrete.Dispose();
            return registrosD100;
        }
        /// <summary>
        /// Maps the movement type to the dados_impressora column that holds its default account:
        /// "S" for sales, "DV" for returns, "E" for purchases, "F" for freight, and any other type
        /// for cancellation. It returns conta_contabilidade from the first joined plano_conta row,
        /// or "" when none exists.
        /// </summary>
        private string ObterContaPadrao(string tipoMovimento)
        {
            ICursor curContaPadrao;
            string contaPadraoRetorno = "";
            switch (tipoMovimento)
            {
                case "S":
                    curContaPadrao = ObtenhaComando("SELECT conta_contabilidade FROM dados_impressora AS DI INNER JOIN plano_conta AS PC ON DI.conta_prazo_dre = PC.conta_reduzida")
                  .ObtenhaCursor();
                    break;
                case "DV":
                    curContaPadrao = ObtenhaComando("SELECT  conta_contabilidade FROM dados_impressora AS DI INNER JOIN plano_conta AS PC ON DI.conta_devolucao_dre = PC.conta_reduzida")
                   .ObtenhaCursor();
                    break;
                case "E":
                    curContaPadrao = ObtenhaComando("SELECT conta_contabilidade FROM dados_impressora AS DI INNER JOIN plano_conta AS PC ON DI.conta_compras = PC.conta_reduzida")
                   .ObtenhaCursor();
                    break;
                case "F":
                    curContaPadrao = ObtenhaComando("SELECT conta_contabilidade FROM dados_impressora AS DI INNER JOIN plano_conta AS PC ON DI.conta_conhecimento_frete = PC.conta_reduzida")
                  .ObtenhaCursor();
                    break;
                default:
                    // Only this branch compares with the reduced account cast to varchar.
                    curContaPadrao = ObtenhaComando("SELECT conta_contabilidade FROM dados_impressora AS DI INNER JOIN plano_conta AS PC ON DI.conta_cancelamento = cast(PC.conta_reduzida as varchar)")
                    .ObtenhaCursor();
                    break;
            }
            if (curContaPadrao.Proximo())
                contaPadraoRetorno = curContaPadrao.ObtenhaString("conta_contabilidade");
            curContaPadrao.Dispose();
            return contaPadraoRetorno;
        }

        #region Registro D101
        /// <summary>
        /// Always returns an empty list, so no D101 line is produced.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroD101(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            //obsoleto
            List<ArrayList> registrosD101 = new List<ArrayList>();

            return registrosD101;
        }
        #endregion
        #region Registro D105
        #endregion
        /// <summary>
        /// Adds 1 to the number of lines block D reports. With 9 lines reported, for example, D990
        /// carries 10.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroD990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registrosD990 = new List<ArrayList>();
            registrosD990.Add(new ArrayList() { "D990", 1 + documento.ObtenhaBloco("D").NumeroLinhas });
            return registrosD990;

        }
        #endregion
        #region Registro 9900
        /// <summary>
        /// Walks the descendant records depth first. Each descendant with at least one line gets a
        /// 9900 row with its code and line count, which is placed before the rows of its own
        /// descendants.
        /// </summary>
        private IList<ArrayList> ObtenhaDadosRegistrosFilhos(IRegistro registro)
        {
            IList<ArrayList> reg = new List<ArrayList>();
            if (registro.Descendentes != null && registro.Descendentes.Count > 0)
            {
                foreach (IRegistro rf in registro.Descendentes)
                {
                    if (rf.NumeroLinhas > 0)
                        reg.Add(new ArrayList() { "9900", rf.Identificador, rf.NumeroLinhas });
                    // Concatenation builds a new list at each step. The order stays parent first,
                    // then its subtree, then the next sibling.
                    reg = reg.Concat(ObtenhaDadosRegistrosFilhos(rf)).ToList();
                }
            }
            return reg;
        }
        /// <summary>
        /// Lists a 9900 row for every record with lines, in block and tree order. When block "9" is
        /// reached, it adds rows for its own record, for 9990 and for 9999. Its own count is 3 plus
        /// the rows so far, covering those three rows; with 50 rows already listed, for example, it
        /// reports 53.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro9900(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros9900 = new List<ArrayList>();

            foreach (IBloco bl in documento.Blocos)
            {
                foreach (IRegistro r in bl.Registros)
                {
                    if (r.NumeroLinhas > 0)
                        registros9900.Add(new ArrayList() { "9900", r.Identificador, r.NumeroLinhas });
                    registros9900 = registros9900.Concat(ObtenhaDadosRegistrosFilhos(r)).ToList();
                }

                // The 9990 and 9999 counts are fixed at 1 because each of those records appears
                // once in the file.
                if (bl.Identificador.Equals("9"))
                {
                    registros9900.Add(new ArrayList() { "9900", registro.Identificador, 3 + registros9900.Count });
                    registros9900.Add(new ArrayList() { "9900", "9990", 1 });
                    registros9900.Add(new ArrayList() { "9900", "9999", 1 });
                }
            }
            return registros9900;
        }
        #endregion
        #region registro 9990
        /// <summary>
        /// Adds 2 to the number of lines block 9 reports, for the 9990 line and the 9999 line that
        /// follows it. With 30 lines reported, for example, 9990 carries 32.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro9990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> registros9900 = new List<ArrayList>();
            registros9900.Add(new ArrayList() { "9990", 2 + documento.ObtenhaBloco("9").NumeroLinhas });
            return registros9900;
        }
        #endregion
        #region registro 9999
        public IList<ArrayList> ObtenhaRegistro9999(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            // Sums the line counts of all blocks and adds 1 for the 9999 line itself. Blocks of
            // 40, 120, 10 and 35 lines, for example, give 206.
            int numeroRegistros = (from bl in documento.Blocos select bl.NumeroLinhas).Sum();
            List<ArrayList> registros9999 = new List<ArrayList>();
            registros9999.Add(new ArrayList() { "9999", 1 + numeroRegistros });
            return registros9999;
        }
        #endregion

        /* métodos auxiliares */

        /// <summary>
        /// The CNAE group: the first three digits of the code, other characters skipped; 0 when the
        /// code has fewer than three digits.
        /// </summary>
        protected static int GrupoCnae(string codigoCnae)
        {
            // Other characters are dropped before the first three digits are taken. "4711-3/02",
            // for example, gives 471, "46" gives 0, and a null code is treated as empty and gives
            // 0.
            string digitos = new string((codigoCnae ?? "").Where(char.IsDigit).ToArray());
            return digitos.Length >= 3 ? int.Parse(digitos.Substring(0, 3)) : 0;
        }

        /// <summary>
        /// Linear search that compares the text of field campoIdentificador of each row with
        /// codigo. It returns the position of the first match or -1; a null in that field throws a
        /// NullReferenceException.
        /// </summary>
        public long ObterIndiceRegistro(IList<ArrayList> registros, string codigo, int campoIdentificador)
        {
            int i = 0;
            foreach (ArrayList reg in registros)
            {
                if (reg[campoIdentificador].ToString() == codigo)
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

        /* utilizado para obter o estabelecimento filial caso esteja ativada na utilização do sped */
        public String ObtenhaCodigoEmpresaFilial()
        {

            // The loop runs to the end, so the CodEst of the last row returned wins. When there
            // are no rows, the method returns null.
            String strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["cadastroestabelecimentofilial"]);
            String res = null;
            ICursor curFilial = ObtenhaComando(strSQL).ObtenhaCursor(1500);
            while (curFilial.Proximo())
            {
                res = curFilial.ObtenhaValor("CodEst").ToString();
            }
            curFilial.Dispose();
            return res;
        }

        /// <summary>
        /// Loads the period, remittance type, profile, SPED object, document type, regime, version,
        /// nature and the inventory and accounting flags from Contexto. It sets
        /// LayoutEFD.TipoDocumento and chooses the company code. ICMSIPI always switches the module
        /// to the matrix connection. Other types go through the branch connections: an active one
        /// takes the branch's own code, and an inactive one switches back to the matrix.
        /// </summary>
        public void PrepareContexto()
        {

            // The ISO form is required because these strings go straight into SQL date literals
            // and are parsed back by DateTime.Parse.
            _dataInicial = ((DateTime)Contexto.Get(EIdentificadoresContexto.DATA_INICIAL)).ToString("yyyy-MM-dd");
            _dataFinal = ((DateTime)Contexto.Get(EIdentificadoresContexto.DATA_FINAL)).ToString("yyyy-MM-dd");
            _tipoPreenchimento = (String)Contexto.Get(EIdentificadoresContexto.TIPO_REMESSA);
            _perfil = (String)Contexto.Get(EIdentificadoresContexto.PERFIL);
            _sped = Contexto.Get(EIdentificadoresContexto.OBJETO_SPED) as ISPED;
            _tipoDocumento = (ETipoDocumento)Contexto.Get(EIdentificadoresContexto.TIPO_SPED);
            LayoutEFD.TipoDocumento = _tipoDocumento;

            //pega o identificador de empresa inicial caso tenha parametro de filial carregado
            if (_tipoDocumento.Equals(ETipoDocumento.PISCOFINS))
            {
                // The EMPRESA entry must hold the expected company interface. Otherwise the `as`
                // cast gives null and reading Codigo throws a NullReferenceException.
                _empresa = (Contexto.Get(EIdentificadoresContexto.EMPRESA) as DradaRix.PrototipoCriador.Interfaces.DominioProblema.IEmpresa).Codigo.ToString();
                _empresamatriz = _empresa;

                if (Contexto.Get(EIdentificadoresContexto.CNX_FILIAIS) != null)
                {
                    foreach (IdentificadorDadosConexao cx in (IList<IdentificadorDadosConexao>)Contexto.Get(EIdentificadoresContexto.CNX_FILIAIS))
                    {
                        _empresa = (Contexto.Get(EIdentificadoresContexto.EMPRESA) as DradaRix.PrototipoCriador.Interfaces.DominioProblema.IEmpresa).Codigo.ToString();
                    }
                }
            }
            else
                _empresa = (Contexto.Get(EIdentificadoresContexto.EMPRESA) as DradaRix.PrototipoCriador.Interfaces.DominioProblema.IEmpresa).Codigo.ToString();

            _regimeIncidencia = (ERegimeIncidencia)Contexto.Get(EIdentificadoresContexto.REGIME);
            _strVersao = (String)Contexto.Get(EIdentificadoresContexto.VERSAO);
            _Naturezapessoajuridica = (String)Contexto.Get(EIdentificadoresContexto.NATUREZA);
            // Unboxing with (int) requires the context to hold an int; any other boxed type throws
            // an InvalidCastException.
            _intInventario = (int)Contexto.Get(EIdentificadoresContexto.GERAR_INVENTARIO);
            _intContabil = (int)Contexto.Get(EIdentificadoresContexto.GERAR_CONTABILIDADE);


            if (_tipoDocumento.Equals(ETipoDocumento.ICMSIPI))
                GerenteContexto.Instancia.DefinaConexaoPrincipalModulo(GerenteContexto.Instancia.ObtenhaContextoModuloSessao(), (IdentificadorDadosConexao)Contexto.Get(EIdentificadoresContexto.CNX_MATRIZ));
            else
            {
                //troca a conexao para o banco da filial caso tenha permissao de acesso
                if (Contexto.Get(EIdentificadoresContexto.CNX_FILIAIS) != null)
                {
                    foreach (IdentificadorDadosConexao cx in (IList<IdentificadorDadosConexao>)Contexto.Get(EIdentificadoresContexto.CNX_FILIAIS))
                    {
                        // For an active branch entry, _empresa becomes the code that
                        // ObtenhaCodigoEmpresaFilial reads on the current main connection. With
                        // several entries, the last entry processed decides the final state.
                        if (cx.Ativa)
                        {
                            _empresa = ObtenhaCodigoEmpresaFilial();
                        }
                        else
                        {
                            GerenteContexto.Instancia.DefinaConexaoPrincipalModulo(GerenteContexto.Instancia.ObtenhaContextoModuloSessao(), (IdentificadorDadosConexao)Contexto.Get(EIdentificadoresContexto.CNX_MATRIZ));
                        }
                    }
                }
            }
        }
        /* sobrescreve o método inicializar da classe base */
        protected override void iniciar()
        {
            // Running PrepareContexto at start-up fills the dates, company and document type
            // before any record method builds a query.
            PrepareContexto();
        }
    }
}
