/*
 * Saves, loads and deletes production plans in tb_pcp_plano_producao together with their links to
 * work centres. Criar and Editar write nome and ciclo through the inherited record helpers. They
 * then pass the plan's centre list and key to ManterVinculoCentrosTrabalho, which inserts or
 * updates one link per centre through MapeadorCadPProducaoCTrabalho. Loading a plan pulls in its
 * centres through the same mapper. Excluir runs in a fixed order: usage checks, removal of all
 * links, then the plan row, stopping at the first failure.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadPlanoProducao : MapeadorCRUD<IPlanoProducao>
    {
        /// <summary>
        /// Names the table and key column; the inherited CriarRegistro, EditarRegistro and
        /// DestruirRegistro calls here are given no table name, so they depend on these values.
        /// </summary>
        public MapeadorCadPlanoProducao() : base()
        {
            Tabela = "tb_pcp_plano_producao";
            CampoIdentificador = "pk_id";
        }
        /// <summary>
        /// Text fields go through Escapar before being quoted. The new key from CriarRegistro is
        /// written to objeto.Codigo before links are saved, because each link needs it as its plan
        /// key.
        /// </summary>
        public override Retorno Criar(IPlanoProducao objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            campos.Append("nome, ciclo ");
            valores.Append("'" + Escapar(objeto.Nome) + "', ");
            valores.Append("'" + Escapar(objeto.Ciclo) + "'");
            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status) retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro salvo!";
                    objeto.Codigo = retorno.CodigoRegistro;
                    // The returned Retorno is replaced by the result of the last link written only
                    // when that link fails; otherwise the "Cadastro salvo!" result is kept.
                    Retorno retornoVinculo = ManterVinculoCentrosTrabalho(objeto.CentrosTrabalho, objeto.Codigo);
                    // The count check keeps the bare Retorno that ManterVinculoCentrosTrabalho
                    // returns for an empty list from being taken as a link failure.
                    if (objeto.CentrosTrabalho.Count > 0 && !retornoVinculo.Status) retorno = retornoVinculo;
                    // Ensures the plan key is set, since a link result does not carry it.
                    retorno.CodigoRegistro = objeto.Codigo;
                }
                return retorno;
            }
            catch (Exception erro)
            {
                retorno.Mensagem = erro.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Updates nome and ciclo of the plan keyed by objeto.Codigo, then saves links as Criar
        /// does. Links are only inserted or updated, so rows for centres absent from the list
        /// remain.
        /// </summary>
        public override Retorno Editar(IPlanoProducao objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();

            campos.Append("nome = '" + Escapar(objeto.Nome) + "', ");
            campos.Append("ciclo = '" + Escapar(objeto.Ciclo) + "'");

            try
            {
                retorno = EditarRegistro(campos.ToString(), objeto.Codigo);
                if (!retorno.Status) retorno.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro alterado!";
                    // As in Criar, a link result replaces this one only when that link fails.
                    Retorno retornoVinculo = ManterVinculoCentrosTrabalho(objeto.CentrosTrabalho, objeto.Codigo);
                    if (objeto.CentrosTrabalho.Count > 0 && !retornoVinculo.Status) retorno = retornoVinculo;
                    retorno.CodigoRegistro = objeto.Codigo;
                }
                return retorno;
            }
            catch (Exception erro)
            {
                retorno.Mensagem = erro.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// For each centre it sets CodigoVinculoPlano on the caller's object. It then inserts a
        /// link when none exists for the pair, or otherwise updates its sequence. Each result
        /// replaces the previous one, so the outcome of the last centre is what is returned. An
        /// empty list returns new Retorno() untouched.
        /// </summary>
        private Retorno ManterVinculoCentrosTrabalho(List<ICentroTrabalho> centros, long codigoPlano)
        {
            Retorno retorno = new Retorno();
            if (centros.Count > 0)
            {
                foreach (ICentroTrabalho centro in centros)
                {
                    MapeadorCadPProducaoCTrabalho mapeador = new MapeadorCadPProducaoCTrabalho();
                    centro.CodigoVinculoPlano = codigoPlano;
                    if (!mapeador.VerificarSeExisteVinculo(centro)) retorno = mapeador.Criar(centro);
                    else retorno = mapeador.Editar(centro);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Loads a plan with all its linked centres, each of which in turn loads its controls,
        /// workstations and machines.
        /// </summary>
        protected override IPlanoProducao PreencherDominioProblema(ICursor cursor)
        {
            return new PlanoProducao
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),
                Ciclo = cursor.ObtenhaString("ciclo"),
                CentrosTrabalho = new MapeadorCadPProducaoCTrabalho().ObterListaDeCentroTrabalhoPorPlanoProducao(cursor.ObtenhaLongo("pk_id"))
            };
        }

        /// <summary>
        /// Links are removed before the plan row since they hold its key in fk_planoproducao. Each
        /// step returns early on failure, so a plan that is still in use keeps its links.
        /// </summary>
        public Retorno Excluir(long Codigo)
        {
            //valida para ver se o cadastro pode ser apagado
            Retorno retorno = ValidarExclusaoPlanoProducao(Codigo);
            if (!retorno.Status) return retorno;
            //exclui e verifica se houve erro no vinculo
            retorno = new MapeadorCadPProducaoCTrabalho().ExcluirVinculoCentroTrabalho(Codigo);
            if (!retorno.Status) return retorno;
            //exclui o plano de produção
            retorno = DestruirRegistro(Codigo);
            if (!retorno.Status) retorno.Mensagem = "Não foi possível excluir o cadastro! " + retorno.Mensagem;
            else retorno.Mensagem = "Cadastro excluido!";

            return retorno;
        }
        /// <summary>
        /// Fails with the first blocking record found. It checks first for a product-engineering
        /// row using the plan (naming its fk_produtoacabado), and only then for a production order
        /// (naming its numero). A plan used by neither gives new Retorno(true).
        /// </summary>
        public Retorno ValidarExclusaoPlanoProducao(long plano)
        {
            Retorno retorno = new Retorno();
            ICursor cursor;
            StringBuilder sql = new StringBuilder();

            sql.Clear();
            sql.Append("select fk_produtoacabado from tb_pcp_engenharia_produto");
            sql.Append(" where fk_planoproducao = " + plano.ToString());
            cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            {
                // ExisteProximo only tests for a row, so Proximo is still needed to move onto it
                // before a column is read.
                cursor.Proximo();
                retorno.Mensagem = "Este plano de produção está em uso na engenharia do produto acabado: " + cursor.ObtenhaLongo("fk_produtoacabado").ToString();
                retorno.Status = false;
                return retorno;
            }

            cursor.Dispose();
            sql.Clear();

            sql.Append("select numero from tb_chf_ordem_producao");
            sql.Append(" where fk_pcp_planoproducao = " + plano.ToString());
            cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            { 
                cursor.Proximo();
                retorno.Mensagem = "Este plano de produção está vinculado à Ordem de Producao Número: " + cursor.ObtenhaLongo("numero").ToString();
                retorno.Status = false;
                return retorno;
            }

            cursor.Dispose();

            return new Retorno(true);
        }

        /// <summary>
        /// Fits a value inside a single-quoted SQL literal by doubling each quote and turning null
        /// into an empty string: a'b becomes a''b.
        /// </summary>
        private static string Escapar(string valor)
        {
            return (valor ?? string.Empty).Replace("'", "''");
        }
    }
}
