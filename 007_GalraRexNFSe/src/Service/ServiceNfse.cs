/*
 * Builds an NFS-e domain object from a sale and its service items as soon as it is constructed.
 * The constructor captures provider, intermediary, customer, items and sale, then
 * PreenchaDominioNfse runs the fill steps in a fixed order. Most steps build a fresh part and hang
 * it on the shared _declaracaoPrestacaoServico, while others write straight into _nfse.InfNfse,
 * _identificacaoOrgaoGerador or _identificacaoNfse. After filling, the constructor links the
 * declaration and generating-body objects into _nfse.InfNfse; IdentificacaoNfse stays apart and is
 * read through its own property.
 */
using System;
using System.Collections.Generic;
using GalraRex.NFSe.DominioProblema;
using GalraRex.NFSe.Enumeradores;
using LandaTo.Adapter.Enumeradores;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using DadosConstrucaoCivil = GalraRex.NFSe.DominioProblema.DadosConstrucaoCivil;
using DadosServico = GalraRex.NFSe.DominioProblema.DadosServico;
using DadosPrestador = GalraRex.NFSe.DominioProblema.DadosPrestador;
using DadosTomador = GalraRex.NFSe.DominioProblema.DadosTomador;
using DadosIntermediario = GalraRex.NFSe.DominioProblema.DadosIntermediario;
using Nfse = GalraRex.NFSe.DominioProblema.Nfse;
using InfRps = GalraRex.NFSe.DominioProblema.InfRps;

namespace GalraRex.NFSe.Service
{
    public class ServiceNfse
    {
        /// <summary>
        /// Inputs captured once by the constructor; each fill step reads them, so the ones a step
        /// uses must be non-null.
        /// </summary>
        private IEmpresa _prestador;
        private IEmpresa _intermediario;
        private ICliente _tomador;
        private List<IItemMovimentacao> _servicos;
        private IVenda _notaFiscal;

        /// <summary>
        /// Output objects: the declaration is filled on its own and only linked into _nfse.InfNfse
        /// at the end of the constructor.
        /// </summary>
        private Nfse _nfse = new Nfse();
        private DeclaracaoPrestacaoServico _declaracaoPrestacaoServico = new DeclaracaoPrestacaoServico();
        private IdentificacaoNfse _identificacaoNfse = new IdentificacaoNfse();
        private IdentificacaoOrgaoGerador _identificacaoOrgaoGerador = new IdentificacaoOrgaoGerador();

        /// <summary>
        /// Fill steps write through this property, so a Nfse assigned later does not carry the data
        /// filled during construction.
        /// </summary>
        public Nfse Nfse
        {
            get { return _nfse; }
            set { _nfse = value; }
        }

        /// <summary>
        /// Filled from the provider and the sale number but never linked into _nfse, so callers
        /// read it here.
        /// </summary>
        public IdentificacaoNfse IdentificacaoNfse
        {
            get { return _identificacaoNfse; }
            set { _identificacaoNfse = value; }
        }

        /// <summary>
        /// Needs notaFiscal with non-null Empresa, Cliente and Intermediario, and at least one item
        /// in servicosS, because the fill steps dereference these and read index 0; a failure there
        /// throws out of the constructor.
        /// </summary>
        public ServiceNfse(List<IItemMovimentacao> servicosS, IVenda notaFiscal)
        {
            _prestador = notaFiscal.Empresa;
            _intermediario = notaFiscal.Intermediario;
            _tomador = notaFiscal.Cliente;
            _servicos = servicosS;
            _notaFiscal = notaFiscal;
            PreenchaDominioNfse();

            // Linking replaces the empty instances InfNfse built for itself; since these are
            // references, everything filled above becomes reachable through Nfse.
            _nfse.InfNfse.DeclaracaoPrestacaoServico = _declaracaoPrestacaoServico;
            _nfse.InfNfse.IdentificacaoOrgaoGerador = _identificacaoOrgaoGerador;

        }

        /// <summary>
        /// Each step assigns different members, so no step overwrites another's result.
        /// </summary>
        private void PreenchaDominioNfse()
        {
            PreenchaServico();
            PreenchaTomador();
            PreenchaRps();
            PreenchaPrestador();
            PreenchaIntermediario();
            PreenchaDadosConstrucaoCivil();
            PreenchaNfse();
            PreenchaInformacoesNfse();
            PreenchaInformacoesDeclaracao();
            PreenchaIdentificacaoNfse();
            PreenchaValoresNFse();
            PreenchaInformacoesOrgaoGeradorNfse();

        }

        private void PreenchaNfse()
        {
            // Signature and version are left as empty strings.
            Nfse.Assinatura = "";
            Nfse.Versao = "";
        }

        private void PreenchaInformacoesNfse()
        {
            // The NFS-e Id stays empty; only the declaration gets an Id, taken from the sale
            // number.
            Nfse.InfNfse.Id = "";
        }

        private void PreenchaInformacoesDeclaracao()
        {
            // For NumeroNota 123 the Id is "123", the same text used for the RPS number and
            // IdentificacaoNfse.Numero.
            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Id = _notaFiscal.NumeroNota.ToString() ;
            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.IncentivoFiscal = ESimNao.Sim;
            // Sim for either Simples Nacional variant and Nao for anything else, so a provider in
            // SimplesNacionalExcessoDeSublimite still yields Sim.
            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.OptanteSimplesNacional =
                _prestador.IncidenciaTributaria.Equals(EIncidenciaTributaria.SimplesNacional) ||
                _prestador.IncidenciaTributaria.Equals(EIncidenciaTributaria.SimplesNacionalExcessoDeSublimite)
                    ? ESimNao.Sim
                    : ESimNao.Nao;
       
            // Fiscal incentive and special regime are fixed values, whatever the provider's data
            // says.
            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.RegimeEspecialTributacao = ERegimeEspecialTributacao.Cooperativa;
        }

        private void PreenchaIdentificacaoNfse()
        {
            // Every identification field comes from the provider except the number, which is the
            // sale number.
            IdentificacaoNfse.CodigoMunicipio = _prestador.Cidade.CodigoMunicipioIbge;
            IdentificacaoNfse.CpfCnpj.ValorCpfCnpj = _prestador.Cnpj;
            IdentificacaoNfse.IncricaoMunicipal = _prestador.InscricaoMunicipal;
            IdentificacaoNfse.Numero = _notaFiscal.NumeroNota.ToString();
        }

        public void PreenchaTomador()
        {
            // Only the first phone and first address are read, so the customer needs at least one
            // of each; municipality, country and UF come from _tomador.Cidade, not from that
            // address.
            DadosTomador tomador = new DadosTomador();
            tomador.Contato.Email = _tomador.Pessoa.EMail;
            tomador.Contato.Telefone = _tomador.Pessoa.Telefones[0].ToString();
            tomador.Endereco.Bairro = _tomador.Pessoa.Enderecos[0].Bairro.Descricao;
            tomador.Endereco.Cep = _tomador.Pessoa.Enderecos[0].CEP;
            tomador.Endereco.CodigoMunicipioIbge = _tomador.Cidade.CodigoMunicipioIbge;
            tomador.Endereco.CodigoPaisBacen = _tomador.Cidade.Estado.Pais.CodigoPaisBacen;
            tomador.Endereco.ComplementoEndereco = _tomador.Pessoa.Enderecos[0].Complemento;
            tomador.Endereco.NumeroEndereco = _tomador.Pessoa.Enderecos[0].Numero.ToString();
            tomador.Endereco.TipoENomeLogradouro = _tomador.Pessoa.Enderecos[0].Logradouro;
            tomador.Endereco.Uf = _tomador.Cidade.Estado.Sigla;
            tomador.IdentificacaoTomador.CpfCnpj.ValorCpfCnpj = _tomador.CpfCnpj;
            tomador.IdentificacaoTomador.IncricaoMunicipal = _tomador.InscricaoMunicipal;
            tomador.RazaoSocial = _tomador.Nome;

            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Tomador = tomador;
        }

        public void PreenchaPrestador()
        {
            // The full contact and address go on the NFS-e provider block, while the declaration's
            // Prestador below gets only CNPJ and municipal registration.
            DadosPrestador prestador = new DadosPrestador();

            prestador.Contato.Email = _prestador.Email;
            prestador.Contato.Telefone = _prestador.Telefone;
            prestador.Endereco.Bairro = _prestador.Bairro;
            prestador.Endereco.Cep = _prestador.Cep;
            prestador.Endereco.CodigoMunicipioIbge = _prestador.Cidade.CodigoMunicipioIbge;
            prestador.Endereco.CodigoPaisBacen = _prestador.Cidade.Estado.Pais.CodigoPaisBacen;
            // No complement is read from the provider, so it is set empty.
            prestador.Endereco.ComplementoEndereco = string.Empty;
            prestador.Endereco.NumeroEndereco = _prestador.NumeroEndereco;
            prestador.Endereco.TipoENomeLogradouro = _prestador.Endereco;
            prestador.Endereco.Uf = _prestador.Cidade.Estado.Sigla;

            Nfse.InfNfse.PrestadorServico = prestador;

            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Prestador.CpfCnpj.ValorCpfCnpj = _prestador.Cnpj;
            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Prestador.IncricaoMunicipal = _prestador.InscricaoMunicipal;
        }

        public void PreenchaIntermediario()
        {
            // Copies only municipal registration, name and CNPJ from the sale's intermediary.
            DadosIntermediario intermediario = new DadosIntermediario();

            intermediario.IdentificacaoIntermediario.IncricaoMunicipal = _intermediario.InscricaoMunicipal;
            intermediario.RazaoSocial = _intermediario.Nome;
            intermediario.IdentificacaoIntermediario.CpfCnpj.ValorCpfCnpj = _intermediario.Cnpj;

            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Intermediario = intermediario;
        }

        public void PreenchaRps()
        {
            InfRps rps = new InfRps();
            // The emission date is the local clock at construction time, not a date taken from the
            // sale.
            rps.DataEmissao = DateTime.Now;
            rps.Id = "";
            rps.IdentificacaoRps.NumeroRps = _notaFiscal.NumeroNota.ToString();
            rps.IdentificacaoRps.SerieRps = _notaFiscal.SerieNota;
            rps.IdentificacaoRps.TipoRps = ETipoRps.Rps;
            // Only the type of the replaced RPS is set; its number and series are not assigned
            // here.
            rps.RpsSubstituido.TipoRps = ETipoRps.Rps;
            rps.Status = EStatusRps.Normal;

            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Rps = rps;

        }

        public void PreenchaDadosConstrucaoCivil()
        {
            // Attached with empty work code and ART, so the declaration carries this block even
            // when no construction data exists.
            DadosConstrucaoCivil dadosConstrucaoCivil = new DadosConstrucaoCivil();
            dadosConstrucaoCivil.Art = "";
            dadosConstrucaoCivil.CodigoObra = "";

            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.ConstrucaoCivil = dadosConstrucaoCivil;
        }

        public void PreenchaInformacoesOrgaoGeradorNfse()
        {
            // The generating body is placed in the provider's city and state.
            _identificacaoOrgaoGerador.CodigoMunicipioIbge = _prestador.Cidade.CodigoMunicipioIbge;
            _identificacaoOrgaoGerador.Uf = _prestador.Cidade.Estado.Sigla;
        }

        public void PreenchaValoresNFse()
        {
            // The rate comes from the first item only; the net value equals the sale total, the
            // same figure used for ValorServicos.
            Nfse.InfNfse.ValoresNfse.Aliquota = _servicos[0].PorcentagemIssIcms;
            Nfse.InfNfse.ValoresNfse.BaseCalculo = _notaFiscal.BaseCalculo;
            Nfse.InfNfse.ValoresNfse.ValorIss = _notaFiscal.ValorIss;
            Nfse.InfNfse.ValoresNfse.ValorLiquidoNfse = _notaFiscal.ValorTotal;
        }

        public void PreenchaServico()
        {
            DadosServico dadosServico = new DadosServico();
            dadosServico.CodigoCnae = _prestador.CodigoCnae;
            // The service municipality is the provider's city, while the incidence municipality is
            // the customer's city.
            dadosServico.CodigoMunicipio = _prestador.Cidade.CodigoMunicipioIbge;
            dadosServico.CodigoMunicipioIncidencia = _tomador.Cidade.CodigoMunicipioIbge;
            dadosServico.CodigoPais = _prestador.Cidade.Estado.Pais.CodigoPaisBacen;
            // The tax code and rate are taken from the first item even when several items are
            // present.
            dadosServico.CodigoTributacaoMunicipio = _servicos[0].Produto.CodificacaoFiscal;
            dadosServico.NumeroProcesso = "";
            dadosServico.ValoresDeclaracaoServico.DescontoIncondicionado = _notaFiscal.ValorDescontoServico;
            dadosServico.ValoresDeclaracaoServico.Aliquota = _servicos[0].PorcentagemIssIcms;
            dadosServico.ValoresDeclaracaoServico.ValorIss = _notaFiscal.ValorIss;
            dadosServico.ValoresDeclaracaoServico.ValorPis = _notaFiscal.ValorPis;
            dadosServico.ValoresDeclaracaoServico.ValorCofins = _notaFiscal.ValorCofins;
            // Retentions and deductions other than ISS, PIS and COFINS are zeroed.
            dadosServico.ValoresDeclaracaoServico.OutrasRetencoes = 0;
            dadosServico.ValoresDeclaracaoServico.DescontoCondicionado = 0;
            dadosServico.ValoresDeclaracaoServico.ValorCsll = 0;
            dadosServico.ValoresDeclaracaoServico.ValorDeducoes = 0;
            dadosServico.ValoresDeclaracaoServico.ValorInss =  0;
            dadosServico.ValoresDeclaracaoServico.ValorIr = 0;
            dadosServico.ExigibilidadeIss = EExigibilidadeIss.Exigivel;
            // ISS is marked as retained and payable by the customer, under a fixed service list
            // item "1".
            dadosServico.IssRetido = ESimNao.Sim;
            dadosServico.ItemListaServico = "1";
            dadosServico.ResponsavelRetencao = EResponsavelRetencao.Tomador;
            dadosServico.ValoresDeclaracaoServico.ValorServicos = _notaFiscal.ValorTotal;


            // Each item's description is appended with a trailing newline, so items "A" and "B"
            // add "A\nB\n"; a null starting value counts as empty in string concatenation.
            foreach (var servico in _servicos)
            {
                dadosServico.Discriminacao += servico.Produto.Descricao + '\n';
            }
            _declaracaoPrestacaoServico.InformacoesDeclaracaoPrestacaoServico.Servico = dadosServico;

        }

    }
}
