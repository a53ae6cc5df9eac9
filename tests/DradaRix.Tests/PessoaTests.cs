using System;
using System.Linq;
using DradaRix.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.DominioProblema;
using SabreFramework.DominioProblema.Interfaces;
using Xunit;

namespace DradaRix.Tests
{
    /// <summary>A rule of the tests: a legal person needs a trade name.</summary>
    [ObjetoRegra(typeof(PessoaJuridica))]
    public class RegraNomeFantasiaDeTeste : IObjetoRegra
    {
        public string Inconsistencia { get; private set; }
        public object ObjetoDominio { get; set; }
        public string ObtenhaIndiceInconsistencia() { return "1"; }

        public void RecebaObjetoNegocio(object objetoParaBind)
        {
            Inconsistencia = string.IsNullOrEmpty(((IPessoaJuridica)objetoParaBind).NomeFantasia) ? "Informe o nome fantasia." : "";
        }
    }

    public class PessoaTests
    {
        public PessoaTests()
        {
            DadosDeTeste.Prepare();
        }

        private static IPessoaFisica NovaPessoa()
        {
            var pessoa = CriadorConceitosPessoa.CriePessoaFisica();
            pessoa.Nome = "Maria Dradarix " + Guid.NewGuid().ToString("N").Substring(0, 6);
            pessoa.TipoPessoa = ETipoPessoa.Fisica;
            pessoa.Sexo = ESexo.Feminino;
            pessoa.CPF = 12345678909;
            pessoa.DataNascimento = new DateTime(1980, 5, 17);
            var endereco = CriadorConceitosPessoa.CrieEndereco();
            endereco.Logradouro = "Rua 10";
            endereco.Numero = 250;
            endereco.CEP = "74000000";
            endereco.TipoEndereco = ETipoEndereco.Residencial;
            endereco.Bairro.Descricao = "Setor Oeste";
            endereco.Bairro.Cidade = CriadorFachadaCidade.CrieFachadaCidade().ObtenhaCidade(9001);
            pessoa.Enderecos.Add(endereco);
            var telefone = CriadorConceitosPessoa.CrieTelefone();
            telefone.DDD = "62";
            telefone.Prefixo = "3222";
            telefone.Sufixo = "1000";
            telefone.Tipo = ETipoTelefone.Comercial;
            pessoa.Telefones.Add(telefone);
            return pessoa;
        }

        [Fact]
        public void PessoaSalvaComEnderecoETelefoneEhLidaDeVolta()
        {
            var fachada = CriadorFachadaPessoa.CrieFachadaPessoa();
            var salva = fachada.SalvarPessoa(NovaPessoa());

            var lida = (IPessoaFisica)fachada.ObtenhaPessoa(salva.Codigo);
            Assert.Equal(salva.Nome, lida.Nome);
            Assert.Equal("123.456.789-09", lida.CPFFormatado);
            Assert.Equal(ESexo.Feminino, lida.Sexo);
            Assert.Equal(new DateTime(1980, 5, 17), lida.DataNascimento);
            Assert.Equal("(62) 3222-1000", lida.Telefones.Single().ToString());
            Assert.Equal("Rua 10, Nº 250, , Bairro: Setor Oeste, CEP: 74000000, Cidade: Goiânia - GO", lida.Enderecos.Single().ToString());
            Assert.Equal(lida.Enderecos[0].Codigo, CriadorFachadaEndereco.CrieFachadaEndereco().ObtenhaEndereco(salva.Enderecos[0]).Codigo);
            Assert.Equal(salva.Codigo, fachada.ObtenhaPessoas(salva.Nome, EFiltrosPesquisa.Nome).Single().Codigo);
        }

        [Fact]
        public void AlterarTrocaTelefonesEExcluirApagaAPessoa()
        {
            var fachada = CriadorFachadaPessoa.CrieFachadaPessoa();
            var pessoa = fachada.SalvarPessoa(NovaPessoa());
            pessoa.Telefones[0].Sufixo = "2000";

            fachada.AlterarPessoa(pessoa);
            Assert.Equal("(62) 3222-2000", fachada.ObtenhaPessoa(pessoa.Codigo).Telefones.Single().ToString());
            Assert.Single(fachada.ObtenhaPessoa(pessoa.Codigo).Enderecos);

            fachada.ExcluirPessoa(pessoa);
            Assert.Null(fachada.ObtenhaPessoa(pessoa.Codigo));
        }

        [Fact]
        public void PessoaJuridicaPassaPelasRegrasAntesDeSerSalva()
        {
            var fachada = CriadorFachadaPessoa.CrieFachadaPessoa();
            var pessoa = CriadorConceitosPessoa.CriePessoaJuridica();
            pessoa.Nome = "Dradarix Comércio";
            pessoa.CNPJ = 12345678000195;

            Assert.Throws<InvalidOperationException>(() => fachada.SalvarPessoa(pessoa));

            pessoa.NomeFantasia = "Dradarix";
            var lida = fachada.ObtenhaPessoa(fachada.SalvarPessoa(pessoa).Codigo);
            Assert.IsType<PessoaJuridica>(lida);
            Assert.Equal(ETipoPessoa.Juridica, lida.TipoPessoa);
            Assert.Equal("Dradarix", lida.ToString());
        }
    }
}
