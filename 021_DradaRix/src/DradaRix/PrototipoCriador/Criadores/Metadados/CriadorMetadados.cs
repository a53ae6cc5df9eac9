/*
 * Static factories for the empresa and cidade metadata interfaces, each a direct call to the
 * inherited generic Crie.
 */
using DradaRix.PrototipoCriador.Interfaces.Metadados;
using SabreFramework.Utilitarios.Criadores;

namespace DradaRix.PrototipoCriador.Criadores.Metadados
{
	public class CriadorMetadados : CriadorAbstrato
    {
   		public static IMetadadoEmpresa CrieMetadadoEmpresa()
   		{
   			return Crie<IMetadadoEmpresa>();
   		}


   		public static IMetadadoCidade CrieMetadadoCidade()
   		{
   			return Crie<IMetadadoCidade>();
   		}

	}
}
