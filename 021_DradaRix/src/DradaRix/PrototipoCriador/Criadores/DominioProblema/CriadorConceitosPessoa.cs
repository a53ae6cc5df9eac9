/*
 * Static factories for person-related concepts: people, phone, e-mail, address parts, credentials,
 * seller and customer. Each is a one-line call to the inherited generic Crie with the wanted
 * interface as type argument. Only credentials differ: one overload takes no arguments, and the
 * other passes login and senha to Crie.
 */
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema.Papel;
using SabreFramework.Seguranca.Interfaces;
using SabreFramework.Utilitarios.Criadores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.PrototipoCriador.Criadores.DominioProblema
{
	public class CriadorConceitosPessoa : CriadorAbstrato
	{
		public static ITelefone CrieTelefone()
		{
			return Crie<ITelefone>();
		}
		public static IEndereco CrieEndereco()
		{
			return Crie<IEndereco>();
		}

		public static IPessoaFisica CriePessoaFisica()
		{
			return Crie<IPessoaFisica>();
		}
		public static IPessoaJuridica CriePessoaJuridica()
		{
			return Crie<IPessoaJuridica>();
		}
		public static IEstado CrieEstado()
		{
			return Crie<IEstado>();
		}
		public static IPais CriePais()
		{
			return Crie<IPais>();
		}
		public static IBairro CrieBairro()
		{
			return Crie<IBairro>();
		}
		public static ICidade CrieCidade()
		{
			return Crie<ICidade>();
		}
		/// <summary>
		/// This is the only instance factory here, so it needs an object of the class. It makes the
		/// same no-argument Crie call as the static methods.
		/// </summary>
		public ICredencial CrieCredencial()
		{
			return Crie<ICredencial>();
		}
		/// <summary>
		/// Passes login and then senha unchanged, in that order, to the argument-taking overload of
		/// Crie.
		/// </summary>
		public static ICredencial CrieCredencial(string login, string senha)
		{
			return Crie<ICredencial>(login, senha);
		}
        public static IVendedor CrieVendedor()
        {
            return Crie<IVendedor>();
        }
        public static ICliente CrieCliente()
        {
            return Crie<ICliente>();
        }
        public static IEmail CrieEmail()
        {
            return Crie<IEmail>();
        }
    }
}
