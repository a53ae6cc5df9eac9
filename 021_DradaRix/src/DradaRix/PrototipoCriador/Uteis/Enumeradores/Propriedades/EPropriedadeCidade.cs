/*
 * Defines the Cidade property descriptors on the self-typed DefinidorPropriedadeAbstrato base, and
 * the four constructors just forward to the matching base overloads. Each static property builds a
 * new instance on every read, so two reads never yield the same reference.
 */
using SabreFramework.Apresentacao.Pesquisa.TiposControle;
using SabreFramework.Apresentacao.Pesquisa.TiposDados;
using SabreFramework.DominioProblema.LigacaoObjetos;

namespace DradaRix.PrototipoCriador.Uteis.Enumeradores.Propriedades
{
    public class EPropriedadeCidade : DefinidorPropriedadeAbstrato<EPropriedadeCidade>
    {
        public EPropriedadeCidade(object id, string descricao, string propriedadeComposta, TipoAbstratoDeDados tipo) : base(id, descricao, propriedadeComposta, tipo) { }
        public EPropriedadeCidade(object id, string descricao, TipoAbstratoDeDados tipo) : base(id, descricao, tipo) { }
        public EPropriedadeCidade(object id, string descricao) : base(id, descricao) { }
        public EPropriedadeCidade(object id) : base(id) { }

        public static EPropriedadeCidade Codigo { get { return new EPropriedadeCidade(1, "Codigo"); } }
        /// <summary>
        /// Unlike Codigo, Nome carries a data type: a TipoDeDadosPadrao wrapping a
        /// TipoControleTextBox, built with the same arguments as EPropriedadeEmpresa.Nome.
        /// </summary>
        public static EPropriedadeCidade Nome { get { return new EPropriedadeCidade(2, "Nome", new TipoDeDadosPadrao(new TipoControleTextBox(100), true)); } }
    }
}
