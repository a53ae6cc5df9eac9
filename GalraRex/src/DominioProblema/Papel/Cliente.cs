using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.DominioProblema.Cadastros;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Anotadores.Criacao;

namespace GalraRex.DominioProblema.Papel
{
    /// <summary>
    /// Cliente do ERP (tabela cliente): o pagador dos boletos, com a pessoa (tipo e e-mail) e o
    /// endereço de cobrança.
    /// </summary>
    [InterfaceReferencia(typeof(ICliente))]
    public class Cliente : ICliente
    {
        private IPessoa pessoa;

        public Cliente()
        {
            Endereco = new Endereco();
        }

        public long Codigo { get; set; }
        public string Nome { get; set; }
        public string RazaoSocial { get; set; }
        public string CpfCnpj { get; set; }
        public string InscricaoMunicipal { get; set; }
        public ICidade Cidade { get; set; }
        public Endereco Endereco { get; set; }

        /// <summary>A pessoa do cliente; criada (jurídica) no primeiro uso.</summary>
        public IPessoa Pessoa
        {
            get { return pessoa ?? (pessoa = CriadorConceitosPessoa.CriePessoaJuridica()); }
            set { pessoa = value; }
        }
    }
}
