/*
 * Saves, reads and deletes work centres in tb_pcp_centro_trabalho. It keeps their links through
 * three link mappers: MapeadorCadCentroTrabControle for controls, MapeadorCadCentroTrabEstTrab for
 * workstations and MapeadorCadCentroTrabMaquina for machines. Criar and Editar first write the
 * name and operating cost, and only on success write the links, which are stamped with the
 * centre's key. Reading a centre also loads its three lists. ExluirCentroTrabalho does not itself
 * run the ValidarExclusaoCentroTrabalho check.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using System;
using System.Collections.Generic;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Maps work centres; saving one also keeps its links to controls, workstations and machines
    /// (only missing links are added), and a work centre still used by a production plan or an
    /// engineering cannot be deleted.
    /// </summary>
    public class MapeadorCadCentroTrabalho : MapeadorCRUD<CentroTrabalho>
    {
        public MapeadorCadCentroTrabalho()
        {
            Tabela = "tb_pcp_centro_trabalho";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(CentroTrabalho objeto)
        {
            var retorno = CriarRegistro(Campos(objeto));
            if (!retorno.Status)
                retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
            else
            {
                // The new key must be copied before ManterVinculos, which stamps it on every link.
                objeto.Codigo = retorno.CodigoRegistro;
                ManterVinculos(objeto);
                // The link mappers' results are not read, so this message reflects only the
                // work-centre row.
                retorno.Mensagem = "Cadastro salvo!";
            }
            return retorno;
        }

        public override Retorno Editar(CentroTrabalho objeto)
        {
            var retorno = EditarRegistro(Campos(objeto), objeto.Codigo);
            if (!retorno.Status)
                retorno.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + retorno.Mensagem;
            else
            {
                ManterVinculos(objeto);
                retorno.Mensagem = "Cadastro alterado!";
            }
            return retorno;
        }

        /// <summary>
        /// A null name is stored as an empty string.
        /// </summary>
        private static Dictionary<string, object> Campos(CentroTrabalho objeto)
        {
            return new Dictionary<string, object> { { "nome", objeto.Nome ?? "" }, { "custo_operacao", objeto.CustoOperacao } };
        }

        /// <summary>
        /// Controls are only inserted when missing, while workstations and machines are inserted
        /// when missing and edited otherwise. No link is removed here, so an item dropped from a
        /// list keeps its row.
        /// </summary>
        private void ManterVinculos(CentroTrabalho centro)
        {
            var controles = new MapeadorCadCentroTrabControle();
            foreach (var controle in centro.Controles)
            {
                // Each item gets the centre code before the existence check, because that check
                // matches on it.
                controle.CodigoDeVinculo = centro.Codigo;
                if (!controles.VerificarSeExisteVinculo(controle))
                    controles.Criar(controle);
            }
            var estacoes = new MapeadorCadCentroTrabEstTrab();
            foreach (var estacao in centro.EstacoesTrabalho)
            {
                estacao.CodigoVinculoCTrabalho = centro.Codigo;
                if (!estacoes.VerificarSeExisteVinculo(estacao))
                    estacoes.Criar(estacao);
                else
                    estacoes.Editar(estacao);
            }
            var maquinas = new MapeadorCadCentroTrabMaquina();
            foreach (var maquina in centro.Maquinas)
            {
                maquina.CodigoVinculoCTrabalho = centro.Codigo;
                if (!maquinas.VerificarSeExisteVinculo(maquina))
                    maquinas.Criar(maquina);
                else
                    maquinas.Editar(maquina);
            }
        }

        /// <summary>
        /// Each centre that is read triggers three more queries, one per link list, so listing many
        /// centres multiplies the database calls.
        /// </summary>
        protected override CentroTrabalho PreencherDominioProblema(ICursor cursor)
        {
            var codigo = cursor.ObtenhaLongo("pk_id");
            return new CentroTrabalho
            {
                Codigo = codigo,
                Nome = cursor.ObtenhaString("nome"),
                CustoOperacao = cursor.ObtenhaDecimal("custo_operacao"),
                Controles = new MapeadorCadCentroTrabControle().ObterListaDeControlesCentroTrabalho(codigo),
                EstacoesTrabalho = new MapeadorCadCentroTrabEstTrab().ObterListaDeEstTrabPorCentroTrabalho(codigo),
                Maquinas = new MapeadorCadCentroTrabMaquina().ObterListaDeMaquinasPorCentroTrabalho(codigo)
            };
        }

        /// <summary>Refuses while a production plan or a product engineering uses the work centre; the message names the first found.</summary>
        public Retorno ValidarExclusaoCentroTrabalho(long codigo)
        {
            // Production plans are checked before engineerings, and only the first row found is
            // named. For example, a centre used by plan 7 and by engineering 3 reports plan 7.
            var cursor = ObtenhaComando("SELECT fk_planoproducao FROM tb_pcp_planoproducao_centrotrabalho WHERE fk_centrotrabalho = @codigo").AdicioneParametro("codigo", codigo).ObtenhaCursor();
            if (cursor.Proximo())
                return new Retorno(false, "Este centro de trabalho está em uso no plano de produção código: " + cursor.ObtenhaLongo("fk_planoproducao"));
            cursor = ObtenhaComando("SELECT fk_engenharia FROM tb_pcp_eng_centro_trabalho WHERE fk_centrotrabalho = @codigo").AdicioneParametro("codigo", codigo).ObtenhaCursor();
            if (cursor.Proximo())
                return new Retorno(false, "Este centro de trabalho está em uso na engenharia código: " + cursor.ObtenhaLongo("fk_engenharia"));
            return new Retorno(true);
        }

        /// <summary>Removes the work centre's links, then the work centre.</summary>
        public Retorno ExluirCentroTrabalho(long codigo)
        {
            // No transaction surrounds these deletes, so if DestruirRegistro fails, the links
            // deleted before it stay deleted.
            try
            {
                // Excluir catches its own errors and its Retorno is not read; the next two deletes
                // run regardless.
                new MapeadorCadCentroTrabControle().Excluir(codigo);
                ObtenhaComando("DELETE FROM tb_pcp_centro_trabalho_tb_pcp_estacao_trabalho WHERE centro_trabalhopk_id = @codigo").AdicioneParametro("codigo", codigo).Execute();
                ObtenhaComando("DELETE FROM tb_pcp_centro_trabalho_tb_pcp_maquina WHERE centro_trabalhopk_id = @codigo").AdicioneParametro("codigo", codigo).Execute();
                // The work-centre row is deleted last, after all three link tables are cleared.
                var retorno = DestruirRegistro(codigo);
                retorno.Mensagem = retorno.Status ? "Cadastro excluido!" : "Não foi possível excluir o cadastro! " + retorno.Mensagem;
                return retorno;
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }
    }
}
