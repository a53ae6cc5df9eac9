/*
 * Saves and loads the checks attached to a work station within one product engineering. Criar
 * first inserts a row into tb_pcp_eng_controle carrying the engineering code given to the
 * constructor. It then replaces the object's Codigo with that new key and inserts the station link
 * through ManterVinculoEngenhariaControle, which first asks VerificarSeExisteVinculo whether the
 * pair already exists. Loading goes the other way: ObterListaDeControlesEstacaoTrabalho joins the
 * check catalog, the engineering row, the link, the check type and the technical owner, and
 * PreencherDominioProblema turns each row into a Controle. Editing is not supported.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorEngProdETControle : MapeadorCRUD<IControle>
    {
        /// <summary>
        /// Engineering key written to fk_engenharia by Criar; it is fixed for the life of the
        /// mapper.
        /// </summary>
        private long CodigoEngenharia { get; set; }
        public MapeadorEngProdETControle(long codigoEng)
        {
            Tabela = "tb_pcp_eng_controle";
            this.CampoIdentificador = "pk_id";
            CodigoEngenharia = codigoEng;
        }

        /// <summary>
        /// Expects objeto.Codigo to hold the catalog check key and objeto.CodigoDeVinculo the
        /// station key. When the check insert fails, no link is attempted. On success the Retorno
        /// comes from the link step, with CodigoRegistro set back to the new tb_pcp_eng_controle
        /// key.
        /// </summary>
        public override Retorno Criar(IControle objeto)
        {
            Retorno resultado = new Retorno();
            StringBuilder camposAInserir = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            camposAInserir.AppendLine("tipo_checagem, exigido, validar_checagem, ponto_checagem, fk_controle, fk_engenharia ");
           
            // Enums go in as their integer values and booleans as 1 or 0, the same encoding
            // PreencherDominioProblema reads back. For example, Exigido true and ValidarChecagem
            // false give "1, " and "0, ". AppendLine only adds line breaks between values, which
            // the SQL text treats as spaces.
            valores.AppendLine((int)objeto.eTipoChecagem + ", ");
            valores.AppendLine((objeto.Exigido ? "1" : "0") + ", ");
            valores.AppendLine((objeto.ValidarChecagem ? "1" : "0") + ", ");
            valores.AppendLine((int)objeto.ePontoChecagem + ", ");
            valores.AppendLine(objeto.Codigo + ", ");
            valores.AppendLine(CodigoEngenharia + "");

            try
            {
                resultado = CriarRegistro(camposAInserir.ToString(), valores.ToString());
                if (!resultado.Status)
                    resultado.Mensagem = "Não foi possível salvar o controle! Motivo: " + resultado.Mensagem;
                else
                {
                    resultado.Mensagem = "Controle Salvo!";
                    // From here on Codigo no longer holds the catalog check key but the new
                    // engineering-check key, which the link insert writes as engcontrolepk_id. A
                    // caller reusing the object sees the changed value.
                    objeto.Codigo = resultado.CodigoRegistro;
                    resultado = ManterVinculoEngenhariaControle(objeto);
                    // The link step returns a fresh Retorno, so the new key is copied back onto it
                    // for the caller.
                    resultado.CodigoRegistro = objeto.Codigo;
                }
                    
                return resultado;
            }
            catch (Exception ex)
            {
                resultado.Mensagem = ex.Message;
                resultado.Status = false;
                return resultado;
            }
        }


        /// <summary>
        /// Inserts the (station, engineering check) pair only when VerificarSeExisteVinculo finds
        /// none. If the pair already exists, nothing is written and a plain successful Retorno is
        /// returned. Success of the insert is judged by the affected row count being above zero.
        /// </summary>
        private Retorno ManterVinculoEngenhariaControle(IControle objeto)
        {
            if (!VerificarSeExisteVinculo(objeto))
            {
                StringBuilder query = new StringBuilder();
                Retorno resultado = new Retorno();
                query.Append("INSERT INTO tb_pcp_eng_estacao_trabalho_tb_pcp_eng_controle (engestacaotrabalhopk_id, engcontrolepk_id) ");
                query.Append("VALUES (");
                query.Append(objeto.CodigoDeVinculo + ", ");
                query.Append(objeto.Codigo + ")");

                try
                {
                    int r = ObtenhaComando(query.ToString()).Execute();
                    resultado = new Retorno(r > 0);

                    if (!resultado.Status)
                        resultado.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + resultado.Mensagem;
                    else
                    {
                        resultado.Mensagem = "Cadastro salvo!";
                        objeto.CodigoNoMovimento = resultado.CodigoRegistro; ;
                    }

                    return resultado;
                }
                catch (Exception ex)
                {
                    resultado.Mensagem = ex.Message;
                    resultado.Status = false;
                    return resultado;
                }
            }

            return new Retorno(true);
        }


        /// <summary>
        /// Matches the link table on both columns at once with a row-value comparison.
        /// CodigoNoMovimento is used as the engineering-check key and CodigoDeVinculo as the
        /// station key. Returns true as soon as the cursor reports any row.
        /// </summary>
        public bool VerificarSeExisteVinculo(IControle objeto)
        {
            StringBuilder query = new StringBuilder();
            query.Append(" SELECT * FROM tb_pcp_eng_estacao_trabalho_tb_pcp_eng_controle ");
            query.Append("WHERE (engcontrolepk_id, engestacaotrabalhopk_id) = (" + objeto.CodigoNoMovimento + "," + objeto.CodigoDeVinculo + ")");

            ICursor cursor = ObtenhaComando(query.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns an empty list when nothing matches. Because all joins are inner joins, a check
        /// whose type or technical owner row is missing is left out. The filter needs both the
        /// station key and the engineering key, so the same station linked under another
        /// engineering is not returned.
        /// </summary>
        public List<IControle> ObterListaDeControlesEstacaoTrabalho(long codigoEstacao, long codigoEngenharia)
        {
            List<IControle> controles = new List<IControle>();
            StringBuilder query = new StringBuilder();

            query.Append(" SELECT (tpcet.engestacaotrabalhopk_id) AS codigo_vinculo, (tpc.pk_id) as codigo_controle, ");
            query.Append(" (tec.pk_id) as codigo_movimento, tpc.fk_tipocontrole,(tptc.nome) AS tipo_controle, ");
            query.Append(" tpc.fk_responsaveltecnico, tpc.nome, ");
            query.Append(" tpc.tipo_informacao, tpc.tipo_checagem, tpc.exigido, ");
            query.Append(" tpc.validar_checagem, tpc.ponto_checagem, ");
            query.Append(" (tprt.nome) AS nome_responsavel, (tprt.registro) AS registro_responsavel, ");
            query.Append(" (tprt.assinatura) AS assinatura_responsavel ");
            query.Append(" FROM tb_pcp_controle tpc ");
            query.Append(" INNER JOIN tb_pcp_eng_controle tec ON tpc.pk_id = tec.fk_controle ");
            query.Append(" INNER JOIN tb_pcp_eng_estacao_trabalho_tb_pcp_eng_controle tpcet ON tpcet.engcontrolepk_id = tec.pk_id ");
            query.Append(" INNER JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            query.Append(" INNER JOIN tb_pcp_responsavel_tecnico tprt ON tprt.pk_id = tpc.fk_responsaveltecnico");
            query.Append(" WHERE engestacaotrabalhopk_id = " + codigoEstacao);
            query.Append(" AND tec.fk_engenharia = " + codigoEngenharia);

            ICursor cursor = ObtenhaComando(query.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
                controles.Add(PreencherDominioProblema(cursor));

            return controles;
        }

        protected override IControle PreencherDominioProblema(ICursor cursor)
        {
            // Flags count as true only when stored as exactly 1; any other value reads as false.
            // CodigoNoMovimento takes the engineering-check key and CodigoDeVinculo the station
            // key, the same pair VerificarSeExisteVinculo compares.
            return new Controle
            {
                Codigo = cursor.ObtenhaLongo("codigo_controle"),
                CodigoNoMovimento = cursor.ObtenhaLongo("codigo_movimento"),
                Nome = cursor.ObtenhaString("nome"),
                Tipo = new TipoControle
                {
                    Codigo = cursor.ObtenhaLongo("fk_tipocontrole"),
                    Nome = cursor.ObtenhaString("tipo_controle")
                },
                CodigoDeVinculo = cursor.ObtenhaLongo("codigo_vinculo"),
                ePontoChecagem = (DominioProblema.Enumeradores.EPontoChecagem)cursor.ObtenhaInteiro("ponto_checagem"),
                eTipoChecagem = (DominioProblema.Enumeradores.EtipoChecagem)cursor.ObtenhaInteiro("tipo_checagem"),
                Exigido = cursor.ObtenhaInteiro("exigido") == 1,
                TipoInformacao = (DominioProblema.Enumeradores.ETipoInformacao)cursor.ObtenhaInteiro("tipo_informacao"),
                ValidarChecagem = cursor.ObtenhaInteiro("validar_checagem") == 1,
                ResponsavelTecnico = new ResponsavelTecnico()
                {
                    Codigo = cursor.ObtenhaLongo("fk_responsaveltecnico"),
                    Nome = cursor.ObtenhaString("nome_responsavel"),
                    Registro = cursor.ObtenhaString("registro_responsavel"),
                    Assinatura = cursor.ObtenhaString("assinatura_responsavel")
                }
            };
        }

        /// <summary>
        /// Always throws NotSupportedException, so this mapper cannot update a saved check.
        /// </summary>
        public override Retorno Editar(IControle objeto)
        {
            throw new NotSupportedException();
        }
    }

}
