/*
 * Holds the settings for one database connection: identifier, description, database, server, user,
 * Senha and port as strings, plus Master and TipoConexao as plain integers whose values are not
 * checked here.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Entidades
{
    public class DefinicaoConexao
    {
        public string Identificador { get; set; }
        public string Descricao { get; set; }
        public string BaseDados { get; set; }       
        public string Servidor { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public string Porta { get; set; }
        public int Master { get; set; }        
        public int TipoConexao { get; set; }
       
    }
}
