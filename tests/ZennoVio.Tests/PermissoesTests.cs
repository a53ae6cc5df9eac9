/*
 * Grants one permission to a new user and checks it. The test first makes sure the permission
 * catalogue has a group, the Máquina function and a row for every EPermissaoLiberacao value,
 * inserting each only where it is missing so repeated runs add nothing. It then reads the user's
 * definition, turns on Criar for Máquina, saves it, and checks that Criar validates and Excluir
 * does not.
 */
using System;
using System.Linq;
using ZennoVio.Controladores.Configurações;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.Utilitarios;
using Xunit;

namespace ZennoVio.Tests
{
    public class PermissoesTests
    {
        public PermissoesTests()
        {
            Ambiente.Prepare();
        }

        [Fact]
        public void LiberacaoConcedidaESalvaEValidadaEAsOutrasNao()
        {
            // The catalogue of functions and actions, as the ERP's installation has it.
            Ambiente.Valor("INSERT INTO tb_permissao_grupo (nome_permissao_grupo) SELECT 'Cadastros' WHERE NOT EXISTS (SELECT 1 FROM tb_permissao_grupo)");
            // The lowest group code picks either the group that already existed or the one just
            // inserted.
            var grupo = Convert.ToInt64(Ambiente.Valor("SELECT min(pk_codigo) FROM tb_permissao_grupo"));
            Ambiente.Valor("INSERT INTO tb_permissao_funcionalidade (fk_permissao_grupo, id_permissao, nome_funcionalidade) SELECT @p0, @p1, 'Máquina' " +
                           "WHERE NOT EXISTS (SELECT 1 FROM tb_permissao_funcionalidade WHERE id_permissao = @p1)", grupo, (int)EPermissaoFuncionalidade.Maquina);
            foreach (EPermissaoLiberacao liberacao in Enum.GetValues(typeof(EPermissaoLiberacao)))
                Ambiente.Valor("INSERT INTO tb_permissao_liberacao (id_liberacao, nome_liberacao) SELECT @p0, @p1 " +
                               "WHERE NOT EXISTS (SELECT 1 FROM tb_permissao_liberacao WHERE id_liberacao = @p0)", (int)liberacao, liberacao.ToString());
            // A user with an empty password, tipo_de_acesso 3 and a unique name.
            var usuario = Convert.ToInt64(Ambiente.Valor("INSERT INTO usuario (nome, senha, inativo, tipo_de_acesso) VALUES (@p0, '', 0, 3) RETURNING codigo", Ambiente.Nome("U")));

            var controlador = new ControladorPermissoes();
            var definicao = controlador.ObterDefinicaoUsuario(usuario);
            var maquina = definicao.GrupoPermissoes.SelectMany(g => g.PermissaoFuncionalidades).Single(f => f.eFuncionalidade == EPermissaoFuncionalidade.Maquina);
            // A new user starts with every liberation for Máquina turned off.
            Assert.All(maquina.PermissaoLiberacoes, l => Assert.False(l.Status));
            maquina.PermissaoLiberacoes.Single(l => l.eLiberacao == EPermissaoLiberacao.Criar).Status = true;
            Assert.True(controlador.SalvarDefinicaoUsuario(definicao));
            // Saving the same definition a second time, over the rows the first save wrote, also
            // reports success.
            Assert.True(controlador.SalvarDefinicaoUsuario(definicao));

            // The stored grant is read back directly for the user, function and liberation.
            Assert.True(controlador.ObterPermissaoUsuario(usuario, EPermissaoFuncionalidade.Maquina, EPermissaoLiberacao.Criar));
            // The static UtlPermissao.Liberacoes is set to the reloaded definition before both
            // ValidarPermissao calls.
            UtlPermissao.Liberacoes = controlador.ObterDefinicaoUsuario(usuario);
            Assert.True(controlador.ValidarPermissao(usuario, EPermissaoFuncionalidade.Maquina, EPermissaoLiberacao.Criar).Status);
            // Excluir was never granted, so it does not validate.
            Assert.False(controlador.ValidarPermissao(usuario, EPermissaoFuncionalidade.Maquina, EPermissaoLiberacao.Excluir).Status);
        }
    }
}
