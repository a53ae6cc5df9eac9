/*
 * Validates maintenance (Manutencao) records and forwards them to FachadaCadastros. It also looks
 * up the products and measurement units a maintenance refers to. Excluir and Salvar run
 * ValidarDados first, which writes into the shared retorno field, and call the facade only when
 * Status is true. The remaining lookups are single facade calls with no checks.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.FachadaPersistencia.Mapeadores.Cadastros;
using ZennoVio.Utilitarios;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadManutencao : IControladorCadastros<Manutencao>
    {
        /// <summary>
        /// Shared result object. Each ValidarDados call overwrites its Status, but Mensagem is
        /// written only when validation fails.
        /// </summary>
        private Retorno retorno = new Retorno();

        public Retorno Excluir(Manutencao objeto)
        {
            // A Codigo of 0 stops the delete before the facade, and the failed validation Retorno
            // is returned.
            retorno = ValidarDados(objeto, ETipoCRUD.Excluir);
            if(retorno.Status)
                retorno = new FachadaCadastros().ExcluirCadManutencao(objeto);
            return retorno;
        }

        public Retorno ExcluirMateriaPrimaAlternativa(long codigoMP, long codigoMPA)
        {
            return new Retorno(false, "Recurso não disponível!");
        }

        public Retorno Salvar(Manutencao objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);
            if (retorno.Status)
            {
                // Any passing type other than Inserir takes the update path, including Excluir
                // with a nonzero Codigo.
                if (eTipoCRUD == ETipoCRUD.Inserir)
                    return new FachadaCadastros().CriarCadManutencao(objeto);
                else
                    return new FachadaCadastros().AlterarCadManutencao(objeto);
            }
            else
                return retorno;
        }

        public Retorno ValidarDados(Manutencao objeto, ETipoCRUD eTipoCRUD)
        {
            // The checks run in order: a missing code for Alterar or Excluir, then an empty Nome
            // for Inserir or Alterar. Inserir with Codigo 0 and a non-empty Nome passes.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alterar || eTipoCRUD == ETipoCRUD.Excluir))
            {
                retorno.Status = false;
                retorno.Mensagem = "A Manutenção não existe!";
                return retorno;
            }
            else if (objeto.Nome == "" && (eTipoCRUD == ETipoCRUD.Inserir || eTipoCRUD == ETipoCRUD.Alterar))
            {
                retorno.Status = false;
                retorno.Mensagem = "O nome não pode estar em branco!";
                return retorno;
            }
            else
            {
                retorno.Status = true;
                return retorno;
            }
        }

        /// <summary>
        /// Passes the ERP product code (a string) and the unit code to the facade's
        /// ObterUnidadeProdutoPorCodigo, and returns the IUnidadeMedida it gives back.
        /// </summary>
        public IUnidadeMedida ObterUnidadeProdutoPorCdogio(string produtoERP, long codigoUnidade)
        {
            return new FachadaCadastros().ObterUnidadeProdutoPorCodigo(produtoERP, codigoUnidade); 
        }

        public Manutencao ObterManutencao(long codigo)
        {
            return new FachadaCadastros().ObterManutencaoPorCodigo(codigo);
        }

        /// <summary>
        /// The report filter is passed unchanged to the facade, which builds the list.
        /// </summary>
        public List<Manutencao> ObtenhaListaManutencao(ZennoVio.DominioProblema.Relatórios.FiltroRelatorio filtro)
        {
            return new FachadaCadastros().ObterListaManutencao(filtro);
        }

        public ProdutoConsumo ObterProdutoConsumoPorCodigo(long codigo)
        {
            return new FachadaCadastros().ObterProdutoConsumo(codigo);
        }

        /// <summary>
        /// ERP products are looked up by a string code, while consumption products above use a long
        /// code.
        /// </summary>
        public ProdutoERP ObterProdutoERPPorCodigo(string codigo)
        {
            return new FachadaCadastros().ObterProdutoERPPorCodigo(codigo);
        }
    }
}
