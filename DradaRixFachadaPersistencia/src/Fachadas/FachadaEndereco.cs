/*
 * Serves address lookups, turning the callers' loosely typed argument arrays into the typed arrays
 * MapeadorEndereco expects. FachadaEndereco drops null items and picks arguments out by their
 * type. FachadaCidade covers cities by code or by name and state, plus the Setec municipality
 * table. FachadaEstado finds a state by its abbreviation. None of the classes keeps state beyond
 * its mapper.
 */
using System.Collections.Generic;
using System.Linq;
using DradaRix.FachadaPersistencia.Mapeadores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;

namespace DradaRix.FachadaPersistencia.Fachadas
{
    [InterfaceReferencia(typeof(IFachadaEndereco))]
    public class FachadaEndereco : IFachadaEndereco
    {
        private readonly MapeadorEndereco mapeador = new MapeadorEndereco();

        /// <summary>The stored address with the given one's code; null when there is none.</summary>
        public IEndereco ObtenhaEndereco(IEndereco endereco)
        {
            // Only the code is read, so endereco itself must not be null.
            return mapeador.ObtenhaEndereco(endereco.Codigo);
        }

        public IList<IPais> ObtenhaPaises()
        {
            return mapeador.ObtenhaPaises();
        }

        public IList<IEstado> ObtenhaEstados(params IPais[] args)
        {
            // Nulls are removed first, and with no countries left every state is returned.
            return mapeador.ObtenhaEstados(args.Where(p => p != null).ToArray());
        }

        public IList<ICidade> ObtenhaCidades(params IEstado[] args)
        {
            return mapeador.ObtenhaCidades(args.Where(e => e != null).ToArray());
        }

        /// <summary>args: the beginning of the street (string), districts (IBairro) and cities (ICidade).</summary>
        public IList<IEndereco> ObtenhaEnderecos(params object[] args)
        {
            // Only the first string is used and arguments of any other type are ignored. E.g.
            // ("Rua A", bairro) gives the streets beginning with "Rua A" in that district, in any
            // city.
            return mapeador.ObtenhaEnderecos(args.OfType<string>().FirstOrDefault(), args.OfType<IBairro>().ToArray(), args.OfType<ICidade>().ToArray());
        }

        /// <summary>args: the cities (ICidade) whose districts are wanted.</summary>
        public IList<IBairro> ObtenhaBairros(params object[] args)
        {
            // With no cities among args, the districts of every city are returned.
            return mapeador.ObtenhaBairros(args.OfType<ICidade>().ToArray());
        }

        public IList<ITelefone> ObtenhaTelefones(params ITelefone[] args)
        {
            // Phones are read again by their codes, so the result holds the stored values in code
            // order and drops codes with no row.
            return mapeador.ObtenhaTelefones(args.Where(t => t != null).Select(t => t.Codigo).ToArray());
        }
    }

    [InterfaceReferencia(typeof(IFachadaCidade))]
    public class FachadaCidade : IFachadaCidade
    {
        private readonly MapeadorEndereco mapeador = new MapeadorEndereco();

        public ICidade ObtenhaCidadePorCidadeEstado(string cidade, string UF)
        {
            // The name and the UF are compared without regard to case.
            return mapeador.ObtenhaCidade(cidade, UF);
        }

        public ICidade ObtenhaCidade(long codigo)
        {
            return mapeador.ObtenhaCidade(codigo);
        }

        public IList<IMunicipioSetec> ObtenhaListaMunicipiosSetec()
        {
            return mapeador.ObtenhaMunicipiosSetec();
        }

        public void AtualizeCodigoMunicipioSetec()
        {
            // Rewrites the Setec code of every city that matches a municipality by name and state.
            mapeador.AtualizeCodigoMunicipioSetec();
        }
    }

    [InterfaceReferencia(typeof(IFachadaEstado))]
    public class FachadaEstado : IFachadaEstado
    {
        public IEstado ObtenhaEstado(string UF)
        {
            return new MapeadorEndereco().ObtenhaEstado(UF);
        }
    }
}
