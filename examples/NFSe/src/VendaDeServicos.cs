/*
 * Builds a sale: two service items from a provider company, through an intermediary, to a client
 * taker, all placed in a city filled as Goiânia. Each Servico call adds an item and returns its
 * value, so the constructor sums the prices while creating the items. Only the ISS rate of 5 is
 * kept on each item, not its price. The totals come from that sum: 150 + 250 = 400, ISS 400 × 5 /
 * 100 = 20, PIS 400 × 0.65 / 100 = 2.6, COFINS 400 × 3 / 100 = 12.
 */
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using GalraRex.DominioProblema.Logistica;
using GalraRex.DominioProblema.Movimentacao;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace ExemploNFSe
{
    /// <summary>
    /// A sale as the host's sales screen leaves it: two services (150.00 and 250.00, ISS at 5%)
    /// from a provider in Goiânia to a taker, with its totals: 400.00, ISS 20.00, PIS (0.65%)
    /// 2.60 and COFINS (3%) 12.00.
    /// </summary>
    public class VendaDeServicos
    {
        /// <summary>
        /// Both fields are public and read-only, so the caller passes the sale and its items to the
        /// NFS-e issuer.
        /// </summary>
        public readonly IVenda Venda = new Venda();
        public readonly List<IItemMovimentacao> Servicos = new List<IItemMovimentacao>();

        public VendaDeServicos(long numero, string cpfCnpjTomador, EIncidenciaTributaria incidencia)
        {
            double total = Servico("Consultoria em sistemas", "010701", 150.00) + Servico("Instalação de rede", "140601", 250.00);

            Venda.Empresa = Empresa("Sabre Serviços Ltda", "11222333000181", "1234567");
            // The incidence is set on the provider after Empresa has built it.
            Venda.Empresa.IncidenciaTributaria = incidencia;
            // The intermediary is built like the provider, but with an empty municipal
            // registration.
            Venda.Intermediario = Empresa("Agência Intermediária Ltda", "44556677000186", "");
            Venda.Cliente = Cliente(cpfCnpjTomador);
            // The number becomes the RPS number.
            Venda.NumeroNota = numero;
            Venda.SerieNota = "A1";
            Venda.ValorTotal = total;
            // The calculation base equals the total, with no deductions.
            Venda.BaseCalculo = total;
            Venda.ValorIss = total * 5 / 100;
            Venda.ValorPis = total * 0.65 / 100;
            Venda.ValorCofins = total * 3 / 100;
        }

        double Servico(string descricao, string codigoTributacao, double valor)
        {
            // The tax code serves as both the product code and its fiscal coding.
            Servicos.Add(new ItemMovimentacao { Produto = new Produto { Codigo = codigoTributacao, Descricao = descricao, CodificacaoFiscal = codigoTributacao }, PorcentagemIssIcms = 5 });
            return valor;
        }

        /// <summary>
        /// Used for the provider and the intermediary; each call builds a fresh company with the
        /// same contact and address data.
        /// </summary>
        static IEmpresa Empresa(string nome, string cnpj, string inscricaoMunicipal)
        {
            IEmpresa empresa = CriadorConceitosEmpresa.CrieEmpresa();
            // The chained assignment makes the trade name equal to the name.
            empresa.Nome = empresa.NomeFantasia = nome;
            empresa.Cnpj = cnpj;
            empresa.InscricaoMunicipal = inscricaoMunicipal;
            empresa.CodigoCnae = "6209100";
            empresa.Telefone = "(62) 3222-1000";
            empresa.Email = "nfse@sabre.example";
            empresa.Endereco = "Rua 10";
            empresa.NumeroEndereco = "250";
            empresa.Bairro = "Setor Oeste";
            empresa.Cep = "74120020";
            empresa.Cidade = Goiania();
            return empresa;
        }

        /// <summary>
        /// The phone and address are added to the collections of the person the factory created
        /// inside the client.
        /// </summary>
        static ICliente Cliente(string cpfCnpj)
        {
            ICliente cliente = CriadorConceitosPessoa.CrieCliente();
            cliente.Nome = "Cliente Tomador S/A";
            cliente.CpfCnpj = cpfCnpj;
            cliente.InscricaoMunicipal = "7654321";
            cliente.Cidade = Goiania();
            cliente.Pessoa.EMail = "compras@cliente.example";
            ITelefone telefone = CriadorConceitosPessoa.CrieTelefone();
            telefone.DDD = "62";
            telefone.Prefixo = "3333";
            telefone.Sufixo = "4444";
            cliente.Pessoa.Telefones.Add(telefone);
            IEndereco endereco = CriadorConceitosPessoa.CrieEndereco();
            endereco.Logradouro = "Avenida Goiás";
            endereco.Numero = 1200;
            endereco.Complemento = "Sala 3";
            endereco.CEP = "74005010";
            endereco.Bairro.Descricao = "Centro";
            cliente.Pessoa.Enderecos.Add(endereco);
            return cliente;
        }

        /// <summary>
        /// Each call builds a new city, so the provider, the intermediary and the client never
        /// share an instance.
        /// </summary>
        static ICidade Goiania()
        {
            ICidade cidade = CriadorConceitosPessoa.CrieCidade();
            cidade.Nome = "Goiânia";
            cidade.CodigoMunicipioIbge = "5208707";
            cidade.Estado.Sigla = "GO";
            cidade.Estado.Pais.CodigoPaisBacen = "01058";
            return cidade;
        }
    }
}
