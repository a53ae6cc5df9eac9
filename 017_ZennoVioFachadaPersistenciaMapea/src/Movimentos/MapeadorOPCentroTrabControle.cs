/*
 * Persists the checklist controls attached to one production-order work-centre row. Each control
 * becomes a row in tb_chf_controle tagged with the order code given to the constructor, and a
 * separate link table ties that row to the work-centre row. Criar inserts the control row and
 * stores the generated key as the control's CodigoNoMovimento. Only then does it write the link,
 * so the link insert depends on that key already being set. VerificarSeExisteVinculo guards the
 * link against duplicates, Excluir removes only the link, and
 * ObterListaDeControlesOPCentroTrabalho reads controls back through PreencherDominioProblema.
 */
using SabreFramework.DominioProblema;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Utilitarios;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorOPCentroTrabControle : MapeadorCRUD<IControle>
    {
        #region Propriedades
        /// <summary>
        /// Order code written into fk_ordemproducao of every control row this instance creates;
        /// only the constructor assigns it, so it stays fixed for the instance.
        /// </summary>
        private long CodigoOP { get; set; }
        #endregion
        #region Construtores
        public MapeadorOPCentroTrabControle(long codigoOP)
        {
            // Tabela and CampoIdentificador name the control table and its key for the inherited
            // record helpers; the link table is reached only through the SQL written in this
            // class.
            Tabela = "tb_chf_controle";
            CampoIdentificador = "pk_id";
            CodigoOP = codigoOP;
        }
        #endregion

        #region Criar
        public override Retorno Criar(IControle objeto)
        {
            var retornoOPCT = new Retorno();

            StringBuilder sbC = new StringBuilder();
            StringBuilder sbV = new StringBuilder();

            // Column list and value list must stay in the same order. Booleans go in as 1 or 0 and
            // the enums as their integer values, which PreencherDominioProblema turns back by
            // comparing with 1 and casting. For example, ValidarChecagem true and Exigido false
            // give "..., 1, 0, <order code>".
            sbC.AppendLine("fk_controle, ponto_checagem, tipo_checagem, validar_checagem, exigido, fk_ordemproducao ");

            // fk_controle receives objeto.Codigo, the catalogue control key, while the new row's
            // own key comes back afterwards in CodigoRegistro.
            sbV.AppendLine(objeto.Codigo.ToString() + ", ");
            sbV.AppendLine((int)objeto.ePontoChecagem + ", ");
            sbV.AppendLine((int)objeto.eTipoChecagem + ", ");
            sbV.AppendLine((objeto.ValidarChecagem ? "1" : "0") + ", ");
            sbV.AppendLine((objeto.Exigido ? "1" : "0") + ", ");
            sbV.AppendLine(CodigoOP.ToString());

            try
            {
                retornoOPCT = CriarRegistro(sbC.ToString(), sbV.ToString(), false, false);

                if (!retornoOPCT.Status)
                {
                    retornoOPCT.Mensagem = "Não foi possível salvar o controle! Motivo: " +
                        retornoOPCT.Mensagem;
                }
                else
                {
                    retornoOPCT.Mensagem = "Controle Salvo!";
                    // The generated key must become CodigoNoMovimento before the link step,
                    // because ManterVinculoOrdemProducaoControle both checks and inserts the pair
                    // (CodigoDeVinculo, CodigoNoMovimento).
                    objeto.CodigoNoMovimento = retornoOPCT.CodigoRegistro;
                    // The link result replaces the Retorno from the insert, so the caller sees the
                    // link's status and message rather than "Controle Salvo!".
                    retornoOPCT = ManterVinculoOrdemProducaoControle(objeto);
                    // CodigoRegistro is then overwritten with the catalogue code objeto.Codigo, so
                    // the new row key remains available only in objeto.CodigoNoMovimento.
                    retornoOPCT.CodigoRegistro = objeto.Codigo;
                }
            }
            catch (Exception excecao)
            {
                // If CriarRegistro or the link step throws, the exception text is returned with
                // Status false.
                retornoOPCT.Mensagem = excecao.Message;
                retornoOPCT.Status = false;
                return retornoOPCT;
            }
            return retornoOPCT;
        }
        /// <summary>
        /// Manter Vinculo Ordem de Produção no Controle
        /// </summary>
        /// <returns>Retorno</returns>
        private Retorno ManterVinculoOrdemProducaoControle(IControle objeto)
        {
            // When the pair already exists nothing is inserted and a successful Retorno comes
            // back, so repeating the call for the same control and centre leaves a single link
            // row.
            if (!VerificarSeExisteVinculo(objeto))
            {
                var retorno = new Retorno();
                StringBuilder sb = new StringBuilder();
                sb.Append("INSERT INTO tb_chf_controle_tb_chf_op_centro_trabalho (chfopcentrotrabalhopk_id, chfcontrolepk_id) ");
                sb.Append("VALUES (");
                sb.Append(objeto.CodigoDeVinculo.ToString() + ", ");
                sb.Append(objeto.CodigoNoMovimento.ToString() + ")");

                try
                {
                    int retornoOP = ObtenhaComando(sb.ToString()).Execute();
                    // Success means the INSERT reported at least one affected row; if Execute
                    // throws instead, the Retorno created above is returned with Status false and
                    // the exception text.
                    retorno = new Retorno(retornoOP > 0);

                    if (!retorno.Status)
                    {
                        retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " +
                            retorno.Mensagem;
                    }
                    else
                        retorno.Mensagem = "Cadastro salvo!";

                    return retorno;
                }
                catch (Exception excecao)
                {
                    retorno.Mensagem = excecao.Message;
                    retorno.Status = false;
                    return retorno;
                }

            }
            return new Retorno(true);
        }
        /// <summary>
        /// Excluir Ordem de Produção no Controle
        /// </summary>
        public Retorno Excluir(IControle objeto)
        {
            // Removes only the link between the control row and the work-centre row; the
            // tb_chf_controle row stays. Status is true when at least one link row was deleted and
            // false when none matched; exceptions are not caught here.
            var inicio = "" +
                " DELETE FROM tb_chf_controle_tb_chf_op_centro_trabalho ";
            var complemento = "" +
                        "WHERE (chfcontrolepk_id, chfopcentrotrabalhopk_id) = (" +
                        objeto.CodigoNoMovimento.ToString() + "," +
                        objeto.CodigoDeVinculo.ToString() + ")";
            var retornoOP = ObtenhaComando(inicio + complemento).Execute();
            if (retornoOP > 0)
                return new Retorno(true);
            else
                return new Retorno(false);
        }
        #endregion

        #region Editar
        public override Retorno Editar(IControle objeto)
        {
            return new Retorno(false);
        }
        #endregion
        #region Verificar se Existe Vinculo
        /// <summary>
        /// Verificar Se Existe Vinculo entre Ordem de Produção e Controle
        /// </summary>
        /// <returns>Se Existe</returns>
        public bool VerificarSeExisteVinculo(IControle objeto)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT * FROM tb_chf_controle_tb_chf_op_centro_trabalho ");
            // Row-value comparison matches one link on both keys at once. With CodigoNoMovimento
            // 55 and CodigoDeVinculo 12 the condition reads (chfcontrolepk_id,
            // chfopcentrotrabalhopk_id) = (55,12).
            sb.Append("WHERE (chfcontrolepk_id, chfopcentrotrabalhopk_id) = (" +
                objeto.CodigoNoMovimento.ToString() + "," +
                objeto.CodigoDeVinculo.ToString() + ")");

            ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
            // Only the presence of a row matters; no column is read.
            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }
        #endregion
        /// <summary>
        /// Obter Lista De Controles Ordem de Produção Centro Trabalho
        /// </summary>
        public List<IControle> ObterListaDeControlesOPCentroTrabalho(long codigoCentro)
        {
            var listaControles = new List<IControle>();
            StringBuilder sb = new StringBuilder();
            // These aliases are the names PreencherDominioProblema reads, so renaming one side
            // requires renaming the other.
            sb.Append(" SELECT (tpcet.chfopcentrotrabalhopk_id) AS codigo_vinculo, (tpc.pk_id) as codigo_controle, ");
            sb.Append(" (etpc.pk_id) as codigo_movimento, tpc.fk_tipocontrole,(tptc.nome) AS tipo_controle, ");
            sb.Append(" tpc.fk_responsaveltecnico, tpc.nome, ");
            sb.Append(" tpc.tipo_informacao, etpc.tipo_checagem, etpc.exigido, ");
            sb.Append(" etpc.validar_checagem, etpc.ponto_checagem, ");
            sb.Append(" (tprt.nome) AS nome_responsavel, (tprt.registro) AS registro_responsavel, ");
            sb.Append(" (tprt.assinatura) AS assinatura_responsavel ");
            sb.Append(" FROM tb_chf_controle etpc ");
            sb.Append(" INNER JOIN tb_pcp_controle tpc ON tpc.pk_id = etpc.fk_controle");
            // Inner joins drop any control lacking a link, a catalogue control, a control type or
            // a technical responsible. The WHERE filters on the link's work-centre key, which is
            // the order work-centre row key, not the catalogue centre code.
            sb.Append(" INNER JOIN tb_chf_controle_tb_chf_op_centro_trabalho tpcet ON tpcet.chfcontrolepk_id = etpc.pk_id ");
            sb.Append(" INNER JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            sb.Append(" INNER JOIN tb_pcp_responsavel_tecnico tprt ON tprt.pk_id = tpc.fk_responsaveltecnico");
            sb.Append(" WHERE chfopcentrotrabalhopk_id = " + codigoCentro.ToString());
            ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                listaControles.Add(PreencherDominioProblema(cursor));
            }
            return listaControles;
        }

        protected override IControle PreencherDominioProblema(
            ICursor cursor)
        {
            // Codigo, CodigoNoMovimento and CodigoDeVinculo come back as catalogue key, control
            // row key and work-centre row key, the same three values Criar and the link insert
            // consume. Flags are true only for a stored 1; any other integer reads as false.
            return new Controle()
            {
                Codigo = cursor.ObtenhaLongo("codigo_controle"),
                CodigoNoMovimento = cursor.ObtenhaLongo("codigo_movimento"),
                Nome = cursor.ObtenhaString("nome"),
                Tipo = new TipoControle()
                {
                    Codigo = cursor.ObtenhaLongo("fk_tipocontrole"),
                    Nome = cursor.ObtenhaString("tipo_controle")
                },
                CodigoDeVinculo = cursor.ObtenhaLongo("codigo_vinculo"),
                ePontoChecagem = (EPontoChecagem)cursor.ObtenhaInteiro("ponto_checagem"),
                eTipoChecagem = (EtipoChecagem)cursor.ObtenhaInteiro("tipo_checagem"),
                Exigido = cursor.ObtenhaInteiro("exigido") == 1,
                TipoInformacao = (ETipoInformacao)cursor.ObtenhaInteiro("tipo_informacao"),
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
    }
}
