/*
 * Adds one connection entry to the stored database catalog, fixed to PostgreSql with the Npgsql
 * provider. GravarConexaoBancoDados builds the entry and encrypts user, password, port, database
 * name and server with UtilitarioDeCriptografia.Cifrar. GravarXML then loads the current catalog,
 * appends the entry and saves the whole list back.
 */
using System.Collections.Generic;
using TortaFen.Interfaces;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Persistencia;
using SabreFramework.Utilitarios;

namespace TortaFen.Controladores
{
    public class ControladorConfiguracaoBancoDados : IControladorConfiguracaoBancoDados
    {
        private IBancoDados bancoDados;
        private IList<IBancoDados> listaBancoDados;

        #region IControladorConfiguracaoBancoDados Members

        public ControladorConfiguracaoBancoDados()
        {
            listaBancoDados = new List<IBancoDados>();
        }

        public void GravarConexaoBancoDados(string identificador, string nome, string usuario, string senha, string servidor, string porta)
        {
            bancoDados = new BancoDados();
            bancoDados.Identificador = identificador;
            bancoDados.Descricao = nome;
            bancoDados.Banco = SabreFramework.Enumeradores.Persistencia.EnumeradorBaseDados.PostgreSql;
            bancoDados.Provider = SabreFramework.Enumeradores.Persistencia.EnumeradorProvedorBancoDados.Npgsql;
            bancoDados.Senha = UtilitarioDeCriptografia.Cifrar(senha);
            bancoDados.Porta = UtilitarioDeCriptografia.Cifrar(porta);
            // The same nome fills both Descricao, kept plain, and the encrypted NomeBaseDados.
            bancoDados.NomeBaseDados = UtilitarioDeCriptografia.Cifrar(nome);
            bancoDados.Metadata = "";
            bancoDados.Servidor = UtilitarioDeCriptografia.Cifrar(servidor);
            bancoDados.Usuario = UtilitarioDeCriptografia.Cifrar(usuario);
            GravarXML();
        }

        #endregion

        private void GravarIdentificadorBancoDadosGalraRex(string identificador)
        {
        }

        private void GravarIdentificadorBancoDadosDradaRix(string identificador)
        {
        }

        private void GravarXML()
        {
            // Replaces the list built in the constructor with the catalog as currently stored.
            // Nothing checks for an existing identifier, so saving the same identificador twice
            // gives two entries.
            listaBancoDados = CatalogoBancoDados.ObtenhaCatalogoBancoDados();
            listaBancoDados.Add(bancoDados);
            CatalogoBancoDados.SalvarCatalogoBancoDados(listaBancoDados);
        }
    }
}
