/*
 * Routes user-permission work to FachadaConfiguracoes: loading and saving a user's definition,
 * checking one functionality and liberation pair, authenticating, and writing password logs.
 * ValidarPermissao also keeps the loaded definition in UtlPermissao.Liberacoes, a value held
 * outside this instance, so successive checks for the same user avoid reloading it. The two
 * description methods turn the permission enumerations into Portuguese labels, with an empty
 * string for anything unmapped.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Configurações;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.Utilitarios;
namespace ZennoVio.Controladores.Configurações
{
    public class ControladorPermissoes
    {
        public Retorno Salvar(DefinicaoUsuario usuario)
        {
            return new Retorno();
        }

        /// <summary>
        /// Fetches the definition from the facade on every call; only ValidarPermissao keeps the
        /// result.
        /// </summary>
        public DefinicaoUsuario ObterDefinicaoUsuario(long Codigo)
        {
            return new FachadaConfiguracoes().ObterDefinicaoUsuario(Codigo);
        }

        /// <summary>
        /// Asks the persistence facade directly, without reading or filling the
        /// UtlPermissao.Liberacoes cache used by ValidarPermissao.
        /// </summary>
        public bool ObterPermissaoUsuario(long CodigoUsuario, EPermissaoFuncionalidade ePermissao, EPermissaoLiberacao eLiberacao)
        {
            return new FachadaConfiguracoes().ObterPermissaoUsuario(CodigoUsuario, ePermissao, eLiberacao);
        }

        /// <summary>
        /// Saving does not refresh UtlPermissao.Liberacoes; that cache is reloaded only when
        /// ValidarPermissao finds it empty or holding a different user's code.
        /// </summary>
        public bool SalvarDefinicaoUsuario(DefinicaoUsuario usuario)
        {
            return new FachadaConfiguracoes().SalvarDefinicaoUsuario(usuario);
        }

        /// <summary>
        /// Permission check against the given user's definition, loaded when another user's (or
        /// none) is held. The result comes only from UtlPermissao.ValidarPermissao. When access
        /// is denied and SolicitarPermissao is true, a false Retorno is returned; that is the same
        /// outcome as without the flag.
        /// </summary>
        public Retorno ValidarPermissao(long CodUsuario, EPermissaoFuncionalidade ePermissao, EPermissaoLiberacao eLiberacao, bool SolicitarPermissao = false)
        {
            // The cache is replaced only when it is empty or belongs to another user. For example,
            // checks for users 5, 5, 7 load 5, reuse it, then load 7, and a later check for 5
            // loads it again, because only one definition is held.
            if (UtlPermissao.Liberacoes == null || UtlPermissao.Liberacoes.Codigo != CodUsuario)
                UtlPermissao.Liberacoes = ObterDefinicaoUsuario(CodUsuario);
            // Ordered after the refresh above, so at this point Liberacoes holds the definition
            // loaded for CodUsuario.
            bool bRetorno = UtlPermissao.ValidarPermissao(CodUsuario, ePermissao, eLiberacao);
            if (bRetorno || !SolicitarPermissao)
                return new Retorno(bRetorno);
            else
                return new Retorno(false);
        }
        /// <summary>
        /// Delegates credential checking to the facade; the result is not cached and
        /// UtlPermissao.Liberacoes is left untouched.
        /// </summary>
        public bool ValidarAutenticacaoUsuario(DefinicaoUsuario usuario)
        {
            return new FachadaConfiguracoes().ValidarAutenticacaoUsuario(usuario);
        }

        /// <summary>
        /// Passes the history text, credential, note and screen name through to GravarLogSenhas and
        /// returns the facade's Retorno as is.
        /// </summary>
        public Retorno GravarLog(string Historico, SabreFramework.Seguranca.Autenticacao.Credencial credencial, string observacao, string Tela)
        {
            return new FachadaConfiguracoes().GravarLogSenhas(Historico, credencial, observacao, Tela);
        }

        /// <summary>
        /// Produces the display label for a functionality; a value without a case returns an empty
        /// string, so a missing label shows as blank instead of raising an error.
        /// </summary>
        public string ObterDescricaoFuncionalidadePeloEnumerador(EPermissaoFuncionalidade ePermissa)
        {
            switch (ePermissa)
            {
                case EPermissaoFuncionalidade.ApontamentoCentroTrabalho:
                    return "Apontamento Centro de Trabalho";
                case EPermissaoFuncionalidade.ApontamentoControles:
                    return "Apontamento Controles";
                case EPermissaoFuncionalidade.ApontamentoEstacaoTrabalho:
                    return "Apontamento Estação de Trabalho";
                case EPermissaoFuncionalidade.ApontamentoMaquina:
                    return "Apontamento Máquina";
                case EPermissaoFuncionalidade.ApontamentoMateriaPrima:
                    return "Apontamento Matéria Prima";
                case EPermissaoFuncionalidade.ApontamentoProducao:
                    return "Apontamento Produção";
                case EPermissaoFuncionalidade.ApontamentoProdutoAcabado:
                    return "Apontamento Produto Acabado";
                case EPermissaoFuncionalidade.ApontamentoProdutoIntermediario:
                    return "Apontamento Produto Intermediário";
                case EPermissaoFuncionalidade.ApontamentoRefugo:
                    return "Apontamento Refugo";
                case EPermissaoFuncionalidade.CentroTrabalho:
                    return "Centro de Trabalho";
                case EPermissaoFuncionalidade.Controle:
                    return "Controle";
                case EPermissaoFuncionalidade.EngenhariaProdutos:
                    return "Engenharia de Produtos";
                case EPermissaoFuncionalidade.EstacaoTrabalho:
                    return "Estação de Trabalho";
                case EPermissaoFuncionalidade.LancamentoTurno:
                    return "Lançamento de Turno";
                case EPermissaoFuncionalidade.LoteProducao:
                    return "Lote de Produção";
                case EPermissaoFuncionalidade.Manutencao:
                    return "Manutenção";
                case EPermissaoFuncionalidade.Maquina:
                    return "Máquina";
                case EPermissaoFuncionalidade.MonitorProducao:
                    return "Monitor de Produção";
                case EPermissaoFuncionalidade.MRP:
                    return "MRP - Provisionamento";
                case EPermissaoFuncionalidade.Operador:
                    return "Operador";
                case EPermissaoFuncionalidade.OrdemManutencao:
                    return "Ordem de Manutenção";
                case EPermissaoFuncionalidade.OrdemProducao:
                    return "Ordem de Produção";
                case EPermissaoFuncionalidade.Permissoes:
                    return "Permissões";
                case EPermissaoFuncionalidade.PlanoProducao:
                    return "Plano de Produção";
                case EPermissaoFuncionalidade.RelatorioCadastros:
                    return "Relatório de Cadastros";
                case EPermissaoFuncionalidade.RelatorioMovimentos:
                    return "Relatório de Movimentos";
                case EPermissaoFuncionalidade.ResponsavelTecnico:
                    return "Responsável Técnico";
                case EPermissaoFuncionalidade.SolicitacaoProducao:
                    return "Solicitação de Produção";
                case EPermissaoFuncionalidade.TipoControle:
                    return "Tipo de Controle";
                case EPermissaoFuncionalidade.Turno:
                    return "Turno";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Follows the same pattern for the five liberation kinds: Acessar, Cancelar, Criar, Editar
        /// and Excluir map to their own names, and anything else maps to an empty string.
        /// </summary>
        public string ObterDescricaoLiberacaoPeloEnumerador(EPermissaoLiberacao eLiberacao)
        {
            switch (eLiberacao)
            {
                case EPermissaoLiberacao.Acessar:
                    return "Acessar";
                case EPermissaoLiberacao.Cancelar:
                    return "Cancelar";
                case EPermissaoLiberacao.Criar:
                    return "Criar";
                case EPermissaoLiberacao.Editar:
                    return "Editar";
                case EPermissaoLiberacao.Excluir:
                    return "Excluir";
                default:
                    return "";
            }
        }
    }
}
