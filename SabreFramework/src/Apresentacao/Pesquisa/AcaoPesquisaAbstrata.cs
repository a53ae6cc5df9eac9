using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SabreFramework.DominioProblema.LigacaoObjetos;
using SabreFramework.Fachadas.Interfaces;
using SabreFramework.Persistencia.Mapeamento.Interfaces;
using SabreFramework.Utilitarios.Criadores;

namespace SabreFramework.Apresentacao.Pesquisa
{
    /// <summary>
    /// A search over the type that a metadata interface describes: its filters (ObjetoPesquisaFiltro)
    /// and the search facade that runs them. The metadata and the facade are made by the creators.
    /// </summary>
    public abstract class AcaoPesquisaAbstrata
    {
        private readonly List<ObjetoPesquisaFiltro> objetosPesquisa = new List<ObjetoPesquisaFiltro>();

        protected AcaoPesquisaAbstrata(Type tipoMetadado, string identificador)
        {
            TipoMetadado = tipoMetadado;
            Identificador = identificador;
        }

        public Type TipoMetadado { get; private set; }
        public string Identificador { get; private set; }
        public abstract Type FachadaPesquisa { get; }

        public IList<ObjetoPesquisaFiltro> ObjetosPesquisa
        {
            get { return objetosPesquisa.AsReadOnly(); }
        }

        public void AdicioneObjetoPesquisa(ObjetoPesquisaFiltro objetoPesquisa)
        {
            objetosPesquisa.Add(objetoPesquisa);
        }

        public IMetadado ObtenhaMetadado()
        {
            return (IMetadado)CriadorPesquisa.Crie(TipoMetadado);
        }

        /// <summary>Runs the search: the rows whose property, under the filter's operator, matches valor.</summary>
        public DataTable Pesquise(ObjetoPesquisaFiltro filtro, string valor)
        {
            return ((IFachadaPesquisa)CriadorPesquisa.Crie(FachadaPesquisa)).Pesquise(this, filtro, valor);
        }

        private class CriadorPesquisa : CriadorAbstrato
        {
            public static object Crie(Type tipo)
            {
                return typeof(CriadorAbstrato).GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                    .Single(m => m.Name == "Crie" && m.IsGenericMethodDefinition).MakeGenericMethod(tipo).Invoke(null, new object[] { new object[0] });
            }
        }
    }

    /// <summary>
    /// One filter of a search: the property, and either the SQL operator ("= ?", "LIKE '?%'") where ?
    /// stands for the typed value, or a search of the referenced type (AcaoPesquisa).
    /// </summary>
    public class ObjetoPesquisaFiltro
    {
        public ObjetoPesquisaFiltro(string identificador, IDefinidorPropriedade propriedade, string operador, bool visivel)
        {
            Identificador = identificador;
            Propriedade = propriedade;
            Operador = operador;
            Visivel = visivel;
        }

        public ObjetoPesquisaFiltro(string identificador, IDefinidorPropriedade propriedade, AcaoPesquisaAbstrata acaoPesquisa)
            : this(identificador, propriedade, null, true)
        {
            AcaoPesquisa = acaoPesquisa;
        }

        public string Identificador { get; private set; }
        public IDefinidorPropriedade Propriedade { get; private set; }
        public string Operador { get; private set; }
        public bool Visivel { get; private set; }
        public AcaoPesquisaAbstrata AcaoPesquisa { get; private set; }

        public override string ToString()
        {
            return Propriedade.Descricao;
        }
    }
}
