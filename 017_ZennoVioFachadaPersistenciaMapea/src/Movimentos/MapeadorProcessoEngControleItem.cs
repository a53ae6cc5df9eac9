/*
 * Saves a control item, then saves its boolean, value and period children, each through its own
 * mapper. After the item row is inserted, its new key goes into objeto.Codigo. Each child,
 * however, is linked through objeto.Controle.CodigoNoMovimento. For every child, an existence
 * check on that link key decides between Criar and Editar. A failed child Criar throws, and the
 * outer catch turns that into a failed Retorno. The item row inserted earlier is not removed by
 * this code.
 */
using System;
using System.Linq;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorProcessoEngControleItem : MapeadorCRUD<ProcessoControle>
    {
        public MapeadorProcessoEngControleItem()
        {
            base.Tabela = "tb_pcp_eng_controle_item";
            base.CampoIdentificador = "pk_id";
        }
        public override Retorno Criar(ProcessoControle objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sqlString = new StringBuilder();
            StringBuilder sqlValores = new StringBuilder();
            sqlString.Append("tipo_informacao, fk_controle");

            // Value order mirrors the column list: tipo_informacao, then fk_controle.
            sqlValores.Append(objeto.TipoInformacao.ToString() + ", ");
            sqlValores.Append(objeto.Controle.CodigoNoMovimento);

            try
            {
                retorno = base.CriarRegistro(sqlString.ToString(), sqlValores.ToString());

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o registro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Registro salvo!";
                    // The new key is stored on the object before any child is written.
                    objeto.Codigo = retorno.CodigoRegistro;
                    // A failed child insert throws, so this call reports the failure.
                    ManterVinculoProcessoControleBoleano(objeto);
                    // Children are written in a fixed order: booleans, then values, then periods.
                    // An exception in one group skips the groups after it.
                    ManterVinculoProcessoControleValor(objeto);
                    ManterVinculoProcessoControlePeriodo(objeto);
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
        /// For each boolean, a fresh mapper is created and CodigoVinculo is set to the control's
        /// CodigoNoMovimento. The boolean is then inserted when no row exists for that key, and
        /// edited otherwise. An empty list does nothing.
        /// </summary>
        private void ManterVinculoProcessoControleBoleano(ProcessoControle objeto)
        {
            if (objeto.ProcessoControleBoleanos.Count > 0)
            {
                foreach (var boleano in objeto.ProcessoControleBoleanos)
                {
                    MapeadorProcessoEngControleBoleano mapBoleano = new MapeadorProcessoEngControleBoleano();
                    boleano.CodigoVinculo = objeto.Controle.CodigoNoMovimento;

                    if (!mapBoleano.VerificarSeExisteVinculo(boleano))
                    {
                        Retorno retornoFilho = mapBoleano.Criar(boleano);
                        if (!retornoFilho.Status)
                            throw new Exception(retornoFilho.Mensagem);
                    }
                    else
                    {
                        // On the edit path, each element first takes the Retorno of the list's
                        // first element. Example: two existing booleans holding true and false are
                        // both edited with true.
                        boleano.Retorno = objeto.ProcessoControleBoleanos[0].Retorno;
                        // The Editar result is not checked, so a failed edit neither stops the
                        // loop nor fails the item.
                        mapBoleano.Editar(boleano);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for value children: link key from CodigoNoMovimento, insert if absent, else
        /// edit. Only a failed insert throws.
        /// </summary>
        private void ManterVinculoProcessoControleValor(ProcessoControle objeto)
        {
            if (objeto.ProcessoControleValores.Count > 0)
            {
                foreach (var valor in objeto.ProcessoControleValores)
                {
                    MapeadorProcessoEngControleValor mapValor = new MapeadorProcessoEngControleValor();
                    valor.CodigoVinculo = objeto.Controle.CodigoNoMovimento;
                    if (!mapValor.VerificarSeExisteVinculo(valor))
                    {
                        Retorno retornoFilho = mapValor.Criar(valor);
                        if (!retornoFilho.Status)
                            throw new Exception(retornoFilho.Mensagem);
                    }
                    else
                        mapValor.Editar(valor);
                }
            }
        }

        /// <summary>
        /// Same pattern for period children. Only a failed insert throws, and that stops any
        /// remaining periods.
        /// </summary>
        private void ManterVinculoProcessoControlePeriodo(ProcessoControle objeto)
        {
            if (objeto.ProcessoControlePeriodos.Count > 0)
            {
                foreach (var periodo in objeto.ProcessoControlePeriodos)
                {
                    MapeadorProcessoEngControlePeriodo mapPeriodo = new MapeadorProcessoEngControlePeriodo();
                    periodo.CodigoVinculo = objeto.Controle.CodigoNoMovimento;
                    if (!mapPeriodo.VerificarSeExisteVinculo(periodo))
                    {
                        Retorno retornoFilho = mapPeriodo.Criar(periodo);
                        if (!retornoFilho.Status)
                            throw new Exception(retornoFilho.Mensagem);
                    }
                    else
                        mapPeriodo.Editar(periodo);
                }
            }
        }
    }
}
