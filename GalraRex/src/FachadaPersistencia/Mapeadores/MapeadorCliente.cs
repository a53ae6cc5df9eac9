/*
 * Turns rows of the cliente table into Cliente objects for MapeadorCRUD. The base class builds its
 * SELECT from the Tabela and CampoIdentificador set in the constructor and calls
 * PreencherDominioProblema once per row. Only reading is supplied here: Criar and Editar keep the
 * base behaviour, which refuses with a message, and Destruir deletes by codigo.
 */
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using GalraRex.DominioProblema.Cadastros;
using GalraRex.DominioProblema.Papel;
using SabreFramework.Persistencia.Interfaces;

namespace GalraRex.FachadaPersistencia.Mapeadores
{
    /// <summary>
    /// Mapeador dos clientes do ERP (tabela cliente), com o endereço de cobrança e a cidade.
    /// </summary>
    public class MapeadorCliente : MapeadorCRUD<Cliente>
    {
        public MapeadorCliente()
        {
            this.Tabela = "cliente";
            this.CampoIdentificador = "codigo";
        }

        protected override Cliente PreencherDominioProblema(ICursor cursor)
        {
            Cliente objeto = new Cliente();
            objeto.Codigo = cursor.ObtenhaLongo("codigo");
            objeto.Nome = cursor.ObtenhaString("nome");
            objeto.RazaoSocial = cursor.ObtenhaString("razao_social");
            objeto.CpfCnpj = cursor.ObtenhaString("cpf_cnpj");
            // Only a tipo_pessoa of "F" gives a natural person; any other value, null or empty
            // included, gives a legal person.
            bool fisica = cursor.ObtenhaString("tipo_pessoa") == "F";
            objeto.Pessoa = fisica ? (IPessoa)CriadorConceitosPessoa.CriePessoaFisica() : CriadorConceitosPessoa.CriePessoaJuridica();
            objeto.Pessoa.TipoPessoa = fisica ? ETipoPessoa.Fisica : ETipoPessoa.Juridica;
            objeto.Pessoa.EMail = cursor.ObtenhaString("email");
            // The address and city are filled in through objeto.Endereco and its Cidade, and no
            // new Endereco or Cidade is created here, so Cliente has to provide both already.
            objeto.Endereco.Cep = cursor.ObtenhaString("cep");
            objeto.Endereco.Logradouro = cursor.ObtenhaString("endereco");
            objeto.Endereco.Numero = cursor.ObtenhaString("numero");
            objeto.Endereco.Bairro = cursor.ObtenhaString("bairro");
            objeto.Endereco.Complemento = cursor.ObtenhaString("complemento");
            objeto.Endereco.Cidade.Nome = cursor.ObtenhaString("cidade");
            objeto.Endereco.Cidade.Uf = cursor.ObtenhaString("uf");
            return objeto;
        }
    }
}
