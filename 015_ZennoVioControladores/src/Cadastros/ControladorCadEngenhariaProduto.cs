/*
 * Validates product-engineering (EngenhariaProduto) records and forwards them to FachadaCadastros.
 * It also removes or looks up the individual parts attached to an engineering. Salvar calls
 * ValidarDados, which writes into the shared retorno field, and then creates or updates depending
 * on the CRUD type. The part-level removers and the lookups by code each pass their argument to a
 * new facade and do no checks of their own.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.Utilitarios;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadEngenhariaProduto : IControladorCadastros<EngenhariaProduto>
    {
        /// <summary>
        /// Shared result object. ValidarDados mutates and returns it, and Salvar replaces it with
        /// the facade's Retorno after a successful create or update.
        /// </summary>
        private Retorno retorno = new Retorno();

        public Retorno Excluir(EngenhariaProduto objeto)
        {
            retorno = ValidarDados(objeto, ETipoCRUD.Excluir);
            if (retorno.Status)
                return new FachadaCadastros().ExcluirEngenhariaProduto(objeto);
            else
                return new FachadaCadastros().ExcluirEngenhariaProduto(objeto);
        }

        /// <summary>
        /// Removes one labour item from an engineering. This method and the four removers below do
        /// no validation and return the facade's Retorno unchanged.
        /// </summary>
        public Retorno ExcluirMaoDeObraEng(IMaoDeObra objeto)
        {
            return new FachadaCadastros().ExcluirMaoDeObraEng(objeto);
        }

        public Retorno ExcluirMPEng(IMateriaPrima objeto)
        {
            return new FachadaCadastros().ExcluirMPEng(objeto);
        }

        /// <summary>
        /// ExcluirPIEng and ExcluirPSEng take the same IProdutoAcabado type but call different
        /// facade methods, so the caller chooses the method by the product's role in the
        /// engineering.
        /// </summary>
        public Retorno ExcluirPIEng(IProdutoAcabado objeto)
        {
            return new FachadaCadastros().ExcluirPIEng(objeto);
        }

        public Retorno ExcluirPSEng(IProdutoAcabado objeto)
        {
            return new FachadaCadastros().ExcluirPSEng(objeto);
        }

        /// <summary>
        /// Removes a scrap entry (IRefugo) through the facade, with no checks here.
        /// </summary>
        public Retorno ExcluirRefugoEng(IRefugo objeto)
        {
            return new FachadaCadastros().ExcluirRefugoEng(objeto);
        }

        public Retorno Salvar(EngenhariaProduto objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);
            // Only Inserir and Alterar reach the facade. Any other type that passes validation is
            // returned unchanged with Status true.
            if (retorno.Status && eTipoCRUD == ETipoCRUD.Inserir)
                retorno = new FachadaCadastros().CriarCadEngenhariaProduto(objeto);
            else if (retorno.Status && eTipoCRUD == ETipoCRUD.Alterar)
                retorno = new FachadaCadastros().AlterarCadEngenhariaProduto(objeto);

            return retorno;
        }

        public Retorno ValidarDados(EngenhariaProduto objeto, ETipoCRUD eTipoCRUD)
        {
            // Codigo 0 fails only for Alterar and Excluir, and an empty Nome only for Inserir and
            // Alterar. The code check is tested first, so it decides the message when both apply.
            // A null Nome passes because it is not equal to "".
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alterar || eTipoCRUD == ETipoCRUD.Excluir))
            {
                retorno.Status = false;
                retorno.Mensagem = "O Controle não existe!";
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
        /// An engineering can be found either by its own long code or, in the next method, by the
        /// string code of its finished product.
        /// </summary>
        public EngenhariaProduto ObterEngenhariaPorCodigo(long codigoEngenharia)
        {
            return new FachadaCadastros().ObterEngenhariaPorCodigo(codigoEngenharia);
        }

        public EngenhariaProduto ObterEngenhariaPorProdutoAcabado(string codigoPA)
        {
            return new FachadaCadastros().ObterEngenhariaPorProdutoAcabado(codigoPA); ;
        }

        /// <summary>
        /// The per-part lookups return the interface types (IEstacaoTrabalho, IMaquina,
        /// IMateriaPrima, IProdutoAcabado, IRefugo) exactly as the facade supplies them.
        /// </summary>
        public IEstacaoTrabalho ObterEngEstacaoTrabalhoPorCodigo(long codigoET)
        {
            return new FachadaCadastros().ObterEngEstacaoTrabalhoPorCodigo(codigoET);
        }

        public IMaquina ObterEngMaquinaPorCodigo(long codigoMaquina)
        {
            return new FachadaCadastros().ObterEngMaquinaPorCodigo(codigoMaquina);
        }

        public IMateriaPrima ObterMpEngPorCodigo(long codigoMpEng)
        {
            return new FachadaCadastros().ObterMpEngPorCodigo(codigoMpEng);
        }

        public IProdutoAcabado ObterProdutoIntermediarioPorCodigo(long codigoPI)
        {
            return new FachadaCadastros().ObterProdutoIntermediarioPorCodigo(codigoPI);
        }

        public IRefugo ObterRefugoEngPorCodigo(long codigoRefugo)
        {
            return new FachadaCadastros().ObterRefugoEngPorCodigo(codigoRefugo);
        }
    }
}
