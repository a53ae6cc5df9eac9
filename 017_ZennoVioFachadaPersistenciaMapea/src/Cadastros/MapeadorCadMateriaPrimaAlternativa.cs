/*
 * Writes rows of tb_pcp_materia_prima_alternativa and maps such rows back into MateriaPrima
 * objects. Each row links a raw material (CodigoVinculoMP) to an alternative one (Codigo) in a
 * given unit. Criar and Editar build column and value text by hand, pass it to the base
 * CriarRegistro and EditarRegistro, and replace the returned message with a user-facing one.
 * Exceptions become a failed Retorno carrying the exception text. The alternative code is quoted
 * and escaped, while the two numeric keys are written as plain numbers.
 */
using System;
using System.Text;

using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;

using GalraRex.FachadaPersistencia.Mapeadores;

using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadMateriaPrimaAlternativa : MapeadorCRUD<IMateriaPrima>
    {
        #region Construtores

        public MapeadorCadMateriaPrimaAlternativa()
        {
            Tabela = "tb_pcp_materia_prima_alternativa";
            CampoIdentificador = "pk_id";

        }

        #endregion

        #region Métodos Comuns Persistencia

        /// <summary>
        /// Inserts fk_materiaprima, fk_mp_alternativa and fk_unidade, in the same order as the
        /// values built below; UnidadeProducao must be set, since its Codigo is read directly.
        /// </summary>
        public override Retorno Criar(IMateriaPrima objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos;
            StringBuilder valores;

            campos = new StringBuilder();
            valores = new StringBuilder();

            campos.Append("fk_materiaprima, fk_mp_alternativa, fk_unidade");

            valores.Append(objeto.CodigoVinculoMP.ToString() + ", ");
            // Codigo is text, so it is quoted and its single quotes doubled; CodigoVinculoMP and
            // the unit code are written as bare numbers.
            valores.Append("'" + EscaparAspas(objeto.Codigo) + "', ");
            valores.Append(objeto.UnidadeProducao.Codigo);

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                    retorno.Mensagem = "Cadastro salvo!";
                return retorno;
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Rewrites all three columns of the link row whose key is CodigoMPA, whichever of them
        /// changed, so the object must carry the key that PreencherDominioProblema reads from
        /// pk_id.
        /// </summary>
        public override Retorno Editar(IMateriaPrima objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sql;
            StringBuilder condicao;

            sql = new StringBuilder();
            condicao = new StringBuilder();

            sql.Append("fk_unidade = " + objeto.UnidadeProducao.Codigo.ToString() + ", ");
            sql.Append("fk_materiaprima = " + objeto.CodigoVinculoMP.ToString() + ", ");
            sql.Append("fk_mp_alternativa = '" + EscaparAspas(objeto.Codigo) + "'");

            try
            {
                retorno = EditarRegistro(sql.ToString(), objeto.CodigoMPA);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;
                else
                    retorno.Mensagem = "Cadastro Alterado!";

                return retorno;
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        #endregion

        #region Metodos Auxiliares Mapeador

        /// <summary>
        /// Expects a cursor carrying pk_id, codigo_vinculo, codigo_materia, the name, both costs
        /// and the unit fields; CodigoMPA keeps the link row key that Editar later needs.
        /// </summary>
        protected override IMateriaPrima PreencherDominioProblema(ICursor cursor)
        {
            return new MateriaPrima()
            {
                CodigoMPA = cursor.ObtenhaLongo("pk_id"),
                CodigoVinculoMP = cursor.ObtenhaLongo("codigo_vinculo"),
                Codigo = cursor.ObtenhaString("codigo_materia"),
                Nome = cursor.ObtenhaString("nome"),
                CustoUnitario = cursor.ObtenhaDecimal("custo"),
                CustoMedioUnitario = cursor.ObtenhaDecimal("custo_medio"),

                UnidadeProducao = new UnidadeMedida()
                {
                    Codigo = cursor.ObtenhaLongo("fk_unidade_producao"),
                    Nome = cursor.ObtenhaString("nome_unidade"),
                    Sigla = cursor.ObtenhaString("sigla"),
                    FatorConversao = cursor.ObtenhaDecimal("fator_conversao")
                }
            };
        }

        /// <summary>
        /// Doubles single quotes so text stays inside its SQL quotes; null passes through as null.
        /// </summary>
        private static string EscaparAspas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        #endregion

    }
}
