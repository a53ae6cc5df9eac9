/*
 * Persists technical responsible persons (name, registration and signature) in
 * tb_pcp_responsavel_tecnico through the inherited record helpers. Criar and Editar build SQL
 * fragments with single quotes doubled, turn the helper's result into a user message and fold any
 * exception into a failed Retorno. Destruir runs ValidarExclusaoResponsavelTecnico first and
 * deletes only when no control record refers to the person.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadResponsavelTecnico : MapeadorCRUD<ResponsavelTecnico>
    {

        public MapeadorCadResponsavelTecnico()
        {
            Tabela = "tb_pcp_responsavel_tecnico";
            CampoIdentificador = "pk_id";
        }


        public override Retorno Criar(ResponsavelTecnico objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The column order here must match the order of the three values appended below.
            campos.Append("nome, registro, assinatura ");

            valores.Append("'" + objeto.Nome?.Replace("'", "''") + "', ");
            valores.Append("'" + objeto.Registro?.Replace("'", "''") + "', ");
            valores.Append("'" + objeto.Assinatura?.Replace("'", "''") + "'");


            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                // On failure the helper's own message is replaced, whereas Editar appends the
                // helper's message to its own text.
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

        public override Retorno Editar(ResponsavelTecnico objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder valores = new StringBuilder();
            StringBuilder valores2 = new StringBuilder();

            // Builds a SET list in which each text value has its single quotes doubled, so a value
            // a'b is sent as 'a''b'.
            valores.Append("nome = '" + objeto.Nome?.Replace("'", "''") + "', ");
            valores.Append("registro = '" + objeto.Registro?.Replace("'", "''") + "', ");
            valores.Append("assinatura = '" + objeto.Assinatura?.Replace("'", "''") + "' ");

            try
            {
                // The row to update is chosen by objeto.Codigo, the pk_id that
                // PreencherDominioProblema loads.
                retorno = EditarRegistro(valores.ToString(), objeto.Codigo);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;                    
                else
                    retorno.Mensagem = "Cadastro Alterado!";

                return retorno;
            }

            catch (Exception ex)
            {
                retorno.Mensagem = "Erro ao alterar cadastro! " + ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Validation runs before DestruirRegistro so that a person linked to a control is not
        /// deleted. In that case the validation's message is returned unchanged.
        /// </summary>
        public Retorno Destruir(long Codigo)
        {
            Retorno retorno = ValidarExclusaoResponsavelTecnico(Codigo);
            if (retorno.Status == false)
                return retorno;


            retorno = DestruirRegistro(Codigo);
            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

            return retorno;
        }

        protected override ResponsavelTecnico PreencherDominioProblema(SabreFramework.Persistencia.Interfaces.ICursor cursor)
        {
            ResponsavelTecnico responsavelTecnico = new ResponsavelTecnico
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),
                Registro = cursor.ObtenhaString("registro"),
                Assinatura = cursor.ObtenhaString("assinatura")

            };

            return responsavelTecnico;
        }

        /// <summary>
        /// Looks for any tb_pcp_controle row that points at this person. If one exists, the failure
        /// message gives the pk_id of the first row returned. Otherwise the result is successful.
        /// </summary>
        public Retorno ValidarExclusaoResponsavelTecnico(long Codigo)
        {
            Retorno retorno = new Retorno();
            SabreFramework.Persistencia.Interfaces.ICursor cursor;

            StringBuilder sql = new StringBuilder();

            sql.Clear();
            sql.Append("select pk_id from tb_pcp_controle");
            sql.Append(" where fk_responsaveltecnico = " + Codigo.ToString());
            cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
            {
                // Positions the cursor on the found row so its pk_id can be read.
                cursor.Proximo();

                retorno.Mensagem = "Este Responsável Técnico está vinculado ao Controle " +
                    "código: " + cursor.ObtenhaLongo("pk_id").ToString();
                retorno.Status = false;
                return retorno;
            }
            else
            {
                cursor.Dispose();
                return new Retorno(true);
            }
        }

    }
}
