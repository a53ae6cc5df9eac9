/*
 * Checks two framework pieces. The first is a creator that resolves an interface to the class
 * marked with InterfaceReferencia for it, and for a class also marked Singleton keeps one instance
 * until it is released. The second is an enumerator base whose items are looked up and compared by
 * the number in their id, whatever integer type that id was given.
 */
using System;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Enumeradores;
using SabreFramework.Utilitarios.Criadores;
using Xunit;

namespace SabreFramework.Tests
{
    public interface IServicoDeTeste { }

    public interface IServicoUnico { }

    public interface IServicoSemClasse { }

    [InterfaceReferencia(typeof(IServicoDeTeste))]
    public class ServicoDeTeste : IServicoDeTeste { }

    [Singleton]
    [InterfaceReferencia(typeof(IServicoUnico))]
    public class ServicoUnico : IServicoUnico { }

    /// <summary>
    /// Gives the test access to the static Crie and Libere of CriadorAbstrato through public
    /// wrappers.
    /// </summary>
    public class CriadorDeTeste : CriadorAbstrato
    {
        public static T Faca<T>() { return Crie<T>(); }
        public static void Solte<T>() { Libere<T>(); }
    }

    public class ESituacaoTeste : EnumeradorAbstrato<ESituacaoTeste>
    {
        private ESituacaoTeste(object id, string descricao) : base(id, descricao) { }

        /// <summary>
        /// Aberto gets a long id and Fechado an int id, and each getter builds a new instance, so
        /// the equality checks below hold only if items compare by id value rather than by
        /// reference or id type.
        /// </summary>
        public static ESituacaoTeste Aberto { get { return new ESituacaoTeste(1L, "ABERTO"); } }
        public static ESituacaoTeste Fechado { get { return new ESituacaoTeste(2, "FECHADO"); } }
    }

    public class CriacaoTests
    {
        [Fact]
        public void CrieAchaAClasseMarcadaESingletonGuardaUmaInstancia()
        {
            Assert.IsType<ServicoDeTeste>(CriadorDeTeste.Faca<IServicoDeTeste>());
            // Without Singleton, each call builds a separate instance of the marked class.
            Assert.NotSame(CriadorDeTeste.Faca<IServicoDeTeste>(), CriadorDeTeste.Faca<IServicoDeTeste>());

            var unico = CriadorDeTeste.Faca<IServicoUnico>();
            Assert.Same(unico, CriadorDeTeste.Faca<IServicoUnico>());
            // Releasing the singleton makes the next request build a new instance instead of
            // returning the kept one.
            CriadorDeTeste.Solte<IServicoUnico>();
            Assert.NotSame(unico, CriadorDeTeste.Faca<IServicoUnico>());

            // An interface that no class names in InterfaceReferencia cannot be resolved, and the
            // request throws.
            Assert.Throws<InvalidOperationException>(() => CriadorDeTeste.Faca<IServicoSemClasse>());
        }

        [Fact]
        public void EnumeradorComparaPeloNumeroDoId()
        {
            // A short 1 finds the item whose id was given as a long 1.
            Assert.Equal(ESituacaoTeste.Aberto, ESituacaoTeste.ObtenhaItem((short)1));
            Assert.True(ESituacaoTeste.Fechado == ESituacaoTeste.ObtenhaItem(2L));
            // With no item whose id is 3, the lookup returns null rather than throwing.
            Assert.Null(ESituacaoTeste.ObtenhaItem(3));
            Assert.Equal(2, ESituacaoTeste.ObtenhaTodos().Count);
            Assert.True(ESituacaoTeste.IsNull(null));
        }
    }
}
