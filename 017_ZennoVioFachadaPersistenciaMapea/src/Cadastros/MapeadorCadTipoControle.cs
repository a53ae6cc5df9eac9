/*
 * Stores control types, which carry only a name, in tb_pcp_tipo_controle and refuses to delete a
 * type that a control still uses. Criar and Editar send SQL fragments with single quotes doubled
 * to the inherited record helpers and translate the outcome into a message. Destruir calls the
 * private ValidarExclusao before DestruirRegistro. PreencherDominioProblema maps pk_id and nome
 * through the TipoControle constructor.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadTipoControle : MapeadorCRUD<TipoControle>
    {

        public MapeadorCadTipoControle()
        {
            Tabela = "tb_pcp_tipo_controle";
            CampoIdentificador = "pk_id";
        }


        public override Retorno Criar(TipoControle objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            campos.Append("nome");

            valores.Append("'" + objeto.Nome?.Replace("'", "''") + "'");                        

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro!";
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

        public override Retorno Editar(TipoControle objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // This builder holds the SET clause rather than a column list; a name Solda produces
            // nome = 'Solda'.
            campos.Append("nome = '" + objeto.Nome?.Replace("'", "''") + "'");                        

            try
            {
                retorno = EditarRegistro(campos.ToString(), objeto.Codigo);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro Alterado!";
                    // Only the successful path copies the edited code into CodigoRegistro, so the
                    // caller can read the edited record's code from the result.
                    retorno.CodigoRegistro = objeto.Codigo;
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

        public Retorno Destruir(long Codigo)
        {
            Retorno retorno = new Retorno();

            // The Retorno created above is replaced by the validation result. On failure, the
            // "cannot be deleted" prefix is added in front of the validation's own text.
            retorno = ValidarExclusao(Codigo);
            if (!retorno.Status)
            {
                retorno.Mensagem = "O cadastro não pode ser excluído! " + retorno.Mensagem;
                return retorno;
            }

            retorno = DestruirRegistro(Codigo);
            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

            return retorno;
        }

        /// <summary>
        /// Fetches at most one control that uses this type, and coalesce turns a null pk_id into 0.
        /// A code of 0 counts as unused. For example, a control 42 linked to the type yields Status
        /// false with 42 in the message, while no row at all yields Status true.
        /// </summary>
        private Retorno ValidarExclusao(long codigoTipoControle)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select coalesce(pk_id, 0) as codigo from tb_pcp_controle ");
            sql.AppendLine(" where fk_tipocontrole = " + codigoTipoControle.ToString());
            sql.AppendLine(" limit 1 ");

            var cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

            if(cursor.Proximo())
            {
                long codigoTipoControlePesquisado = cursor.ObtenhaLongo("codigo");
                if(codigoTipoControlePesquisado > 0)
                    return new Retorno { Status = false, Mensagem = "Tipo de controle está sendo utilizado no controle código " + codigoTipoControlePesquisado.ToString() +"" };
                else return new Retorno { Status = true };
            }
            else
                return new Retorno { Status = true };
        }

        protected override TipoControle PreencherDominioProblema(SabreFramework.Persistencia.Interfaces.ICursor cursor)
        {
            return new TipoControle(cursor.ObtenhaLongo("pk_id"), cursor.ObtenhaString("nome"));
        }
    }
}
