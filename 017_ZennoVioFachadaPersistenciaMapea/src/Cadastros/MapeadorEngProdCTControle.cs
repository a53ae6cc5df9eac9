/*
 * Stores a work centre's quality checks for one engineering record. Each check becomes a row in
 * tb_pcp_eng_controle, and a separate link table ties that row to a work centre movement row.
 * Criar inserts the check row and then the link, putting the new key into the object's Codigo.
 * VerificarSeExisteVinculo guards the link insert here and the link-only path in the work centre
 * mapper. Reading joins the catalogue check, its type and its responsible technician back through
 * the same link table.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorEngProdCTControle : MapeadorCRUD<IControle>
    {
        /// <summary>
        /// Written into fk_engenharia on every insert; list reads take the engineering key as a
        /// parameter instead.
        /// </summary>
        private long CodigoEngenharia { get; set; }



        public MapeadorEngProdCTControle(long codigoEng)
        {
            Tabela = "tb_pcp_eng_controle";
            CampoIdentificador = "pk_id";
            CodigoEngenharia = codigoEng;
        }

        /// <summary>
        /// On entry Codigo holds the catalogue check id that is written to fk_controle. After a
        /// successful insert it is overwritten with the new tb_pcp_eng_controle key, which the link
        /// insert then uses and which is returned in CodigoRegistro. Callers therefore do not get
        /// the catalogue id back in Codigo.
        /// </summary>
        public override Retorno Criar(IControle objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // AppendLine adds line breaks, which SQL treats as plain whitespace between the listed
            // items.
            campos.AppendLine("tipo_checagem, exigido, validar_checagem, ponto_checagem, fk_controle, fk_engenharia ");
            // Enums are stored as their integer values and booleans as 1 or 0, matching the reads
            // in PreencherDominioProblema.
            valores.AppendLine((int)objeto.eTipoChecagem + ", ");
            valores.AppendLine((objeto.Exigido ? "1, " : "0, "));
            valores.AppendLine((objeto.ValidarChecagem ? "1, " : "0, "));
            valores.AppendLine((int)objeto.ePontoChecagem + ", ");
            valores.AppendLine(objeto.Codigo + ", ");
            valores.AppendLine(CodigoEngenharia + "");

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o controle! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Controle Salvo!";
                    objeto.Codigo = retorno.CodigoRegistro;
                    // The check insert's result is replaced by the link's, so the returned message
                    // and status describe the link step.
                    retorno = ManterVinculoEngenhariaControle(objeto);
                    retorno.CodigoRegistro = objeto.Codigo;

                }
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
            return retorno;
        }

        /// <summary>
        /// Inserts the work centre link only when VerificarSeExisteVinculo finds none. An existing
        /// link counts as success and writes nothing.
        /// </summary>
        private Retorno ManterVinculoEngenhariaControle(IControle objeto)
        {
            if (!VerificarSeExisteVinculo(objeto))
            {
                StringBuilder script = new StringBuilder();
                Retorno retorno = new Retorno();

                script.Append("INSERT INTO tb_pcp_eng_centro_trabalho_tb_pcp_eng_controle (engcentrotrabalhopk_id, engcontrolepk_id) ");
                script.Append("VALUES (");
                script.Append(objeto.CodigoDeVinculo + ", ");
                script.Append(objeto.Codigo + ")");

                try
                {
                    int linhasAfetadas = ObtenhaComando(script.ToString()).Execute();
                    // Success means the insert touched at least one row.
                    retorno = new Retorno(linhasAfetadas > 0);
                    if (!retorno.Status)
                    {
                        retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                    }
                    else
                    {
                        retorno.Mensagem = "Cadastro salvo!";
                        objeto.CodigoNoMovimento = retorno.CodigoRegistro;
                    }
                    return retorno;
                }
                catch (Exception ex)
                {
                    retorno.Mensagem = ex.Message;
                    retorno.Status = false;
                    return retorno;
                }
            }
            else
                return new Retorno(true);
        }

        /// <summary>
        /// Returns true when any link row matches the pair.
        /// </summary>
        public bool VerificarSeExisteVinculo(IControle objeto)
        {
            StringBuilder script = new StringBuilder();

            script.Append(" SELECT * FROM tb_pcp_eng_centro_trabalho_tb_pcp_eng_controle ");
            // The row-value comparison matches both columns at once; it relies on the database
            // supporting tuple comparison. The check side is compared with CodigoNoMovimento, the
            // eng_controle key a loaded check carries, as in the workstation and machine mappers.
            script.Append("WHERE (engcontrolepk_id, engcentrotrabalhopk_id) = (" + objeto.CodigoNoMovimento + "," + objeto.CodigoDeVinculo + ")");
            ICursor cursor = ObtenhaComando(script.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the checks linked to one work centre movement row within one engineering record.
        /// Because of the inner joins, a check without a type or responsible technician row is left
        /// out. codigo_controle is the catalogue id and codigo_movimento is the tb_pcp_eng_controle
        /// key.
        /// </summary>
        public List<IControle> ObterListaDeControlesCentroTrabalho(long codigoCentro, long codigoEngenharia)
        {
            List<IControle> controles = new List<IControle>();
            StringBuilder script = new StringBuilder();

            script.Append(" SELECT (tpcet.engcentrotrabalhopk_id) AS codigo_vinculo, (tpc.pk_id) as codigo_controle, ");
            script.Append(" (tec.pk_id) as codigo_movimento, tpc.fk_tipocontrole,(tptc.nome) AS tipo_controle, ");
            script.Append(" tpc.fk_responsaveltecnico, tpc.nome, ");
            script.Append(" tpc.tipo_informacao, tpc.tipo_checagem, tpc.exigido, ");
            script.Append(" tpc.validar_checagem, tpc.ponto_checagem, ");
            script.Append(" (tprt.nome) AS nome_responsavel, (tprt.registro) AS registro_responsavel, ");
            script.Append(" (tprt.assinatura) AS assinatura_responsavel ");
            script.Append(" FROM tb_pcp_controle tpc ");
            script.Append(" INNER JOIN tb_pcp_eng_controle tec ON tpc.pk_id = tec.fk_controle ");
            // The link table is joined on the eng_controle row id, not on the catalogue check id.
            script.Append(" INNER JOIN tb_pcp_eng_centro_trabalho_tb_pcp_eng_controle tpcet ON tpcet.engcontrolepk_id = tec.pk_id ");
            script.Append(" INNER JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            script.Append(" INNER JOIN tb_pcp_responsavel_tecnico tprt ON tprt.pk_id = tpc.fk_responsaveltecnico");
            script.Append(" WHERE engcentrotrabalhopk_id = " + codigoCentro);
            script.Append(" AND tec.fk_engenharia = " + codigoEngenharia);


            ICursor cursor = ObtenhaComando(script.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                controles.Add(PreencherDominioProblema(cursor));
            }

            return controles;
        }

        /// <summary>
        /// Builds the check with nested type and technician objects from the joined columns.
        /// exigido and validar_checagem are true only for 1; any other value reads as false. The
        /// enum columns are cast straight from their integers.
        /// </summary>
        protected override IControle PreencherDominioProblema(ICursor cursor)
        {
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
                ePontoChecagem = (EPontoChecagem)cursor.ObtenhaInteiro("ponto_checagem"),
                eTipoChecagem = (EtipoChecagem)cursor.ObtenhaInteiro("tipo_checagem"),
                Exigido = cursor.ObtenhaInteiro("exigido") == 1 ? true : false,
                TipoInformacao = (ETipoInformacao)cursor.ObtenhaInteiro("tipo_informacao"),
                ValidarChecagem = cursor.ObtenhaInteiro("validar_checagem") == 1 ? true : false,
                ResponsavelTecnico = new ResponsavelTecnico
                {
                    Codigo = cursor.ObtenhaLongo("fk_responsaveltecnico"),
                    Nome = cursor.ObtenhaString("nome_responsavel"),
                    Registro = cursor.ObtenhaString("registro_responsavel"),
                    Assinatura = cursor.ObtenhaString("assinatura_responsavel")
                }
            };
        }

        /// <summary>
        /// Removes every link of one work centre movement row at once and leaves the
        /// tb_pcp_eng_controle rows in place. Success is reported even when nothing was deleted;
        /// only an exception produces a failure, carrying its message.
        /// </summary>
        public Retorno ExluirVinculoControleCentroTrabalho(long CodigoCentro)
        {
            StringBuilder script = new StringBuilder();
            script.Append("DELETE FROM public.tb_pcp_eng_centro_trabalho_tb_pcp_eng_controle WHERE engcentrotrabalhopk_id = " + CodigoCentro);
            try
            {
                ObtenhaComando(script.ToString()).Execute();
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }
    }
}
