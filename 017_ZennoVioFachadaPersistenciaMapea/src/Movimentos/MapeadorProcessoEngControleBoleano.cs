/*
 * Stores boolean-control rows for a control item in tb_pcp_eng_controle_item_boleano. Criar builds
 * the column list and the matching value text and passes them to the inherited CriarRegistro.
 * VerificarSeExisteVinculo checks whether any row already exists for a control-item key, so a
 * caller can choose between Criar and the inherited Editar.
 */
using System;
using System.Linq;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorProcessoEngControleBoleano : MapeadorCRUD<ProcessoControleBoleano>
    {
        public MapeadorProcessoEngControleBoleano()
        {
            base.Tabela = "tb_pcp_eng_controle_item_boleano";
            base.CampoIdentificador = "pk_id";
        }
        public override Retorno Criar(ProcessoControleBoleano objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sqlString = new StringBuilder();
            StringBuilder sqlValores = new StringBuilder();
            sqlString.Append("fk_controle_item, ligado");

            // Values must stay in the same order as the columns above: fk_controle_item first,
            // then ligado.
            sqlValores.Append(objeto.CodigoVinculo.ToString() + ", ");
            sqlValores.Append(objeto.Retorno);

            try
            {
                retorno = base.CriarRegistro(sqlString.ToString(), sqlValores.ToString());

                // On failure the base message gets a prefix. An exception from CriarRegistro is
                // caught below and also becomes Status false with the exception's message.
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

        public bool VerificarSeExisteVinculo(ProcessoControleBoleano objeto)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT * FROM tb_pcp_eng_controle_item_boleano ");
            sql.Append(" WHERE fk_controle_item = " + objeto.CodigoVinculo.ToString());
            // Returns true as soon as the cursor reports at least one row for the key, without
            // reading it. The key is the CodigoVinculo the caller stamped on the object.
            var teste = base.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (teste.ExisteProximo())
                return true;
            else return false;
        }
    }
}
