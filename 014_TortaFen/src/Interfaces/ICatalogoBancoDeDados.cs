/*
 * Screen contract read and written by ControladorCatalogoBancoDeDados, whose ToModel and ToView
 * copy every field here.
 */
using System.Windows.Forms;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Enumeradores.Persistencia;

namespace TortaFen.Interfaces
{
    public interface ICatalogoBancoDeDados: ITela
    {
        string Identificador {get;set;}
        string Descricao {get;set;}
        string Usuario {get;set;}
        string Senha {get;set;}
        /// <summary>
        /// Nome holds the database name, which the controller maps to NomeBaseDados.
        /// </summary>
        string Nome {get;set;}
        string Servidor {get;set;}
        string Porta {get;set;}
        EnumeradorProvedorBancoDados Provedor {get;set;}
        EnumeradorBaseDados Banco {get;set;}
        
        /// <summary>
        /// The controller binds a List&lt;IBancoDados&gt; here and edits it through Position,
        /// Contains, Add and RemoveCurrent.
        /// </summary>
        BindingSource BancosCatalogados {get;}

        string MetaData {get;set;}

        void InicieInformacoes();
        void GravarXML();
    }
}
