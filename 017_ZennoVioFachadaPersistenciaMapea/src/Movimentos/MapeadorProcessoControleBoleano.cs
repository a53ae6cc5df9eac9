/*
 * Saves the single boolean answer row for a control in tb_chf_controle_booleano. The owning
 * control mapper first calls VerificarSeExisteVinculo with CodigoVinculo set to the control key,
 * then calls Criar or Editar. Criar writes the control key and retorno. Editar rewrites retorno by
 * the answer's own key, and reading rows into objects is not supported.
 */
using ZennoVio.DominioProblema.Movimentos;
using SabreFramework.DominioProblema;
using System;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.Persistencia.Interfaces;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    /// <summary>
    /// CRUD mapper for boolean answers. Rows point at their control through fk_controleprocesso.
    /// </summary>
    public class MapeadorProcessoControleBoleano : MapeadorCRUD<ProcessoControleBoleano>
    {
        public MapeadorProcessoControleBoleano()
        {
            Tabela = "tb_chf_controle_booleano";
            CampoIdentificador = "pk_id";
        }

        /// <summary>
        /// Inserts the control key and the answer value. For example, CodigoVinculo 40 and Retorno
        /// 1 give the values "40, 1". Exceptions become a failed Retorno.
        /// </summary>
        public override Retorno Criar(ProcessoControleBoleano objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            campos.Append("fk_controleprocesso, retorno");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            valores.Append(objeto.Retorno);

            try
            {
                retorno = this.CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o Registro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Registro salvo!";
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
        /// <summary>
        /// Updates only retorno, finding the row through the answer's own Codigo rather than
        /// CodigoVinculo, so Codigo must already be filled in.
        /// </summary>
        public override Retorno Editar(ProcessoControleBoleano objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            campos.Append("retorno = " + objeto.Retorno.ToString());

            try
            {
                retorno = this.EditarRegistro(campos.ToString(), objeto.Codigo);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o Registro! " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Registro Alterado!";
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

        protected override ProcessoControleBoleano PreencherDominioProblema(ICursor cursor)
        {
            // Always throws, so this mapper cannot be used for base-class reads.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true when at least one row already references CodigoVinculo. It does not look at
        /// the answer value or the answer's own key.
        /// </summary>
        public Boolean VerificarSeExisteVinculo(ProcessoControleBoleano objeto)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT * FROM tb_chf_controle_booleano ");
            sql.Append(" WHERE fk_controleprocesso = " + objeto.CodigoVinculo.ToString());
            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Deletes one answer row by its key. On failure, the base message is appended right after
        /// the fixed text.
        /// </summary>
        public Retorno Destruir(long Codigo)
        {
            Retorno ret = new Retorno();

            ret = DestruirRegistro(Codigo);

            if (ret.Status)
                ret.Mensagem = "Cadastro excluido!";
            else
                ret.Mensagem = "Não foi possível excluir o cadastro!" + ret.Mensagem;
            return ret;
        }
    }
}
