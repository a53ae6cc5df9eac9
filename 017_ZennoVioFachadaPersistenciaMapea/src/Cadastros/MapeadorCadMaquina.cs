/*
 * Maps machines to the machine table and keeps their controls linked through
 * MapeadorCadMaquinaControle. Criar and Editar write the machine row through the base
 * CriarRegistro and EditarRegistro and then call ManterVinculoControles, which adds any listed
 * control that is not yet linked. PreencherDominioProblema also loads each machine's controls, so
 * every machine read runs one extra query. ExcluirMaquina first runs ValidarExclusaoMaquina, which
 * refuses when a work center or an operator still uses the machine, then removes the control links
 * and finally the machine row.
 */
using GalraRex.DominioProblema;
using GalraRex.FachadaPersistencia.Mapeadores;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using System;
using System.Text;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadMaquina : MapeadorCRUD<Maquina>
    {
        public MapeadorCadMaquina()
        {
            base.Tabela = "tb_pcp_maquina";
            base.CampoIdentificador = "pk_id";
        }

        #region Métodos Abstrato da Classe Mãe
        /// <summary>
        /// The machine code comes from the insert result and is needed before the control links can
        /// be written.
        /// </summary>
        public override Retorno Criar(Maquina objeto)
        {
            Retorno retorno = new Retorno();
            
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The field order must match the order of the values appended below.
            campos.Append("nome, tipo_maquina, custo_producao, operadores_simultaneos ");

            valores.Append(@"'"+EscaparTexto(objeto.Nome)+"', ");
            valores.Append(((int)objeto.eTipoMaquina).ToString() + ", ");
            // The cost is formatted with the current culture and a comma is changed to a dot, so
            // 12,75 becomes 12.75 in the statement.
            valores.Append(objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
            valores.Append(objeto.QtdOperadoresSimultaneos);

            try
            {

                retorno = base.CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro salvo!";
                    // The code is copied onto the object first because ManterVinculoControles
                    // stamps it on each control.
                    objeto.Codigo = retorno.CodigoRegistro;
                    // Link results are not checked, but an exception from a link query is caught
                    // below and turns the result into a failure after the machine row was already
                    // saved.
                    ManterVinculoControles(objeto);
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
        /// Rewrites all four columns, so the caller must send the complete machine.
        /// </summary>
        public override Retorno Editar(Maquina objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder setLinhas = new StringBuilder();
            StringBuilder str = new StringBuilder();

            setLinhas.Append("nome = " + @"'"+EscaparTexto(objeto.Nome) + "', ");
            setLinhas.Append("tipo_maquina = " + ((int)objeto.eTipoMaquina).ToString() + ", ");
            setLinhas.Append("custo_producao = " + objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
            setLinhas.Append("operadores_simultaneos = " + objeto.QtdOperadoresSimultaneos.ToString());

            try
            {
                retorno = base.EditarRegistro(setLinhas.ToString(), objeto.Codigo);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;
                else
                {
                    // Only adds controls missing from the link table; controls dropped from the
                    // list stay linked.
                    ManterVinculoControles(objeto);
                    retorno.CodigoRegistro = objeto.Codigo;
                    retorno.Mensagem = "Cadastro alterado!";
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

        #endregion

        private static string EscaparTexto(string valor)
        {
            return valor?.Replace("'", "''");
        }

        protected override Maquina PreencherDominioProblema(ICursor cursor)
        {
            // The controls are loaded with a new link mapper per machine, using the pk_id just
            // read.
            return new Maquina
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),
                eTipoMaquina = (ETipoMaquina)cursor.ObtenhaInteiro("tipo_maquina"),
                CustoOperacao = cursor.ObtenhaDecimal("custo_producao"),
                QtdOperadoresSimultaneos = cursor.ObtenhaInteiro("operadores_simultaneos"),
                Controles = new MapeadorCadMaquinaControle().ObterListaDeControlesMaquina(cursor.ObtenhaLongo("pk_id")),

            };
        }

        /// <summary>
        /// Three steps in order: dependency check, link removal, then row removal; each failure
        /// stops the chain and returns its Retorno.
        /// </summary>
        public Retorno ExcluirMaquina(long Codigo)
        {
            Retorno retorno = ValidarExclusaoMaquina(Codigo);

            if (!retorno.Status)
                return retorno;

            // Removing every control link reports success even when the machine had none, so a
            // machine with no controls still moves on to the row delete.
            retorno = new MapeadorCadMaquinaControle().Excluir(Codigo);
            if (retorno.Status)
            {
                // The machine row is deleted only after its links were removed; if this fails, the
                // links are already gone.
                retorno = base.DestruirRegistro(Codigo);
                if (retorno.Status)
                    retorno.Mensagem = "Cadastro excluido!";
                else
                    retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;
            }

            return retorno;
        }

        /// <summary>
        /// Adds a link for each listed control that is not linked yet; an empty list does nothing
        /// and duplicates are skipped by the existence check.
        /// </summary>
        private void ManterVinculoControles(Maquina maquina) 
        {


            if (maquina.Controles.Count > 0)
            {
                var mapeador = new MapeadorCadMaquinaControle();

                foreach (var controle in maquina.Controles)
                {
                    // Each control gets the machine code so the existence check and insert target
                    // this machine.
                    controle.CodigoDeVinculo = maquina.Codigo;
                    if (!mapeador.VerificarSeExisteVinculo(controle))
                        mapeador.Criar(controle);
                }
            }


        }

        /// <summary>
        /// Checks work center use first and operator links second; the first match blocks the
        /// delete and its code is named in the message.
        /// </summary>
        public Retorno ValidarExclusaoMaquina(long Codigo)
        {
            Retorno retorno = new Retorno();
            ICursor cursor;
            StringBuilder str = new StringBuilder();
            str.Clear();
            str.Append(@"select centro_trabalhopk_id from tb_pcp_centro_trabalho_tb_pcp_maquina");
            str.Append(@" where maquinapk_id = " + Codigo.ToString());

            cursor = base.ObtenhaComando(str.ToString()).ObtenhaCursor();

            // ExisteProximo only tells whether a row exists, so Proximo is still called to
            // position the cursor before reading the code.
            if (cursor.ExisteProximo()) {
                cursor.Proximo();
                // For example a machine used by work center 12 yields a message ending in "código:
                // 12".
                retorno.Mensagem = $"Esta máquina está em uso no centro de trabalho código: " + cursor.ObtenhaLongo("centro_trabalhopk_id").ToString();
                retorno.Status = false;
                return retorno;
            }
            else
            {
                ((IDisposable)cursor).Dispose();
                // The first cursor is disposed above and the builder cleared so the same variables
                // can run the operator query.
                str.Clear();
                str.Append(@"select fk_operador from tb_pcp_operador_tb_pcp_maquina");
                str.Append(@" where fk_maquina = " + Codigo.ToString());
                cursor = base.ObtenhaComando(str.ToString()).ObtenhaCursor();

                // With no operator link either, a fresh successful Retorno allows the delete.
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    retorno.Mensagem = $"Esta máquina está vinculada ao operador código: " + cursor.ObtenhaLongo("fk_operador").ToString();
                    retorno.Status = false;
                    return retorno;
                }
                else
                    return new Retorno(true);

            }

        }

    }
}
