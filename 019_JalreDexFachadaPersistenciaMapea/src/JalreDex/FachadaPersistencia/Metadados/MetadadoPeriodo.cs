/*
 * Maps IPeriodoRegistroAviamento onto the table tb_periodo_aviamento. The constructor passes the
 * table name to the base class, marks Codigo as the defining property, and registers one column
 * mapping per property. ObtenhaTipoDoMetadado reports the interface type this metadata describes.
 */
using System;
using SabreFramework.Enumeradores;
using SabreFramework.Persistencia.Mapeamento;
using SabreFramework.Persistencia.Mapeamento.Interfaces;
using DradaRix.PrototipoCriador.Criadores.Metadados;
using DradaRix.PrototipoCriador.Uteis.Enumeradores.Propriedades;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Interfaces.Metadados;
using JalreDex.PrototipoCriador.Uteis.Enumeradores.Propriedades;
using SabreFramework.Anotadores.Criacao;

namespace JalreDex.FachadaPersistencia.Metadados
{
    [InterfaceReferencia(typeof(IMetadadoPeriodo))]
    public class MetadadoPeriodo : MetadadoAbstrato, IMetadadoPeriodo
    {
        public MetadadoPeriodo()
            : base("tb_periodo_aviamento")
        {
            // Codigo is the defining property and is mapped just below to the key column
            // pk_periodo_aviamento.
            this.DefinidorPropriedade = EPropriedadePeriodo.Codigo;

            this.AdicioneMapeamento(EPropriedadePeriodo.Codigo, new MapaPropriedade(new MapaDeColuna("pk_periodo_aviamento", false)));
            this.AdicioneMapeamento(EPropriedadePeriodo.Inicio, new MapaPropriedade(new MapaDeColuna("data_inicio_periodo", true)));
            this.AdicioneMapeamento(EPropriedadePeriodo.Termino, new MapaPropriedade(new MapaDeColuna("data_termino_periodo", true)));
            this.AdicioneMapeamento(EPropriedadePeriodo.Nome, new MapaPropriedade(new MapaDeColuna("descricao", true)));
            // Empresa is stored in fk_empresa and carries a Constraint tying it to column codigo
            // of table empresas, resolved through the company metadata's Codigo property.
            this.AdicioneMapeamento(EPropriedadePeriodo.Empresa, new MapaPropriedade(new MapaDeColuna("fk_empresa", false), new Constraint(new MapaDeColuna("codigo", "empresas", false), CriadorMetadados.CrieMetadadoEmpresa(), EPropriedadeEmpresa.Codigo)));
        }

        public override Type ObtenhaTipoDoMetadado
        {
            get { return typeof(IPeriodoRegistroAviamento); }
        }
    }
}
