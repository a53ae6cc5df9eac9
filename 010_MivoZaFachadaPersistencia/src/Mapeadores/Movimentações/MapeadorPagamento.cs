/*
 * Reads and writes the data behind automatic payment remittances. It lists payable titles by date
 * range and remittance flag, finds one title by document number or nosso_numero, loads a payment
 * configuration with its beneficiary, account, bank, address and city, and loads a payee's bank
 * data. Both title queries share one SELECT list, including a computed segmento, and every row
 * they return goes through PreencherDominioProblema. For remittances it provides separate steps:
 * storing the sequence counter, writing the header, items and log in one transaction, and flagging
 * a title as scheduled. None of these steps calls another, so the caller decides their order. Most
 * methods catch exceptions and report them through a Retorno or a null result, but ObterPagamento
 * lets them reach the caller.
 */
using GalraRex.DominioProblema.Cadastros;
using GalraRex.FachadaPersistencia.Mapeadores;
using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Enumeradores;
using MivoZa.DominioProblema.Movimentações;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace MivoZa.FachadaPersistencia.Mapeadores.Movimentações
{
    /// <summary>
    /// MapeadorPagamento
    /// </summary>
    public class MapeadorPagamento : MapeadorCRUD<Pagamento>
    {
        /// <summary>
        /// Preenche os dados obtidos na consulta na entidade em questão.
        /// </summary>
        /// <param name="cursor">Indica o objeto que represente a consulta ao banco de dados</param>
        /// <returns>Retorna uma entidade</returns>
        protected override Pagamento PreencherDominioProblema(ICursor cursor)
        {
            // Expects the column list shared by ObterRegistros and ObterPagamento, including the
            // computed segmento, so a query that omits any of these names cannot feed this method.
            // Codigo comes from sequencia, CodigoBeneficiario from codigo, and Acrescimo from
            // valor_juros. tipo_pessoa is cast straight to ETipoDefinicaoPessoa, so an integer
            // outside the enum still becomes a value of that type. linha_digitavel passes through
            // RetirarDigitoVerificador before it is stored.
            var pagar = new Pagamento()
            {
                Codigo = cursor.ObtenhaLongo("sequencia"),
                NumeroDocumento = cursor.ObtenhaString("numero_do_documento"),
                CodigoBeneficiario = cursor.ObtenhaLongo("codigo"),
                NomeBeneficiario = cursor.ObtenhaString("nome"),
                TipoDocumeto = cursor.ObtenhaLongo("tipo_documento"),
                NomeDocumento = cursor.ObtenhaString("nome_documento"),
                DataEmissao = cursor.ObtenhaData("data_de_emissao"),
                DataVencimento = cursor.ObtenhaData("data_do_vencimento"),
                ValorTitulo = cursor.ObtenhaDouble("valor"),
                Desconto = cursor.ObtenhaDouble("desconto"),
                Acrescimo = cursor.ObtenhaDouble("valor_juros"),
                NossoNumero = cursor.ObtenhaString("nosso_numero"),
                LinhaDigitavel = RetirarDigitoVerificador(cursor.ObtenhaString("linha_digitavel")),
                TipoMovimento = cursor.ObtenhaString("tipo_movimentacao"),
                Segmento = cursor.ObtenhaString("segmento"),
                TipoPessoa = (ETipoDefinicaoPessoa)cursor.ObtenhaInteiro("tipo_pessoa"),
                Empresa = cursor.ObtenhaLongo("empresa")
            };

            // data_previsao is the only column tested for null here. When it is null,
            // DataPagamento keeps whatever value a new Pagamento starts with.
            if (!cursor.EhNulo("data_previsao")) pagar.DataPagamento = cursor.ObtenhaData("data_previsao");

            return pagar;
        }

        /// <summary>
        /// ObterRegistros
        /// </summary>
        public RetornoConsulta<Pagamento> ObterRegistros(ConsultaPagamento consulta)
        {
            // Any exception, whether from building the filter, running the query or mapping a row,
            // becomes a RetornoConsulta that carries only the message, so the caller never
            // receives a partial list.
            try
            {
                var boletos = new List<Pagamento>();

                var sql = new StringBuilder();
                sql.Append(" SELECT sequencia, numero_do_documento, codigo, nome, tipo_documento, nome_documento, data_de_emissao, empresa, ");
                sql.Append(" data_do_vencimento, data_previsao, valor, desconto, valor_juros, nosso_numero, linha_digitavel, tipo_movimentacao, tipo_pessoa, ");
                // Each WHEN groups the null and empty tests together, so a missing linha_digitavel
                // gives 'A' when codigo is not 0 and 'N' when codigo is 0.
                sql.Append(" case when (linha_digitavel isnull or linha_digitavel = '') and codigo <> 0 then 'A' when codigo = 0 and (linha_digitavel isnull or linha_digitavel = '') then 'N' ");
                // A row reaches this WHEN only if the first two failed, so codigo = 0 here means
                // linha_digitavel is filled, which gives 'O'. ELSE gives 'J' for a non-zero codigo
                // with a filled line. A null codigo makes every comparison unknown, so it also
                // lands in ELSE.
                sql.Append(" when codigo = 0 and linha_digitavel is not null then 'O' else 'J' end as segmento ");
                // Both joins are LEFT, so a title with no row in
                // tb_dados_pagamento_automatico_pagar still appears in the result.
                sql.Append(" FROM contas_apagar cp LEFT JOIN tb_dados_pagamento_automatico_pagar tdpp on tdpp.fk_titulo_pagar = cp.sequencia ");
                sql.Append(" LEFT JOIN tb_dados_pagamento_automatico tdp on tdpp.fk_dados_pagamento = tdp.pk_id ");

                // The date filter is the only required condition. The remittance filter can only
                // narrow it further with AND.
                sql.Append(" WHERE " + ObterFiltroData(consulta.TipoData, consulta.DataInicial, consulta.DataFinal));

                // FiltroRemessa is compared with exact labels. Any other text, including null,
                // adds no condition, so titles with and without a remittance are both returned.
                // pagamento_agendado is the flag that AtualizarContasAPagar sets.
                if (consulta.FiltroRemessa == "Pagamentos sem Remessa")
                {
                    sql.Append(" AND pagamento_agendado = false ");
                }
                else if (consulta.FiltroRemessa == "Pagamentos com Remessa")
                {
                    sql.Append(" AND pagamento_agendado = true ");
                }

                using (var cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor())
                {
                    // Each row becomes one Pagamento in the order the database returns them, since
                    // the query has no ORDER BY.
                    while (cursor.Proximo())
                    {
                        boletos.Add(PreencherDominioProblema(cursor));
                    }
                }

                // The list is wrapped even when it is empty, so finding no rows is still a
                // successful result.
                return new RetornoConsulta<Pagamento>(boletos);
            }
            catch (Exception ex)
            {
                return new RetornoConsulta<Pagamento>(ex.Message);
            }
        }

        /// <summary>
        /// ConfiguracaoPagamento
        /// </summary>
        public ConfiguracaoPagamento Configuracao(long codigo)
        {
            // An exception gives null, while a key with no matching row gives an empty
            // ConfiguracaoPagamento, so callers must tell these two results apart.
            try
            {
                var configuracao = new ConfiguracaoPagamento();

                StringBuilder sql = new StringBuilder();
                sql.Append(ObterSQLConsultaConfiguracao());
                // The key is appended as a number after the FROM clause that
                // ObterSQLConsultaConfiguracao ends with. Because those joins are inner, a
                // configuration that lacks a beneficiary, account, bank or address returns no row.
                sql.Append(" WHERE  CONF.pk_id = " + codigo.ToString());

                using (var cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor())
                {
                    // If several rows match, each one overwrites the previous object and the last
                    // row read is returned.
                    while (cursor.Proximo())
                    {
                        configuracao = PreencherConfiguracaoBoleto(cursor);
                    }
                }

                return configuracao;
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// Obtenha o filtro de acordo com a data inicial/final e a data digitada
        /// </summary>
        private string ObterFiltroData(string TipoData, DateTime DataInicial, DateTime DataFinal)
        {
            var sql = new StringBuilder();

            string tipoDataConsulta = "";

            // TipoData must be one of the five labels, accents included. Any other value leaves
            // tipoDataConsulta empty, so the WHERE clause begins with BETWEEN, the statement
            // cannot run, and ObterRegistros returns the exception message.
            switch (TipoData)
            {
                case "Entrada":
                    tipoDataConsulta = "cp.data_de_entrada";
                    break;

                case "Emissão":
                    tipoDataConsulta = "cp.data_de_emissao";
                    break;

                case "Vencimento":
                    tipoDataConsulta = "cp.data_do_vencimento";
                    break;

                case "Prorrogação":
                    tipoDataConsulta = "cp.data_prorrogado";
                    break;

                case "Previsão":
                    tipoDataConsulta = "cp.data_previsao";
                    break;
            }

            // Both ends are written as yyyy-MM-dd, which drops the time of day, and BETWEEN
            // includes both ends. A DataInicial later than DataFinal matches nothing.
            sql.Append(" " + tipoDataConsulta + " BETWEEN '");
            sql.Append(DataInicial.ToString("yyyy-MM-dd"));
            sql.Append("' AND '" + DataFinal.ToString("yyyy-MM-dd") + "' ");

            return sql.ToString();
        }

        /// <summary>
        /// ObterQuandidadeRemessasDia
        /// </summary>
        public Retorno ObterQuandidadeRemessasDia(DateTime data)
        {
            try
            {
                StringBuilder sql = new StringBuilder();

                // count always yields one row, so the 0L fallback below is reached only if the
                // cursor reports no row at all.
                sql.Append("select count(pk_id) as quantidade");
                sql.Append(" from tb_remessa_pagamento");
                // data_geracao is matched by day only, in the same yyyy-MM-dd format that
                // CriarRegistroRemessa writes.
                sql.Append(" where data_geracao = '" + data.ToString("yyyy-MM-dd") + "'");

                var cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

                if (cursor.Proximo())
                {
                    // The count is returned as a long inside a successful Retorno. A failure
                    // carries the exception message instead, so callers should check Status before
                    // reading the value.
                    return new Retorno(true, cursor.ObtenhaLongo("quantidade"));
                }

                return new Retorno(true, 0L);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>
        /// AtualizarSequenciaRemessa
        /// </summary>
        public Retorno AtualizarSequenciaRemessa(long codigoConfiguracao, long sequenciaRemessa)
        {
            try
            {
                StringBuilder sql = new StringBuilder();

                // The value is stored exactly as given. The method neither reads the current
                // sequence nor looks at how many rows were changed.
                sql.Append("UPDATE tb_configuracao_pagamento_automatico SET sequencia_arquivo_remessa = " + sequenciaRemessa.ToString());
                sql.Append(" WHERE pk_id = " + codigoConfiguracao.ToString());

                ObtenhaComando(sql.ToString()).Execute();

                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>
        /// CriarRegistroRemessa
        /// </summary>
        public Retorno CriarRegistroRemessa(Remessa remessa)
        {
            try
            {
                // Everything from here to AceitarTransacao runs in one transaction. The header,
                // items and log are committed together or, on a failed log or any exception,
                // rolled back together.
                IniciarTransacao();

                var sql = new StringBuilder();

                sql.Append("INSERT INTO tb_remessa_pagamento(data_geracao,descricao, nome_arquivo) VALUES(");
                sql.Append("'" + remessa.DataGeracao.ToString("yyyy-MM-dd") + "'" + ",");
                // descricao is always stored as an empty string. A null NomeArquivo also ends up
                // as '', because the null-conditional Replace yields null and string concatenation
                // treats null as empty.
                sql.Append("''" + ",");
                sql.Append("'" + remessa.NomeArquivo?.Replace("'", "''") + "'");
                sql.Append(")");

                ObtenhaComando(sql.ToString()).Execute();

                // The new header's key is taken as the highest pk_id in the table. This read must
                // come after the header INSERT, inside the same transaction, and before any item
                // is inserted.
                var cursor = ObtenhaComando("SELECT MAX(pk_id) AS ultimo FROM tb_remessa_pagamento").ObtenhaCursor();
                cursor.Proximo();

                // One item row is written per payment, linking the header key, the title's Codigo
                // (its sequencia) and its Empresa. An empty Pagamentos list commits a header with
                // no items.
                foreach (var pagamento in remessa.Pagamentos)
                {
                    sql = new StringBuilder();
                    sql.Append("INSERT INTO tb_remessa_pagamento_item(fk_remessa_pagamento,fk_titulo_pagar,empresa) VALUES(");
                    // The same cursor value is read for every item, so all items share one header
                    // key.
                    sql.Append(cursor.ObtenhaLongo("ultimo").ToString() + ",");
                    sql.Append(pagamento.Codigo.ToString() + ", ");
                    sql.Append(pagamento.Empresa.ToString() + ")");

                    ObtenhaComando(sql.ToString()).Execute();
                }

                // The log text uses NomeArquivo and the configuration's Codigo, so
                // ConfiguracaoPagamento must be set. A null one throws, and the catch then rolls
                // everything back.
                var retorno = GravarLogSenha(new LogSenha(DateTime.Now, "Geração de remessa de pagamento " + remessa.NomeArquivo + " Configuração: " + remessa.ConfiguracaoPagamento.Codigo.ToString(), "Geração de remessa pagamento"));

                // A failed log rolls back the header and items and returns the log's own Retorno,
                // message included.
                if (!retorno.Status)
                {
                    RejeitarTransacao();
                    return retorno;
                }

                AceitarTransacao();

                return new Retorno(true);
            }
            catch (Exception ex)
            {
                // Any exception, including one from the log call, undoes the whole remittance
                // before the message is returned.
                RejeitarTransacao();
                return new Retorno(false, ex.Message);
            }
        }

        #region Preencher entidades

        /// <summary>
        /// PreencherConfiguracaoBoleto
        /// </summary>
        private ConfiguracaoPagamento PreencherConfiguracaoBoleto(ICursor cursor)
        {
            // Builds the configuration from the conf_ columns and delegates the nested
            // beneficiary, which builds its account, bank, address and city from the same cursor
            // row. Every alias read here and in the helpers below must match one in
            // ObterSQLConsultaConfiguracao.
            ConfiguracaoPagamento dominio = new ConfiguracaoPagamento();

            dominio.Beneficiario = PreencherBeneficiario(cursor);
            dominio.Codigo = cursor.ObtenhaLongo("conf_codigo");
            dominio.Descricao = cursor.ObtenhaString("conf_descricao");
            dominio.SequenciaArquivoRemessa = cursor.ObtenhaLongo("conf_sequencia_arquivo_remessa");
            dominio.LeiauteRemessa = cursor.ObtenhaString("conf_leiaute_remessa");
            dominio.LeiauteRetorno = cursor.ObtenhaString("conf_leiaute_retorno");
            dominio.DiretorioArquivoRemessa = cursor.ObtenhaString("conf_diretorio_arquivo_remessa");

            return dominio;
        }

        /// <summary>
        /// PreencherBeneficiario
        /// </summary>
        private Beneficiario PreencherBeneficiario(ICursor cursor)
        {
            // Reads the ben_ columns. The account and address come from the same row through their
            // own cc_/ban_ and en_/cid_ prefixes.
            Beneficiario dominio = new Beneficiario();

            dominio.ContaCorrente = PreencherContaCorrente(cursor);
            dominio.Endereco = PreencherEndereco(cursor);
            dominio.Codigo = cursor.ObtenhaLongo("ben_codigo");
            dominio.CodigoBeneficiario = cursor.ObtenhaString("ben_codigo_beneficiario");
            dominio.DvBeneficiario = cursor.ObtenhaString("ben_dv_beneficiario");
            dominio.Nome = cursor.ObtenhaString("ben_nome");
            dominio.CpfCnpj = cursor.ObtenhaString("ben_cpfcnpj");
            dominio.CodigoTransmissaoCNAB400 = cursor.ObtenhaString("ben_codigo_transmissao_cnab400");
            dominio.CodigoTransmissaoCNAB240 = cursor.ObtenhaString("ben_codigo_transmissao_cnab240");
            dominio.TipoPessoa = cursor.ObtenhaInteiro("ben_tipo_pessoa");

            return dominio;
        }

        /// <summary>
        /// PreencherContaCorrente
        /// </summary>
        private ContaCorrente PreencherContaCorrente(ICursor cursor)
        {
            // Reads the cc_ columns and gets the bank from the ban_ columns through
            // PreencherBanco.
            ContaCorrente dominio = new ContaCorrente();

            dominio.Banco = PreencherBanco(cursor);
            dominio.Codigo = cursor.ObtenhaLongo("cc_codigo");
            dominio.Descricao = cursor.ObtenhaString("cc_descricao");
            dominio.NumeroAgencia = cursor.ObtenhaString("cc_numero_agencia");
            dominio.DvAgencia = cursor.ObtenhaString("cc_dv_agencia");
            dominio.NomeAgencia = cursor.ObtenhaString("cc_nome_agencia");
            dominio.NumeroContaCorrente = cursor.ObtenhaString("cc_conta_corrente");
            dominio.DvContaCorrente = cursor.ObtenhaString("cc_dv_conta_corrente");
            dominio.OperacaoConta = cursor.ObtenhaString("cc_operacao_conta");

            return dominio;
        }

        /// <summary>
        /// PreencherEndereco
        /// </summary>
        private Endereco PreencherEndereco(ICursor cursor)
        {
            // Reads the en_ columns and gets the city from PreencherCidade.
            Endereco dominio = new Endereco();

            dominio.Cidade = PreencherCidade(cursor);
            dominio.Codigo = cursor.ObtenhaLongo("en_codigo");
            dominio.Cep = cursor.ObtenhaString("en_cep");
            dominio.Logradouro = cursor.ObtenhaString("en_logradouro");
            dominio.Numero = cursor.ObtenhaString("en_numero");
            dominio.Bairro = cursor.ObtenhaString("en_bairro");
            dominio.Complemento = cursor.ObtenhaString("en_complemento");

            return dominio;
        }

        /// <summary>
        /// PreencherCidade
        /// </summary>
        private Cidade PreencherCidade(ICursor cursor)
        {
            // The city comes from a LEFT JOIN, so for an address without a city every cid_ column
            // in the row is null.
            Cidade dominio = new Cidade();

            dominio.Codigo = cursor.ObtenhaLongo("cid_codigo");
            dominio.Nome = cursor.ObtenhaString("cid_cidade");
            dominio.Uf = cursor.ObtenhaString("cid_estado");
            dominio.NomeUf = cursor.ObtenhaString("cid_descricao_uf");
            dominio.Cep = cursor.ObtenhaString("cid_cep");
            dominio.Ddd = cursor.ObtenhaString("cid_ddd");
            dominio.Distancia = cursor.ObtenhaDouble("cid_distancia");
            dominio.CodigoEmpresa = cursor.ObtenhaLongo("cid_empresa");
            dominio.DataCadastro = cursor.ObtenhaData("cid_data_cadastro");
            dominio.DataAlteracao = cursor.ObtenhaData("cid_data_alteracao");
            dominio.CodigoMunicipio = cursor.ObtenhaLongo("cid_codigo_municipio");
            dominio.CodigoPais = cursor.ObtenhaInteiro("cid_codigo_pais");
            dominio.Inativo = cursor.ObtenhaInteiro("cid_inativo");
            dominio.CodigoMunicipioSetec = cursor.ObtenhaString("cid_codigo_municipio_setec");

            return dominio;
        }

        /// <summary>
        /// PreencherBanco
        /// </summary>
        private Banco PreencherBanco(ICursor cursor)
        {
            // ban_codigo is the table key (pk_banco), while ban_codigo_banco is the separate
            // codigo column.
            Banco dominio = new Banco();

            dominio.Codigo = cursor.ObtenhaLongo("ban_codigo");
            dominio.CodigoBanco = cursor.ObtenhaInteiro("ban_codigo_banco");
            dominio.Nome = cursor.ObtenhaString("ban_nome");

            return dominio;
        }

        #endregion Preencher entidades

        /// <summary>
        /// ObterSQLConsultaConfiguracao
        /// </summary>
        private string ObterSQLConsultaConfiguracao()
        {
            // Each group's column list ends with a comma so the groups can be joined together. The
            // configuration group comes last and has no trailing comma, because FROM follows it.
            // Moving a group changes where that trailing comma is needed.
            StringBuilder sqlBanco = new StringBuilder();
            StringBuilder sqlContaCorrente = new StringBuilder();
            StringBuilder sqlBeneficiario = new StringBuilder();
            StringBuilder sqlEndereco = new StringBuilder();
            StringBuilder sqlCidade = new StringBuilder();
            StringBuilder sqlConfiguracao = new StringBuilder();
            StringBuilder sqlTabelas = new StringBuilder();

            StringBuilder sql = new StringBuilder();

            sqlBanco.Append("BAN.pk_banco AS ban_codigo, BAN.codigo AS ban_codigo_banco, BAN.nome AS ban_nome,");

            sqlContaCorrente.Append("CC.pk_conta_corrente AS cc_codigo, CC.descricao AS cc_descricao, CC.numero_agencia as cc_numero_agencia,");
            sqlContaCorrente.Append("CC.dv_agencia AS cc_dv_agencia, CC.nome_agencia AS cc_nome_agencia, CC.conta_corrente AS cc_conta_corrente,");
            sqlContaCorrente.Append("CC.dv_conta_corrente AS cc_dv_conta_corrente, CC.operacao_conta as cc_operacao_conta,");

            sqlBeneficiario.Append("BEN.pk_beneficiario_boleto AS ben_codigo, BEN.codigo_beneficiario AS ben_codigo_beneficiario, BEN.dv_beneficiario AS ben_dv_beneficiario,");
            sqlBeneficiario.Append("BEN.nome AS ben_nome, BEN.cpfcnpj AS ben_cpfcnpj, BEN.codigo_transmissao_cnab400 As ben_codigo_transmissao_cnab400,");
            sqlBeneficiario.Append("BEN.codigo_transmissao_cnab240 AS ben_codigo_transmissao_cnab240,BEN.tipo_pessoa AS ben_tipo_pessoa,");

            sqlEndereco.Append("EN.pk_endereco AS en_codigo, EN.cep AS en_cep, EN.logradouro AS en_logradouro, EN.numero AS en_numero,");
            sqlEndereco.Append("EN.bairro AS en_bairro, EN.complemento AS en_complemento,");

            sqlCidade.Append("CID.codigo AS cid_codigo, CID.cidade AS cid_cidade, CID.estado AS cid_estado, CID.descricao_uf AS cid_descricao_uf,");
            sqlCidade.Append("CID.cep AS cid_cep, CID.ddd AS cid_ddd, CID.distancia AS cid_distancia, CID.empresa AS cid_empresa, CID.data_cadastro AS cid_data_cadastro,");
            sqlCidade.Append("CID.data_alteracao AS cid_data_alteracao, CID.codigo_municipio AS cid_codigo_municipio, CID.codigo_pais AS cid_codigo_pais,");
            sqlCidade.Append("CID.inativo AS cid_inativo, CID.codigo_municipio_setec AS cid_codigo_municipio_setec,");

            sqlConfiguracao.Append("CONF.pk_id AS conf_codigo, CONF.descricao AS conf_descricao, CONF.sequencia_arquivo_remessa AS conf_sequencia_arquivo_remessa,  ");
            sqlConfiguracao.Append("CONF.leiaute_remessa AS conf_leiaute_remessa, CONF.leiaute_retorno AS conf_leiaute_retorno, CONF.diretorio_arquivo_remessa AS conf_diretorio_arquivo_remessa ");

            // Every join except the one to the city is INNER, so a configuration row appears only
            // when its beneficiary, account, bank and address all exist. A missing city only
            // leaves the cid_ columns null.
            sqlTabelas.Append(" tb_configuracao_pagamento_automatico AS CONF INNER JOIN ");
            sqlTabelas.Append(" TB_BENEFICIARIO_BOLETO AS BEN ON CONF.FK_BENEFICIARIO = BEN.PK_BENEFICIARIO_BOLETO INNER JOIN ");
            sqlTabelas.Append(" TB_CONTA_CORRENTE AS CC ON BEN.FK_CONTA_CORRENTE = CC.PK_CONTA_CORRENTE INNER JOIN ");
            sqlTabelas.Append(" TB_BANCO AS BAN ON CC.FK_BANCO = BAN.PK_BANCO INNER JOIN ");
            sqlTabelas.Append(" TB_ENDERECO AS EN ON BEN.FK_ENDERECO = EN.PK_ENDERECO LEFT JOIN ");
            sqlTabelas.Append(" CADASTRO_CIDADES AS CID ON EN.FK_CIDADE = CID.CODIGO ");

            // The text ends after the table list, with no WHERE, so the caller appends its own
            // condition, as Configuracao does.
            sql.Append("SELECT ");
            sql.Append(sqlBanco);
            sql.Append(sqlContaCorrente);
            sql.Append(sqlBeneficiario);
            sql.Append(sqlEndereco);
            sql.Append(sqlCidade);
            sql.Append(sqlConfiguracao);
            sql.Append(" FROM ");
            sql.Append(sqlTabelas);

            return sql.ToString();
        }

        /// <summary>
        /// ObterFavorecido
        /// </summary>
        public Favorecido ObterFavorecido(long codigo, ETipoDefinicaoPessoa tipoPessoa)
        {
            // Besides a filled object, there are three outcomes: null for an unsupported
            // tipoPessoa, null for an exception, and an empty Favorecido when no row matches
            // codigo.
            try
            {
                Favorecido favorecido = new Favorecido();

                StringBuilder sql = new StringBuilder();

                var tabela = "";
                var campoNome = "";

                // Only Fornecedor and Transportadora are supported. Both branches alias the person
                // table as tf and its bank link as tbft, so the shared column list and joins below
                // work for either.
                if (tipoPessoa == ETipoDefinicaoPessoa.Fornecedor)
                {
                    campoNome = "razao_social as nome ";

                    tabela = " fornecedor tf left join tb_dados_bancarios_fornecedor tbft on tbft.fk_fornecedor = tf.codigo ";
                }

                else if (tipoPessoa == ETipoDefinicaoPessoa.Transportadora)
                {
                    campoNome = "nome ";

                    tabela = " transportadora tf left join tb_dados_bancarios_transportadora tbft on tbft.fk_transportadora = tf.codigo ";
                }

                else
                    return null;

                // The Fornecedor branch aliases razao_social as nome. Its trailing space keeps it
                // apart from the FROM that is appended next. The Transportadora branch gives
                // "nome " with a trailing space as well.
                sql.Append("SELECT codigo, cgc, codigo_banco, agencia, agencia_dv, conta, conta_dv, endereco, bairro, uf, cep, cidade, " + campoNome);
                // tabela starts and ends with a space, which separates it from FROM and from the
                // left join that follows.
                sql.Append("FROM " + tabela + "left join tb_dados_bancarios tdb on tbft.fk_dados_bancarios = tdb.pk_id ");
                sql.Append(" WHERE  codigo = " + codigo.ToString());

                using (var cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor())
                {
                    // As in Configuracao, when more than one row comes back, the last one read
                    // wins.
                    while (cursor.Proximo())
                    {
                        favorecido = PreencherFavorecido(cursor);
                    }
                }

                return favorecido;
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// PreencherFavorecido
        /// </summary>
        private Favorecido PreencherFavorecido(ICursor cursor)
        {
            // Only the code, name, bank, document and address columns are copied. Endereco and
            // Endereco.Cidade are written into but not created here, so a new Favorecido must
            // already hold both.
            Favorecido dominio = new Favorecido();

            dominio.Codigo = cursor.ObtenhaLongo("codigo");
            dominio.Nome = cursor.ObtenhaString("nome");
            dominio.CodigoBanco = cursor.ObtenhaString("codigo_banco");
            dominio.Agencia = cursor.ObtenhaString("agencia");
            dominio.DVAgencia = cursor.ObtenhaString("agencia_dv");
            dominio.Conta = cursor.ObtenhaString("conta");
            dominio.DVConta = cursor.ObtenhaString("conta_dv");
            dominio.CpfCnpj = cursor.ObtenhaString("cgc");
            dominio.Endereco.Logradouro = cursor.ObtenhaString("endereco");
            dominio.Endereco.Bairro = cursor.ObtenhaString("bairro");
            dominio.Endereco.Cidade.Uf = cursor.ObtenhaString("uf");
            dominio.Endereco.Cep = cursor.ObtenhaString("cep");
            dominio.Endereco.Cidade.Nome = cursor.ObtenhaString("cidade");

            return dominio;
        }

        /// <summary>
        /// AtualizarContasAPagar
        /// </summary>
        public Retorno AtualizarContasAPagar(long codigo)
        {
            try
            {
                StringBuilder sql = new StringBuilder();

                // Marks the title as scheduled. ObterRegistros tests this flag, so afterwards the
                // title shows under Pagamentos com Remessa and no longer under Pagamentos sem
                // Remessa.
                sql.Append(" UPDATE contas_apagar SET pagamento_agendado = true ");
                sql.Append(" WHERE sequencia = " + codigo.ToString());

                ObtenhaComando(sql.ToString()).Execute();

                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>
        /// ObterPagamento
        /// </summary>
        public Pagamento ObterPagamento(long codigoConfiguracao, long numeroTitulo, string nossoNumero)
        {
            // Unlike the other public methods, this one has no catch, so database and mapping
            // exceptions reach the caller. When no row matches, it returns null.
            Pagamento pagar;

            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT sequencia, numero_do_documento, codigo, nome, tipo_documento, nome_documento, data_de_emissao, empresa, ");
            sql.Append(" data_do_vencimento, data_previsao, valor, desconto, valor_juros, nosso_numero, linha_digitavel, tipo_movimentacao, tipo_pessoa, ");
            sql.Append(" case when (linha_digitavel isnull or linha_digitavel = '') and codigo <> 0 then 'A' when codigo = 0 and (linha_digitavel isnull or linha_digitavel = '') then 'N' ");
            // As in the listing query in ObterRegistros, the ELSE branch here yields 'J'.
            sql.Append(" when codigo = 0 and linha_digitavel is not null then 'O' else 'J' end as segmento ");
            sql.Append(" FROM contas_apagar cp LEFT JOIN tb_dados_pagamento_automatico_pagar tdpp on tdpp.fk_titulo_pagar = cp.sequencia ");
            sql.Append(" LEFT JOIN tb_dados_pagamento_automatico tdp on tdpp.fk_dados_pagamento = tdp.pk_id ");

            // A positive numeroTitulo (the title's document number, which the remittance sends as
            // the company's number and the return gives back) always takes priority and
            // nossoNumero is ignored. With 0 or a negative value, the search is by nosso_numero,
            // and the quotes in it are doubled.
            if (numeroTitulo > 0)
            {
                // numeroTitulo is compared as text, so it matches only a numero_do_documento
                // stored exactly as its decimal digits. For example, 1234 matches '1234' but not
                // '01234'.
                sql.Append(" WHERE CP.numero_do_documento = '" + numeroTitulo.ToString() + "'");
            }
            else
            {
                sql.Append(" WHERE tdp.nosso_numero = '" + nossoNumero?.Replace("'", "''") + "'");
            }

            using (var cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor())
            {
                // Only the first row is mapped, and any further matches are ignored.
                if (cursor.Proximo())
                {
                    pagar = PreencherDominioProblema(cursor);
                    return pagar;
                }
            }

            return null;
        }

        /// <summary>
        /// Copies every character except those at zero-based indexes 11, 23, 35 and 47. A
        /// 48-character input gives 44 characters, a 30-character input reaches only indexes 11 and
        /// 23 and gives 28, and an empty string gives an empty string. The input must not be null,
        /// since its Length is read.
        /// </summary>
        private string RetirarDigitoVerificador(string linhaDigitavel)
        {
            var retornoLinhaDigitavel = string.Empty;

            for (int i = 0; i < linhaDigitavel.Length; i++)
            {
                if ((i != 11) && (i != 23) && (i != 35) && (i != 47))
                {
                    // Each kept character is appended by concatenation, which creates a new string
                    // every time.
                    retornoLinhaDigitavel = retornoLinhaDigitavel + linhaDigitavel[i];
                }
            }

            return retornoLinhaDigitavel;
        }
    }
}
