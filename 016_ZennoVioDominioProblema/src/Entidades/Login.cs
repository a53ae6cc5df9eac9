using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>
    /// Session data carried after login: connection, user identity, module licences and user level.
    /// </summary>
    public class Login
    {
        #region Propriedades
        //Propriedade com os dados de acesso ao banco de dados principal.
        public DefinicaoConexao BancoDados { get; set; }
        /// <summary>
        /// Propriedade para guardar o Código do usuário no banco de dados.
        /// </summary>
        public string CodigoUsuario { get; set; }
        /// <summary>
        /// Login do usuário
        /// </summary>
        public string Usuario
        {
            get;
            set;
        }
        /// <summary>
        /// Senha do usuário
        /// </summary>
        public string Senha
        {
            get;
            set;
        }

        /// <summary>
        /// Licenças permitidas para os Módulos de Uso
        /// </summary>
        public List<LicencaModulo> Licencas
        {
            // Not initialised, so it is null until a caller assigns a list.
            get;
            set;
        }

        /// <summary>
        /// Guarda a informação se o usuário é Proprietário ou Funcionário
        /// </summary>
        public bool ModoProprietario { get; set; }

        /// <summary>
        /// Guarda o nível do usuário.
        /// </summary>
        public long NivelUsuario { get; set; }
        #endregion
    }
}
