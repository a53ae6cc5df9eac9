/*
 * Property descriptors for Empresa, following the same pattern as EPropriedadeCidade. The
 * constructors forward to the base, and static getters build a fresh descriptor on each read, with
 * ids 1 to 3.
 */
using SabreFramework.Apresentacao.Pesquisa.TiposControle;
using SabreFramework.Apresentacao.Pesquisa.TiposDados;
using SabreFramework.DominioProblema.LigacaoObjetos;

namespace DradaRix.PrototipoCriador.Uteis.Enumeradores.Propriedades
{
    public class EPropriedadeEmpresa : DefinidorPropriedadeAbstrato<EPropriedadeEmpresa>
    {
        public EPropriedadeEmpresa(object id, string descricao, string propriedadeComposta, TipoAbstratoDeDados tipo) : base(id, descricao, propriedadeComposta, tipo) { }
        public EPropriedadeEmpresa(object id, string descricao, TipoAbstratoDeDados tipo) : base(id, descricao, tipo) { }
        public EPropriedadeEmpresa(object id, string descricao) : base(id, descricao) { }
        public EPropriedadeEmpresa(object id) : base(id) { }

        public static EPropriedadeEmpresa Codigo { get { return new EPropriedadeEmpresa(1, "Codigo"); } }
        public static EPropriedadeEmpresa Nome { get { return new EPropriedadeEmpresa(2, "Nome", new TipoDeDadosPadrao(new TipoControleTextBox(100), true)); } }
        /// <summary>
        /// This is the only descriptor that uses the four-argument constructor. Its descricao is
        /// Cidade and its composite path is the dotted Cidade.Nome, which names the Nome descriptor
        /// of the city; its data type matches Nome.
        /// </summary>
        public static EPropriedadeEmpresa Cidade { get { return new EPropriedadeEmpresa(3, "Cidade","Cidade.Nome", new TipoDeDadosPadrao(new TipoControleTextBox(100), true)); } }
    }
}
