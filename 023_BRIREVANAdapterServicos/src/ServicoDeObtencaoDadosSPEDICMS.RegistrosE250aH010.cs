using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SabreFramework.Persistencia.Interfaces;
using BRIREVAN.InterfacesNegocio;
using BRIREVAN.Uteis;
using SPED.PrototipoCriador.Interfaces.Fachada;
using SPED.PrototipoCriador.Uteis;
using SPED.PrototipoCriador.Uteis.Enumeradores;

namespace BRIREVAN.Adapter.Servicos
{
    public partial class ServicoDeObtencaoDadosSPEDICMS : ServicoDeObtencaoDadosSPED, IServicoDeObtencaoDadosSPEDICMS
    {
        #region Bloco E

        /// <summary>
        /// Obrigações do ICMS ST a recolher da UF do E200: o valor a recolher é o campo 13 do E210 pai.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE250(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            var retorno = new List<ArrayList>();
            double valorRecolher = Convert.ToDouble(dadoPai.Valor.ObtenhaValor(13), System.Globalization.CultureInfo.InvariantCulture);
            if (valorRecolher <= 0)
                return retorno;

            string uf = dadoPai.Ancestral.Valor.ObtenhaValor(2);
            string obrigacao = _ufEmpresa == "GO" ? "108" : "1317";
            retorno.Add(new ArrayList
            {
                "E250",
                uf == _ufEmpresa ? "002" : "999",
                valorRecolher,
                _dataFinal,
                obrigacao,
                "", "", "", "",
                DateTime.Parse(_dataInicial).ToString("MMyyyy")
            });
            return retorno;
        }

        /// <summary>
        /// Um período de apuração do diferencial de alíquota e do FCP para cada UF com operações no período.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE300(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            ICursor cursor = ObtenhaComandoDoPeriodo("UFDifal").ObtenhaCursor(500);

            var retorno = new List<ArrayList>();
            while (cursor.Proximo())
            {
                retorno.Add(new ArrayList
                {
                    "E300", cursor.ObtenhaValor("uf"), _dataInicial, _dataFinal
                });
            }
            cursor.Dispose();
            return retorno;
        }

        /// <summary>
        /// Apuração do diferencial de alíquota e do FCP da UF do E300. Na UF do contribuinte o débito é a parcela da
        /// UF de origem somada nos C101 (vl_icms_uf_rem_total); nas demais, a parcela da UF de destino.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE310(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            string uf = dadoPai.Valor.ObtenhaValor(2);
            ICursor cursor = ObtenhaComandoDoPeriodo("ApuracaoDifal").AdicioneParametro("uf", uf).ObtenhaCursor(500);

            double debitoDifal = 0, debitoFcp = 0;
            if (cursor.Proximo())
            {
                debitoDifal = uf == _ufEmpresa ? vl_icms_uf_rem_total : cursor.ObtenhaDouble("ValorDifalDestino");
                debitoFcp = uf == _ufEmpresa ? 0 : cursor.ObtenhaDouble("ValorFcp");
            }
            cursor.Dispose();

            var retorno = new List<ArrayList>();
            retorno.Add(new ArrayList
            {
                "E310",
                debitoDifal > 0 || debitoFcp > 0 ? "1" : "0",
                "0", debitoDifal, "0", "0", "0", debitoDifal, "0", debitoDifal, "0", "0",
                "0", debitoFcp, "0", "0", "0", debitoFcp, "0", debitoFcp, "0", "0"
            });
            return retorno;
        }

        /// <summary>
        /// Ajustes da apuração do diferencial de alíquota: o sistema não registra ajustes, não há linhas.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE311(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new List<ArrayList>();
        }

        public IList<ArrayList> ObtenhaRegistroE312(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new List<ArrayList>();
        }

        public IList<ArrayList> ObtenhaRegistroE313(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new List<ArrayList>();
        }

        /// <summary>
        /// Obrigações a recolher do diferencial de alíquota (campo 10 do E310) e do FCP (campo 20).
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE316(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            var retorno = new List<ArrayList>();
            string obrigacao = _ufEmpresa == "GO" ? "108" : "1317";
            foreach (var obrigacaoValor in new[] { new { Codigo = "000", Posicao = 10 }, new { Codigo = "006", Posicao = 20 } })
            {
                double valor = Convert.ToDouble(dadoPai.Valor.ObtenhaValor(obrigacaoValor.Posicao), System.Globalization.CultureInfo.InvariantCulture);
                if (valor > 0)
                    retorno.Add(new ArrayList
                    {
                        "E316", obrigacaoValor.Codigo, valor, _dataFinal, obrigacao, "", "", "", "",
                        DateTime.Parse(_dataInicial).ToString("MMyyyy")
                    });
            }
            return retorno;
        }

        /// <summary>
        /// Período de apuração do IPI: só o contribuinte industrial (ou equiparado) apura IPI; apuração mensal.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE500(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            var retorno = new List<ArrayList>();
            if (Contexto.Get(EIdentificadoresContexto.RAMO_ATIVIDADE).Equals(ERamoAtividade.INDUSTRIAL))
                retorno.Add(new ArrayList { "E500", "0", _dataInicial, _dataFinal });
            return retorno;
        }

        /// <summary>
        /// Consolidação dos valores de IPI por CFOP e CST, somados nos C190 (totalizadoresBlocoE510).
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE510(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            var retorno = new List<ArrayList>();
            foreach (var item in totalizadoresBlocoE510.OrderBy(i => i.Key.Cfop))
            {
                retorno.Add(new ArrayList
                {
                    "E510", item.Key.Cfop, item.Key.CstIpi, "0", item.Value.ValorBcipi, item.Value.ValorIpi
                });
            }
            return retorno;
        }

        /// <summary>
        /// Apuração do IPI: débitos e créditos somados nos C190; o saldo devedor ou credor resulta deles.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroE520(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            double debitos = totalizadoresBlocoE[TotalizadoresBlocoE.TOTAL_VLR_IPI_OD_V];
            double creditos = totalizadoresBlocoE[TotalizadoresBlocoE.TOTAL_VLR_IPI_P_F];
            var retorno = new List<ArrayList>
            {
                new ArrayList
                {
                    "E520", "0", debitos, creditos, "0", "0",
                    creditos > debitos ? creditos - debitos : 0,
                    debitos > creditos ? debitos - creditos : 0
                }
            };
            return retorno;
        }

        public IList<ArrayList> ObtenhaRegistroE990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            var retorno = new List<ArrayList>
            {
                new ArrayList
                {
                    "E990", 1 + documento.ObtenhaBloco("E").NumeroLinhas
                }
            };
            return retorno;
        }
        #endregion

        #region Bloco G

        /// <summary>
        /// Abertura do bloco G (CIAP): com movimento quando há bens do ativo imobilizado no controle do período.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroG001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            ICursor cursor = ObtenhaComandoDoPeriodo("bensimobilizadosperiodo").ObtenhaCursor(500);
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList { "G001", cursor.ExisteProximo() ? "0" : "1" }
            };
            cursor.Dispose();
            return referenciaMetodo;
        }

        /// <summary>
        /// Apuração do crédito de ICMS do CIAP: soma das parcelas do período aplicada ao índice das saídas
        /// tributadas e exportações sobre o total das saídas. Só com o bloco em movimento (campo 2 do G001).
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroG110(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();
            if (dadoPai.Valor.ObtenhaValor(2) != "0")
                return referenciaMetodo;

            sequencia_g140 = 1;
            ICursor cursor = ObtenhaComandoDoPeriodo("apuracaociap").ObtenhaCursor(500);
            if (cursor.Proximo())
            {
                double somaParcelas = cursor.ObtenhaDouble("SomaParcelas");
                double saidasTributadas = cursor.ObtenhaDouble("SaidasTributadas");
                double saidasTotal = cursor.ObtenhaDouble("SaidasTotal");
                double indice = saidasTotal > 0 ? Math.Round(saidasTributadas / saidasTotal, 8) : 0;
                referenciaMetodo.Add(new ArrayList
                {
                    "G110", _dataInicial, _dataFinal, cursor.ObtenhaDouble("SaldoInicial"), somaParcelas,
                    saidasTributadas, saidasTotal, indice, Math.Round(somaParcelas * indice, 2), "0"
                });
            }
            cursor.Dispose();
            return referenciaMetodo;
        }

        /// <summary>
        /// Movimentação de cada bem do CIAP no período; o código do bem é o mesmo do registro 0300.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroG125(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            ICursor cursor = ObtenhaComandoDoPeriodo("bensimobilizadosperiodo").ObtenhaCursor(500);
            List<ArrayList> referenciaMetodo = new List<ArrayList>();
            while (cursor.Proximo())
            {
                DateTime entrada = cursor.ObtenhaData("data_entrada");
                bool entrouNoPeriodo = entrada >= DateTime.Parse(_dataInicial);
                int parcela = ((DateTime.Parse(_dataInicial).Year - entrada.Year) * 12 + DateTime.Parse(_dataInicial).Month - entrada.Month) + 1;
                double icms = cursor.ObtenhaDouble("valor_icms") + cursor.ObtenhaDouble("valor_icms_st") + cursor.ObtenhaDouble("valor_icms_frete") + cursor.ObtenhaDouble("valor_icms_difal");
                referenciaMetodo.Add(new ArrayList
                {
                    "G125",
                    cursor.ObtenhaString("numero_nf") + cursor.ObtenhaString("pk_codigo") + cursor.ObtenhaString("pk_bem_imobilizado"),
                    entrouNoPeriodo ? entrada : DateTime.Parse(_dataInicial),
                    entrouNoPeriodo ? "IM" : "SI",
                    cursor.ObtenhaDouble("valor_icms"),
                    cursor.ObtenhaDouble("valor_icms_st"),
                    cursor.ObtenhaDouble("valor_icms_frete"),
                    cursor.ObtenhaDouble("valor_icms_difal"),
                    parcela,
                    Math.Round(icms / Math.Max(cursor.ObtenhaLongo("numero_parcelas"), 1), 2),
                    cursor.ObtenhaString("pk_bem_imobilizado")
                });
            }
            cursor.Dispose();
            return referenciaMetodo;
        }

        /// <summary>
        /// Outros créditos do CIAP (bens com tipo de movimentação "OC"): o sistema não os registra, não há linhas.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroG126(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new List<ArrayList>();
        }

        /// <summary>
        /// Documento fiscal de entrada do bem do G125 pai (o identificador do bem é o campo 11 do G125), só
        /// na movimentação de entrada (IM).
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroG130(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();
            if (dadoPai.Valor.ObtenhaValor(4) != "IM")
                return referenciaMetodo;

            ICursor cursor = ObtenhaComando(QueriesObtencaoDadosSPEDFiscal.Queries["documentobemimobilizado"])
                .AdicioneParametro("bem", Convert.ToInt64(dadoPai.Valor.ObtenhaValor(11))).ObtenhaCursor(500);
            while (cursor.Proximo())
            {
                referenciaMetodo.Add(new ArrayList
                {
                    "G130",
                    cursor.ObtenhaValor("IndEmitente"),
                    cursor.ObtenhaValor("CodigoParticipante"),
                    cursor.ObtenhaValor("modelo"),
                    cursor.ObtenhaValor("serie"),
                    cursor.ObtenhaValor("NumeroDocFiscal"),
                    cursor.ObtenhaValor("ChaveNFE"),
                    cursor.ObtenhaValor("DataEmissao"),
                    "",
                    cursor.ObtenhaString("pk_bem_imobilizado")
                });
            }
            cursor.Dispose();
            return referenciaMetodo;
        }

        /// <summary>
        /// Item do documento do G130 pai que deu entrada ao bem, numerado a partir de 1 em cada apuração.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroG140(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            ICursor cursor = ObtenhaComando(QueriesObtencaoDadosSPEDFiscal.Queries["documentobemimobilizado"])
                .AdicioneParametro("bem", Convert.ToInt64(dadoPai.Valor.ObtenhaValor(10))).ObtenhaCursor(500);
            List<ArrayList> referenciaMetodo = new List<ArrayList>();
            while (cursor.Proximo())
            {
                referenciaMetodo.Add(new ArrayList
                {
                    "G140",
                    sequencia_g140++,
                    cursor.ObtenhaValor("CodigoItem"),
                    cursor.ObtenhaValor("quantidade"),
                    cursor.ObtenhaValor("unidade"),
                    cursor.ObtenhaValor("valor_icms"),
                    cursor.ObtenhaValor("valor_icms_st"),
                    cursor.ObtenhaValor("valor_icms_frete"),
                    cursor.ObtenhaValor("valor_icms_difal")
                });
            }
            cursor.Dispose();
            return referenciaMetodo;
        }

        public IList<ArrayList> ObtenhaRegistroG990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "G990", 1 + documento.ObtenhaBloco("G").NumeroLinhas
                }
            };
            return referenciaMetodo;
        }
        #endregion

        #region Bloco H

        /// <summary>
        /// Abertura do bloco H: com movimento quando a geração do inventário foi pedida e há inventário
        /// encerrado do ano de referência.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroH001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            bool comInventario = false;
            if (_intInventario == 1)
            {
                ICursor cursor = ObtenhaComandoInventario().ObtenhaCursor(500);
                comInventario = cursor.ExisteProximo();
                cursor.Dispose();
            }

            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList { "H001", comInventario ? "0" : "1" }
            };
            return referenciaMetodo;
        }

        /// <summary>
        /// Totais do inventário do ano de referência (o do registro 0200); o identificador do inventário vai
        /// no campo 5 para os itens do H010.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroH005(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();
            if (dadoPai.Valor.ObtenhaValor(2) != "0")
                return referenciaMetodo;

            ICursor cursor = ObtenhaComandoInventario().ObtenhaCursor(500);
            while (cursor.Proximo())
            {
                referenciaMetodo.Add(new ArrayList
                {
                    "H005",
                    cursor.ObtenhaValor("data_inventario"),
                    cursor.ObtenhaValor("ValorTotal"),
                    "01",
                    cursor.ObtenhaValor("pk_inventario")
                });
            }
            cursor.Dispose();
            return referenciaMetodo;
        }

        /// <summary>
        /// Itens do inventário do H005 pai.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroH010(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            ICursor cursor = ObtenhaComando(QueriesObtencaoDadosSPEDFiscal.Queries["itensinventario"])
                .AdicioneParametro("inventario", Convert.ToInt64(dadoPai.Valor.ObtenhaValor(5))).ObtenhaCursor(500);
            List<ArrayList> referenciaMetodo = new List<ArrayList>();
            while (cursor.Proximo())
            {
                referenciaMetodo.Add(new ArrayList
                {
                    "H010",
                    cursor.ObtenhaValor("codigo"),
                    cursor.ObtenhaValor("unidade"),
                    cursor.ObtenhaValor("quantidade"),
                    cursor.ObtenhaValor("valor_unitario"),
                    cursor.ObtenhaValor("valor_total"),
                    "0",
                    "",
                    "",
                    cursor.ObtenhaValor("conta_contabil"),
                    cursor.ObtenhaValor("valor_total")
                });
            }
            cursor.Dispose();
            return referenciaMetodo;
        }

        /// <summary>
        /// O inventário encerrado do ano de referência: o do período, menos um, salvo em dezembro (a mesma regra
        /// dos registros 0190 e 0200).
        /// </summary>
        private IComando ObtenhaComandoInventario()
        {
            _wdataanoinventario = (Convert.ToInt32(_dataFinal.Substring(0, 4)) + ((!_dataInicial.Substring(5, 2).Equals("12")) ? (-1) : 0)).ToString();
            return ObtenhaComando(QueriesObtencaoDadosSPEDFiscal.Queries["inventario"])
                .AdicioneParametro("empresa", Convert.ToInt64(_empresa)).AdicioneParametro("ano", Convert.ToInt32(_wdataanoinventario));
        }

        /// <summary>
        /// O comando da consulta com a empresa e o período da geração como parâmetros (@empresa, @dataInicial, @dataFinal).
        /// </summary>
        private IComando ObtenhaComandoDoPeriodo(string chave)
        {
            return ObtenhaComando(QueriesObtencaoDadosSPEDFiscal.Queries[chave]).AdicioneParametro("empresa", Convert.ToInt64(_empresa))
                .AdicioneParametro("dataInicial", DateTime.Parse(_dataInicial)).AdicioneParametro("dataFinal", DateTime.Parse(_dataFinal));
        }
        #endregion
    }
}
