/*
 * Persists quality controls in tb_pcp_controle and reads them back together with their control
 * type and technical responsible. Creation and editing build column and value text from a Controle
 * and pass it to the base helpers CriarRegistro and EditarRegistro. Deletion first runs
 * ValidarExclusaoEstacaoTrabalho, which searches the work center, workstation and machine link
 * tables and refuses while any of them references the control. The three read methods select the
 * same columns under the same aliases, so PreencherDominioProblema maps every row identically.
 * Enums are stored as their integer values and booleans as 1 or 0.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Relatórios;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadControle : MapeadorCRUD<Controle>
    {
        /// <summary>
        /// The base CRUD helpers used below receive no table name or key column as arguments, so
        /// these two properties are the only table and key information this class gives them.
        /// </summary>
        public MapeadorCadControle()
        {
            Tabela = "tb_pcp_controle";
            CampoIdentificador = "pk_id";
        }

        #region Mapeáveis

        public override Retorno Criar(Controle objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The field list and the values built below must stay aligned one for one. A new
            // column has to be added at the same position in both.
            campos.Append("fk_tipocontrole, fk_responsaveltecnico, nome, tipo_informacao, tipo_checagem, exigido, validar_checagem, ponto_checagem ");
            valores.Append(objeto.Tipo.Codigo.ToString() + ", ");
            valores.Append(objeto.ResponsavelTecnico.Codigo.ToString() + ", ");
            // A null name is stored as an empty string, and embedded single quotes are doubled.
            // For example, Ponto d'água becomes 'Ponto d''água'.
            valores.Append("'" + (objeto.Nome ?? string.Empty).Replace("'", "''") + "', ");
            valores.Append(((int)objeto.TipoInformacao).ToString() + ", ");
            valores.Append(((int)objeto.eTipoChecagem).ToString() + ", ");
            // Booleans become 1 or 0. PreencherDominioProblema reads them back as true only when
            // the stored value is exactly 1.
            valores.Append((objeto.Exigido ? 1 : 0).ToString() + ", ");
            valores.Append((objeto.ValidarChecagem ? 1 : 0).ToString() + ", ");
            // The last value has no trailing comma, which closes the list.
            valores.Append((int)objeto.ePontoChecagem);

            try
            {
                // The helper's Retorno is kept. On failure its own message is appended after the
                // prefix; on success the message is replaced.
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                    retorno.Mensagem = "Cadastro salvo!";

                return retorno;
            }
            catch (Exception e)
            {
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        public override Retorno Editar(Controle objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // Builds a single SET list of column = value pairs. EditarRegistro receives it along
            // with objeto.Codigo to pick the row.
            campos.Append("fk_tipocontrole = " + objeto.Tipo.Codigo.ToString() + ", ");
            campos.Append("fk_responsaveltecnico = " + objeto.ResponsavelTecnico.Codigo.ToString() + ", ");
            campos.Append("nome = '" + (objeto.Nome ?? string.Empty).Replace("'", "''") + "', ");
            campos.Append("tipo_informacao = " + ((int)objeto.TipoInformacao).ToString() + ", ");
            campos.Append("tipo_checagem = " + ((int)objeto.eTipoChecagem).ToString() + ", ");
            campos.Append("exigido = " + (objeto.Exigido ? 1 : 0).ToString() + ", ");
            campos.Append("validar_checagem = " + (objeto.ValidarChecagem ? 1 : 0).ToString() + ", ");
            campos.Append("ponto_checagem = " + ((int)objeto.ePontoChecagem).ToString());

            try
            {
                retorno = EditarRegistro(campos.ToString(), objeto.Codigo);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;
                else
                {
                    // On success the edited key is copied into CodigoRegistro, so callers can read
                    // it from the result.
                    retorno.CodigoRegistro = objeto.Codigo;
                    retorno.Mensagem = "Cadastro Alterado!";
                }

                return retorno;
            }
            catch (Exception e)
            {
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Validates first and deletes only when no link table references the control. A validation
        /// failure is returned with its own message, unchanged.
        /// </summary>
        public Retorno Destruir(long Codigo)
        {
            Retorno retorno = ValidarExclusaoEstacaoTrabalho(Codigo);

            if (!retorno.Status)
                return retorno;

            // Reached only after validation passed, so this method never attempts to delete a
            // control that is still linked.
            retorno = DestruirRegistro(Codigo);

            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

            return retorno;
        }

        #endregion

        #region Customizados

        /// <summary>
        /// When no row matches, this returns a new, unfilled Controle rather than null. Callers
        /// must inspect its fields to tell a miss from a hit.
        /// </summary>
        public Controle ObterControle(Int64 codigoControle)
        {
            StringBuilder Instrucao = new StringBuilder();
            Controle objeto = new Controle();

            Instrucao.Append(" select tpc.pk_id, tpc.nome, tpc.fk_tipocontrole, tptc.nome as nome_tipocontrole, ");
            Instrucao.Append(" tpc.fk_responsaveltecnico, tpc.tipo_informacao, tpc.exigido, tpc.tipo_checagem, tpc.validar_checagem, tpc.ponto_checagem, ");
            Instrucao.Append(" tprt.nome as nome_responsavel, tprt.registro as registro_responsavel, tprt.assinatura as assinatura_responsavel ");
            Instrucao.Append(" from tb_pcp_controle tpc ");
            // These are inner joins, so a control whose type or responsible row is missing is not
            // found, just as with an unknown key.
            Instrucao.Append(" inner join tb_pcp_tipo_controle tptc on tptc.pk_id = tpc.fk_tipocontrole ");
            Instrucao.Append(" inner join tb_pcp_responsavel_tecnico tprt on tprt.pk_id = tpc.fk_responsaveltecnico ");
            Instrucao.Append(" where tpc.pk_id = " + codigoControle.ToString());

            ICursor cursor = ObtenhaComando(Instrucao.ToString()).ObtenhaCursor();

            // Only the first row is mapped. pk_id is the filter, so at most one row is expected.
            if (cursor.Proximo())
                objeto = PreencherDominioProblema(cursor);

            return objeto;
        }

        /// <summary>
        /// Every query that feeds this method must supply the aliased columns nome_tipocontrole,
        /// nome_responsavel, registro_responsavel and assinatura_responsavel. Stored integers are
        /// cast straight to the enums without a range check, so an unknown number becomes an enum
        /// value with no named member.
        /// </summary>
        protected override Controle PreencherDominioProblema(ICursor cursor)
        {
            Controle objeto = new Controle()
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Tipo = new TipoControle() { Codigo = cursor.ObtenhaLongo("fk_tipocontrole"), Nome = cursor.ObtenhaString("nome_tipocontrole") },
                ResponsavelTecnico = new ResponsavelTecnico()
                {
                    Codigo = cursor.ObtenhaLongo("fk_responsaveltecnico"),
                    Nome = cursor.ObtenhaString("nome_responsavel"),
                    Registro = cursor.ObtenhaString("registro_responsavel"),
                    Assinatura = cursor.ObtenhaString("assinatura_responsavel"),
                },
                Nome = cursor.ObtenhaString("nome"),
                TipoInformacao = (ETipoInformacao)cursor.ObtenhaInteiro("tipo_informacao"),
                eTipoChecagem = (EtipoChecagem)cursor.ObtenhaInteiro("tipo_checagem"),
                Exigido = cursor.ObtenhaInteiro("exigido") == 1,
                ValidarChecagem = cursor.ObtenhaInteiro("validar_checagem") == 1,
                ePontoChecagem = (EPontoChecagem)cursor.ObtenhaInteiro("ponto_checagem"),
            };
            return objeto;
        }

        /// <summary>
        /// Uses left joins, unlike ObterControle, so a control is still listed when its responsible
        /// row is absent. A type with no controls gives an empty list.
        /// </summary>
        public List<Controle> ObterControlePorTipo(Int64 tipoControle)
        {
            List<Controle> Lista = new List<Controle>();
            StringBuilder Instrucao = new StringBuilder();

            Instrucao.Append("select cc.pk_id, cc.nome, cc.tipo_informacao, cc.tipo_checagem, cc.exigido, cc.validar_checagem, cc.ponto_checagem, ");
            Instrucao.Append("cc.fk_tipocontrole, tc.nome as nome_tipocontrole, cc.fk_responsaveltecnico, rt.nome as nome_responsavel, ");
            Instrucao.Append("rt.registro as registro_responsavel, rt.assinatura as assinatura_responsavel ");
            Instrucao.Append("From tb_pcp_controle cc ");
            Instrucao.Append("left join tb_pcp_tipo_controle tc on tc.pk_id = cc.fk_tipocontrole ");
            Instrucao.Append("left join tb_pcp_responsavel_tecnico rt on rt.pk_id = cc.fk_responsaveltecnico ");
            Instrucao.Append("where cc.fk_tipocontrole = " + tipoControle.ToString());

            var cursor = ObtenhaComando(Instrucao.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
                Lista.Add(PreencherDominioProblema(cursor));

            return Lista;
        }

        public List<Controle> ObterListaControles(FiltroRelatorio filtro)
        {

            List<Controle> Lista = new List<Controle>();
            StringBuilder Instrucao = new StringBuilder();

            Instrucao.Append("select cc.pk_id, cc.nome, cc.tipo_informacao, cc.tipo_checagem, cc.exigido, cc.validar_checagem, cc.ponto_checagem, ");
            Instrucao.Append("cc.fk_tipocontrole, tc.nome as nome_tipocontrole, cc.fk_responsaveltecnico, rt.nome as nome_responsavel, ");
            Instrucao.Append("rt.registro as registro_responsavel, rt.assinatura as assinatura_responsavel ");
            Instrucao.Append("From tb_pcp_controle cc ");
            Instrucao.Append("left join tb_pcp_tipo_controle tc on tc.pk_id = cc.fk_tipocontrole ");
            Instrucao.Append("left join tb_pcp_responsavel_tecnico rt on rt.pk_id = cc.fk_responsaveltecnico ");

            // An empty filter adds no WHERE clause, so every control is returned rather than none.
            if (filtro.Valores.Count > 0)
            {
                // pk_id is compared against the quoted filter values built by ObterFiltros.
                Instrucao.Append("WHERE cc.pk_id in (" + ObterFiltros(filtro) + ")");
            }

            var cursor = ObtenhaComando(Instrucao.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
                Lista.Add(PreencherDominioProblema(cursor));

            return Lista;
        }

        /// <summary>
        /// Joins the filter values as quoted, comma-separated literals, doubling any single quote.
        /// For Valores 3 and 7, i = 0 adds " '3'" and i = 1 adds "," then " '7'", giving " '3',
        /// '7'".
        /// </summary>
        private string ObterFiltros(FiltroRelatorio filtro)
        {
            StringBuilder Instrucao = new StringBuilder();

            for (int i = 0; i < filtro.Valores.Count; i++)
            {
                if (i > 0)
                    Instrucao.Append(",");
                Instrucao.Append(" '" + filtro.Valores[i].ToString().Replace("'", "''") + "'");
            }

            return Instrucao.ToString();
        }

        /// <summary>
        /// Checks three link tables in a fixed order: work center, then workstation, then machine.
        /// The first table with a row decides the failure, so only one location is reported even
        /// when the control is used in several. Passing all three returns a successful Retorno.
        /// </summary>
        public Retorno ValidarExclusaoEstacaoTrabalho(Int64 controle)
        {
            Retorno retorno = new Retorno();

            ICursor CursorDeConsulta;

            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Clear();
            sbSQL.Append("select centro_trabalhopk_id from tb_pcp_centro_trabalho_tb_pcp_controle");
            sbSQL.Append(" where controlepk_id = " + controle.ToString());

            CursorDeConsulta = ObtenhaComando(sbSQL.ToString()).ObtenhaCursor();

            // ExisteProximo only tests for a row, so Proximo is needed to move onto it before
            // ObtenhaLongo reads the key. Only the first linked center is named in the message.
            if (CursorDeConsulta.ExisteProximo())
            {
                CursorDeConsulta.Proximo();
                retorno.Mensagem = "Este controle está em uso no centro de trabalho código: " + CursorDeConsulta.ObtenhaLongo("centro_trabalhopk_id").ToString();
                retorno.Status = false;

                return retorno;
            }

            ((IDisposable)CursorDeConsulta).Dispose();

            // One builder is reused for every query. Without Clear, the next SELECT would be
            // appended after the previous one.
            sbSQL.Clear();
            sbSQL.Append("select estacaotrabalho_pk_id from tb_pcp_estacao_trabalho_tb_pcp_controle");
            sbSQL.Append(" where controle_pk_id = " + controle.ToString());

            CursorDeConsulta = ObtenhaComando(sbSQL.ToString()).ObtenhaCursor();

            if (CursorDeConsulta.ExisteProximo())
            {
                CursorDeConsulta.Proximo();
                retorno.Mensagem = "Este controle está em uso na estação de trabalho código: " + CursorDeConsulta.ObtenhaLongo("estacaotrabalho_pk_id").ToString();
                retorno.Status = false;

                return retorno;
            }

            ((IDisposable)CursorDeConsulta).Dispose();

            sbSQL.Clear();
            // The machine link table uses different column names (tb_pcp_maquinapk_id,
            // tb_pcp_controlepk_id) from the other two, so they must be written exactly as shown.
            sbSQL.Append("select tb_pcp_maquinapk_id from tb_pcp_maquina_tb_pcp_controle");
            sbSQL.Append(" where tb_pcp_controlepk_id = " + controle.ToString());

            CursorDeConsulta = ObtenhaComando(sbSQL.ToString()).ObtenhaCursor();

            if (CursorDeConsulta.ExisteProximo())
            {
                CursorDeConsulta.Proximo();
                retorno.Mensagem = "Este controle está em uso na máquina código: " + CursorDeConsulta.ObtenhaLongo("tb_pcp_maquinapk_id").ToString();
                retorno.Status = false;

                return retorno;
            }

            // A fresh Retorno(true) is returned instead of retorno, whose Status and Mensagem were
            // never set on this path.
            return new Retorno(true);
        }

        #endregion
    }
}
