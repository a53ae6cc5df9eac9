/*
 * Holds two mappers built on MapeadorCRUD: MapeadorEndereco reads and writes tb_endereco rows, and
 * MapeadorCidade only reads cadastro_cidades rows. Reading an address looks up its city through a
 * new MapeadorCidade, which costs one extra query per address. Writes build a dictionary from
 * column to value that MapeadorCRUD sends as parameters. On insert the new pk_endereco comes back
 * in CodigoRegistro. An update that matches no row fails, and any exception also becomes a failed
 * Retorno.
 */
using GalraRex.DominioProblema.Cadastros;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using System.Collections.Generic;

namespace GalraRex.FachadaPersistencia.Mapeadores
{
    /// <summary>
    /// Mapeador dos endereços (tabela tb_endereco); a cidade é opcional (fk_cidade nula).
    /// </summary>
    public class MapeadorEndereco : MapeadorCRUD<Endereco>
    {
        public MapeadorEndereco()
        {
            this.Tabela = "tb_endereco";
            this.CampoIdentificador = "pk_endereco";
        }

        public override Retorno Criar(Endereco objeto)
        {
            return this.CriarRegistro(Campos(objeto));
        }

        public override Retorno Editar(Endereco objeto)
        {
            // The update targets objeto.Codigo; a Codigo of 0, or one with no stored row, fails
            // with the "no row affected" message.
            return this.EditarRegistro(Campos(objeto), objeto.Codigo);
        }

        protected override Endereco PreencherDominioProblema(ICursor cursor)
        {
            Endereco objeto = new Endereco();
            objeto.Codigo = cursor.ObtenhaLongo("pk_endereco");
            objeto.Cep = cursor.ObtenhaString("cep");
            objeto.Logradouro = cursor.ObtenhaString("logradouro");
            objeto.Numero = cursor.ObtenhaString("numero");
            objeto.Bairro = cursor.ObtenhaString("bairro");
            objeto.Complemento = cursor.ObtenhaString("complemento");
            // MapeadorCidade.ObterRegistro gives null when no city has the stored code, and the
            // address then keeps a null Cidade.
            objeto.Cidade = new MapeadorCidade().ObterRegistro(cursor.ObtenhaLongo("fk_cidade"));
            return objeto;
        }

        /// <summary>
        /// A Cidade that is null or has a Codigo of 0 or below is passed as a null fk_cidade. For
        /// example, Cidade.Codigo 0 sends null rather than 0.
        /// </summary>
        private static Dictionary<string, object> Campos(Endereco objeto)
        {
            return new Dictionary<string, object>
            {
                { "cep", objeto.Cep }, { "logradouro", objeto.Logradouro }, { "numero", objeto.Numero },
                { "bairro", objeto.Bairro }, { "complemento", objeto.Complemento },
                { "fk_cidade", objeto.Cidade != null && objeto.Cidade.Codigo > 0 ? (object)objeto.Cidade.Codigo : null }
            };
        }
    }

    /// <summary>
    /// Leitura do cadastro de cidades (tabela cadastro_cidades).
    /// </summary>
    public class MapeadorCidade : MapeadorCRUD<Cidade>
    {
        /// <summary>
        /// Keyed by the codigo column. Criar and Editar are not overridden, so writing cities
        /// through this mapper is refused by MapeadorCRUD.
        /// </summary>
        public MapeadorCidade()
        {
            this.Tabela = "cadastro_cidades";
            this.CampoIdentificador = "codigo";
        }

        protected override Cidade PreencherDominioProblema(ICursor cursor)
        {
            Cidade objeto = new Cidade();
            objeto.Codigo = cursor.ObtenhaLongo("codigo");
            objeto.Nome = cursor.ObtenhaString("cidade");
            objeto.Uf = cursor.ObtenhaString("estado");
            objeto.NomeUf = cursor.ObtenhaString("descricao_uf");
            objeto.Cep = cursor.ObtenhaString("cep");
            objeto.Ddd = cursor.ObtenhaString("ddd");
            objeto.Distancia = cursor.ObtenhaDouble("distancia");
            objeto.CodigoEmpresa = cursor.ObtenhaLongo("empresa");
            objeto.DataCadastro = cursor.ObtenhaData("data_cadastro");
            objeto.DataAlteracao = cursor.ObtenhaData("data_alteracao");
            objeto.CodigoMunicipio = cursor.ObtenhaLongo("codigo_municipio");
            objeto.CodigoPais = cursor.ObtenhaInteiro("codigo_pais");
            objeto.Inativo = cursor.ObtenhaInteiro("inativo");
            objeto.CodigoMunicipioSetec = cursor.ObtenhaString("codigo_municipio_setec");
            return objeto;
        }
    }
}
