/*
 * This test round-trips a physical person through the person facade. NovaPessoa builds the person
 * in memory with one address in seeded city 9001 and one phone. SalvarPessoa stores it and returns
 * it with its code, and the person is then read back by code, by address and by name. A random
 * six-character suffix keeps the name unique, so the name search can expect one hit although
 * earlier runs' people stay in the table.
 */
using System;
using System.Linq;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using Xunit;

namespace DradaRix.Tests
{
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
            // The CPF is held as a number; 12345678909 reads back formatted as "123.456.789-09".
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
            // The blank between ", ," comes from an address field NovaPessoa leaves unset.
            Assert.Equal("Rua 10, Nº 250, , Bairro: Setor Oeste, CEP: 74000000, Cidade: Goiânia - GO", lida.Enderecos.Single().ToString());
            // ObtenhaEndereco is given the address object returned by the save and must resolve to
            // the same stored address code.
            Assert.Equal(lida.Enderecos[0].Codigo, CriadorFachadaEndereco.CrieFachadaEndereco().ObtenhaEndereco(salva.Enderecos[0]).Codigo);
            Assert.Equal(salva.Codigo, fachada.ObtenhaPessoas(salva.Nome, EFiltrosPesquisa.Nome).Single().Codigo);
        }
    }
}
