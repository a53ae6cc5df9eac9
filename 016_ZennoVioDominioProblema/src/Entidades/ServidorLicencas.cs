namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>
    /// Connection parameters of the owner system's database.
    /// </summary>
    public class ServidorLicencas
    {
        #region Metodos
        /// <summary>
        /// Returns true only when all five fields match definicaoConexao exactly; a null argument
        /// throws NullReferenceException.
        /// </summary>
        public bool VerificarConexaoProprietaria(DefinicaoConexao definicaoConexao)
        {
            //Valida se algum dos atributos que representa o Sistema Proprietário em relação ao Bando de Dados atual,
            //é diferente do atributo contido em definicaoConexao. Se for, o Sistema atual não é o Proprietário.
            if (this.BaseDados != definicaoConexao.BaseDados)
                return false;

            // The comparison is ordinal and case-sensitive, so "Host" and "host" count as
            // different servers.
            if (this.Servidor != definicaoConexao.Servidor)
                return false;

            if (this.Usuario != definicaoConexao.Usuario)
                return false;

            if (this.Senha != definicaoConexao.Senha)
                return false;

            if (this.Porta != definicaoConexao.Porta)
                return false;

            return true;
        }
        #endregion
        #region Construtores
        public ServidorLicencas()
        {
        }
        #endregion
        #region Propriedades
        public string BaseDados
        {
            get;
            set;
        }

        public string Servidor
        {
            get;
            set;
        }

        public string Usuario
        {
            get;
            set;
        }

        public string Senha
        {
            get;
            set;
        }

        public string Porta
        {
            get;
            set;
        }
        #endregion
    }
}
