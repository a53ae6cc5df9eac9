/*
 * Reads raw-material records from the produto table and turns each row into an IMateriaPrima
 * through PreencherDominioProblema. The query joins the unit table and, when present, a secondary
 * unit that supplies the conversion factor. ObterMateriaPrimaPorCodigo and ObterListaMateriaPrima
 * share the same select and differ only in the WHERE clause. The first matches one code; the
 * second takes products whose industria_revenda is R or M, optionally narrowed to a list of codes.
 * Text values go into the SQL after EscaparAspas doubles their single quotes. Destruir runs
 * ValidarExclusaoMP first, which looks for references in three production tables, and deletes
 * through the base DestruirRegistro only when none is found.
 */
using System;
using System.Collections.Generic;
using System.Text;

using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;

using GalraRex.FachadaPersistencia.Mapeadores;

using ZennoVio.DominioProblema.Relatórios;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadMateriaPrima : MapeadorCRUD<IMateriaPrima>
    {
        #region Construtores

        /// <summary>
        /// Sets the table and key column held by the base class; produto is keyed by codigo,
        /// compared below as quoted text.
        /// </summary>
        public MapeadorCadMateriaPrima()
        {
            Tabela = "produto";
            CampoIdentificador = "codigo";

        }

        #endregion

        #region Métodos Comuns Persistencia

        public override Retorno Criar(IMateriaPrima objeto)
        {
            return null;
        }

        public override Retorno Editar(IMateriaPrima objeto)
        {
            return null;
        }

        public IMateriaPrima ObterMateriaPrimaPorCodigo(string codigoMP)
        {
            StringBuilder b = new StringBuilder();
            // When no row matches, the caller gets this empty MateriaPrima rather than null.
            IMateriaPrima mp = new MateriaPrima();
            b.Append(" SELECT PD.codigo as pk_id, PD.descricao as nome, PD.custo, PD.custo_medio, ");
            // Both secondary-unit joins are LEFT JOINs, so a product without a secondary unit
            // still appears, with a factor of 1 from coalesce; the INNER JOIN on cadastro_unidades
            // drops products whose unit row is missing.
            b.Append(" PD.codigo_unidade as fk_unidade_producao, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            b.Append(" UN.descricao as nome_unidade, UN.unidade as sigla");
            b.Append(" FROM produto PD ");
            b.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = PD.codigo ");
            b.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            b.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = PD.codigo_unidade ");
            // EscaparAspas turns O'X into O''X so the value stays inside the quotes; a null code
            // concatenates as an empty string, giving PD.codigo = ''.
            b.Append(" WHERE PD.codigo = '" + EscaparAspas(codigoMP) + "'");
            ICursor c = ObtenhaComando(b.ToString()).ObtenhaCursor();
            // Only the first returned row is read; if the secondary-unit join yields several rows
            // for the code, the later ones are ignored.
            if (c.Proximo())
                mp = PreencherDominioProblema(c);
            c.Dispose();
            return mp;
        }

        protected override IMateriaPrima PreencherDominioProblema(ICursor cursor)
        {
            // Reads columns by the aliases of the shared select, so any query passed here must use
            // those aliases; MPAlternativas starts as an empty list and is not loaded here.
            IMateriaPrima mp = new MateriaPrima();
            mp.Codigo = cursor.ObtenhaString("pk_id");
            mp.Nome = cursor.ObtenhaString("nome");
            mp.UnidadeProducao = new UnidadeMedida()
            {
                Codigo = cursor.ObtenhaLongo("fk_unidade_producao"),
                Nome = cursor.ObtenhaString("nome_unidade"),
                Sigla = cursor.ObtenhaString("sigla"),
                FatorConversao = cursor.ObtenhaDecimal("fator_conversao")
            };
            mp.MPAlternativas = new List<IMateriaPrima>();
            mp.CustoUnitario = cursor.ObtenhaDecimal("custo");
            mp.CustoMedioUnitario = cursor.ObtenhaDecimal("custo_medio");
            return mp;
        }

        /// <summary>
        /// Validation runs first so that a raw material still referenced by an engineering, an
        /// alternative-material link or a production order is not deleted; in that case the
        /// validation's message is returned unchanged.
        /// </summary>
        public Retorno Destruir(long Codigo)
        {
            Retorno retorno = ValidarExclusaoMP(Codigo);
            if (!retorno.Status)
                return retorno;
            retorno = DestruirRegistro(Codigo);
            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;
            return retorno;
        }

        #endregion

        #region Métodos Específicos

        public List<IMateriaPrima> ObterListaMateriaPrima(FiltroRelatorio filtro)
        {
            StringBuilder b = new StringBuilder();
            List<IMateriaPrima> mps = new List<IMateriaPrima>();
            b.Append(" SELECT PD.codigo as pk_id, PD.descricao as nome, PD.custo, PD.custo_medio, ");
            b.Append(" PD.codigo_unidade as fk_unidade_producao, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            b.Append(" UN.descricao as nome_unidade, UN.unidade as sigla");
            b.Append(" FROM produto PD ");
            b.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = PD.codigo ");
            b.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            b.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = PD.codigo_unidade ");
            // Only products marked R or M are listed.
            b.Append(" WHERE  industria_revenda in ('R', 'M') ");
            // With an empty filter every R or M product is returned; otherwise the codes become an
            // IN list.
            if (filtro.Valores.Count > 0)
                b.Append(" AND PD.codigo in (" + ObterFiltros(filtro) + ")");
                
            ICursor c = ObtenhaComando(b.ToString()).ObtenhaCursor();

            // One entry is added per joined row, in the order the database returns them.
            while (c.Proximo())
                mps.Add(PreencherDominioProblema(c));
            c.Dispose();
            return mps;
        }

        /// <summary>
        /// Builds a comma-separated list of quoted codes: values 10 and A'B give " '10', 'A''B'".
        /// Each value is turned to text with ToString before escaping.
        /// </summary>
        private string ObterFiltros(FiltroRelatorio filtro)
        {
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < filtro.Valores.Count; i++)
            {
                if (i > 0)
                    builder.Append(",");
                builder.Append(" '" + EscaparAspas(filtro.Valores[i].ToString()) + "'" );
            }
            return builder.ToString();
        }

        private static string EscaparAspas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Checks three tables in turn: engineering materials, alternative-material links and
        /// production-order materials. The first table holding a row for Codigo stops the check
        /// with Status false and a message naming that row's referencing code; only the first row's
        /// code is reported. When no table matches, the result is new Retorno(true).
        /// </summary>
        public Retorno ValidarExclusaoMP(long Codigo)
        {
            Retorno retorno = new Retorno();
            ICursor cursor;
            StringBuilder builder = new StringBuilder();
            builder.Clear();
            builder.Append("select fk_engenharia from tb_pcp_eng_materia_prima");
            builder.Append(" where fk_materiaprima = " + Codigo.ToString());
            cursor = ObtenhaComando(builder.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                retorno.Mensagem = "Esta Matéria Prima está em uso na Engenharia código: " + cursor.ObtenhaLongo("fk_engenharia").ToString();
                retorno.Status = false;
                return retorno;
            }
            cursor.Dispose();

            builder.Clear();
            builder.Append("select fk_mp_alternativa from tb_pcp_materia_prima_alternativa");
            builder.Append(" where fk_materiaprima = " + Codigo.ToString());
            cursor = ObtenhaComando(builder.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                retorno.Mensagem = "Esta Matéria Prima está em uso na MP Alternativa código: " + cursor.ObtenhaLongo("fk_mp_alternativa").ToString();
                retorno.Status = false;
                return retorno;
            }
            cursor.Dispose();

            builder.Clear();
            builder.Append("select fk_ordemproducao from tb_chf_op_materia_prima");
            builder.Append(" where fk_materiaprima = " + Codigo.ToString());
            cursor = ObtenhaComando(builder.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                retorno.Mensagem = "Esta Matéria Prima está em uso na Ordem de Produção código: " + cursor.ObtenhaLongo("fk_ordemproducao").ToString();
                retorno.Status = false;
                cursor.Dispose();
                return retorno;
            }
            cursor.Dispose();

            return new Retorno(true);
        }

        #endregion

    }
}
