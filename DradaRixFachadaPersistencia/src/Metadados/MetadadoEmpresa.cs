/*
 * Describes how the empresas and cadastro_cidades tables map onto the IEmpresa and ICidade
 * properties, as metadata for the persistence layer. Each class names its table, makes Codigo the
 * defining property and maps each property to a column. The company's Cidade is stored in
 * codigocidade and is linked through a constraint to cadastro_cidades.codigo, using the city
 * metadata.
 */
using System;
using DradaRix.PrototipoCriador.Criadores.Metadados;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Metadados;
using DradaRix.PrototipoCriador.Uteis.Enumeradores.Propriedades;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Persistencia.Mapeamento;

namespace DradaRix.FachadaPersistencia.Metadados
{
    [InterfaceReferencia(typeof(IMetadadoEmpresa))]
    public class MetadadoEmpresa : MetadadoAbstrato, IMetadadoEmpresa
    {
        public MetadadoEmpresa()
            : base("empresas")
        {
            this.DefinidorPropriedade = EPropriedadeEmpresa.Codigo;

            this.AdicioneMapeamento(EPropriedadeEmpresa.Codigo, new MapaPropriedade(new MapaDeColuna("codigo", false)));
            this.AdicioneMapeamento(EPropriedadeEmpresa.Nome, new MapaPropriedade(new MapaDeColuna("nome", true)));
            // The city is linked by its code: codigocidade refers to codigo in cadastro_cidades,
            // described by the city metadata from CriadorMetadados and keyed by
            // EPropriedadeCidade.Codigo.
            this.AdicioneMapeamento(EPropriedadeEmpresa.Cidade, new MapaPropriedade(new MapaDeColuna("codigocidade", true), new Constraint(new MapaDeColuna("codigo", "cadastro_cidades", false), CriadorMetadados.CrieMetadadoCidade(), EPropriedadeCidade.Codigo)));
        }

        public override Type ObtenhaTipoDoMetadado
        {
            get { return typeof(IEmpresa); }
        }
    }

    [InterfaceReferencia(typeof(IMetadadoCidade))]
    public class MetadadoCidade : MetadadoAbstrato, IMetadadoCidade
    {
        public MetadadoCidade()
            : base("cadastro_cidades")
        {
            this.DefinidorPropriedade = EPropriedadeCidade.Codigo;

            this.AdicioneMapeamento(EPropriedadeCidade.Codigo, new MapaPropriedade(new MapaDeColuna("codigo", false)));
            // The city's Nome property lives in the column named cidade, not nome.
            this.AdicioneMapeamento(EPropriedadeCidade.Nome, new MapaPropriedade(new MapaDeColuna("cidade", true)));
        }

        public override Type ObtenhaTipoDoMetadado
        {
            get { return typeof(ICidade); }
        }
    }
}
