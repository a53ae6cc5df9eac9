using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Movimentações;
using MivoZa.FachadaPersistencia.Mapeadores.Cadastros;
using MivoZa.FachadaPersistencia.Mapeadores.Movimentacoes;
using SabreFramework.DominioProblema;
using System;
using System.Collections.Generic;

namespace MivoZa.FachadaPersistencia.Fachadas
{
    /// <summary>
    /// Facade over MapeadorBoletos: each method forwards to the single mapper instance, so all
    /// calls share its transaction state.
    /// </summary>
    public class FachadaBoletos
    {
        #region Variáveis Privadas

        /// <summary>
        /// One mapper per facade; the transaction methods below act on this instance only.
        /// </summary>
        private MapeadorBoletos Mapeador;


        #endregion Variáveis Privadas

        #region Construtores

        public FachadaBoletos()
        {
            this.Mapeador = new MapeadorBoletos();
        }

        #endregion Construtores

        #region Gerencia de Transações

        /// <summary>
        /// Calls made between IniciarTransacao and AceitarTransacao or RejeitarTransacao go through
        /// the same mapper, so they are committed or rolled back together.
        /// </summary>
        public void IniciarTransacao()
        {
            this.Mapeador.IniciarTransacao();
        }

        public void AceitarTransacao()
        {
            this.Mapeador.AceitarTransacao();
        }

        public void RejeitarTransacao()
        {
            this.Mapeador.RejeitarTransacao();
        }

        #endregion Gerencia de Transações

        #region CRUD

        /// <summary>
        /// Cria o boleto informado.
        /// </summary>
        /// <param name="objeto">Instância do objeto.</param>
        /// <returns>Retorno padrão.</returns>
        public Retorno CriarBoleto(Boleto objeto)
        {
            return this.Mapeador.Criar(objeto);
        }

        /// <summary>
        /// Edita o boleto informado.
        /// </summary>
        /// <param name="objeto">Instância do objeto.</param>
        /// <returns>Retorno padrão.</returns>
        public Retorno EditarBoleto(Boleto objeto)
        {
            return this.Mapeador.Editar(objeto);
        }

        /// <summary>
        /// Deletes the boleto with the given code through the mapper's Destruir.
        /// </summary>
        public Retorno DestruirBoleto(long codigo)
        {
            return this.Mapeador.Destruir(codigo);
        }

        /// <summary>
        /// Obtém o boleto.
        /// </summary>
        /// <param name="codigo">Código do boleto.</param>
        /// <returns>Instância do boleto.</returns>
        public Boleto ObterBoleto(long codigo)
        {
            return this.Mapeador.ObterRegistro(codigo);
        }

        #endregion CRUD

        #region Métodos

        /// <summary>
        /// Obtém registros baseados na consulta.
        /// </summary>
        /// <param name="consulta">Instância da consulta.</param>
        /// <returns>Retorno de consulta.</returns>
        public RetornoConsulta<Boleto> ObterRegistros(ConsultaBoletos consulta)
        {
            return this.Mapeador.ObterRegistros(consulta);
        }

        /// <summary>
        /// Obter um boleto.
        /// </summary>
        /// <param name="codigoConfiguracao">Código da configuração.</param>
        /// <param name="numeroTitulo">Número do título.</param>
        /// <param name="nossoNumero">Nosso número.</param>
        /// <returns>Instância do boleto.</returns>
        public Boleto ObterBoleto(long codigoConfiguracao, long numeroTitulo, string nossoNumero)
        {
            return this.Mapeador.ObterBoleto(codigoConfiguracao, numeroTitulo, nossoNumero);
        }

        /// <summary>
        /// Stores the next remittance sequence number for the given configuration.
        /// </summary>
        public Retorno AtualizarSequenciaRemessa(long codigoConfiguracao, long sequenciaRemessa)
        {
            return this.Mapeador.AtualizarSequenciaRemessa(codigoConfiguracao, sequenciaRemessa);
        }

        public Retorno CriarRegistroRemessa(Remessa remessa)
        {
            return this.Mapeador.CriarRegistroRemessa(remessa);
        }

        public RetornoConsulta<Remessa> ObterRemessas(ConsultaRemessa consulta)
        {
            return this.Mapeador.ObterRemessas(consulta);
        }

        /// <summary>
        /// Returns the count of remittances for the given day inside a Retorno, not as a number.
        /// </summary>
        public Retorno ObterQuandidadeRemessasDia(DateTime data)
        {
            return this.Mapeador.ObterQuandidadeRemessasDia(data);
        }

        public RetornoConsulta<Boleto> ObterBoletosRemessa(long remessa)
        {
            return this.Mapeador.ObterBoletosRemessa(remessa);
        }

        /// <summary>
        /// Marks a title as printed, found by document number and nosso número.
        /// </summary>
        public Retorno AtualizarImpressaoTitulo(long numeroDocumento, string nossoNumero)
        {
            return this.Mapeador.AtualizarImpressaoTitulo(numeroDocumento, nossoNumero);
        }

        /// <summary>
        /// Grava o número com que o banco registrou o boleto online.
        /// </summary>
        public Retorno AtualizarRegistroOnline(long codigoBoleto, string numeroRegistro)
        {
            return this.Mapeador.AtualizarRegistroOnline(codigoBoleto, numeroRegistro);
        }

        /// <summary>
        /// Saves the next nosso número to use for the given configuration.
        /// </summary>
        public Retorno AtualizarNossoNumero(long codigoConfiguracao, long proximoNossoNumero)
        {
            return this.Mapeador.AtualizarNossoNumero(codigoConfiguracao, proximoNossoNumero);
        }

        /// <summary>
        /// Checks a nosso número against the given configuration and bank; the result comes back in
        /// a Retorno.
        /// </summary>
        public Retorno VerificarNossoNumero(long nossoNumero, long codigoConfiguracao, long codigoBanco)
        {
            return this.Mapeador.VerificarNossoNumero(nossoNumero, codigoConfiguracao, codigoBanco);
        }

        public RetornoConsulta<Boleto> ObterBoletosGerados(ConsultaBoletos consulta)
        {
            return this.Mapeador.ObterBoletosGerados(consulta);
        }

        /// <summary>
        /// Obtém boletos para envio de notificação.
        /// </summary>
        /// <param name="configuracaoNotificacao">Instância da notificação da cobrança.</param>
        /// <param name="itemNotificacaoCobranca">Instância da notificação da cobrança item.</param>
        /// <returns>Lista de boletos.</returns>
        public List<Boleto> ObterBoletosGeradosParaEnvioNotificacao(NotificacaoCobranca configuracaoNotificacao, NotificacaoCobrancaItem itemNotificacaoCobranca)
        {
            return this.Mapeador.ObterBoletosGeradosParaEnvioNotificacao(configuracaoNotificacao, itemNotificacaoCobranca);
        }

        /// <summary>
        /// Both methods query boletos by service invoice number; one returns a paged result and the
        /// other a list of strings.
        /// </summary>
        public RetornoConsulta<Boleto> ObterBoletosGeradosServico(long numeroNota)
        {
            return this.Mapeador.ObterBoletosGeradosServico(numeroNota);
        }

        public List<string> ObterBoletosServico(long numeroNota)
        {
            return this.Mapeador.ObterBoletosServico(numeroNota);
        }

        /// <summary>
        /// Obtém e-mails do cliente para envio do boleto gerado.
        /// </summary>
        /// <param name="codigoCliente">Código do cliente.</param>
        /// <returns>Lista de e-mails.</returns>
        public List<string> ObterEmailsBoletoCliente(long codigoCliente)
        {
            return this.Mapeador.ObterEmailsBoletoCliente(codigoCliente);
        }

        /// <summary>
        /// Obtém e-mails de cobrança e envio de boleto do cliente para envio do boleto gerado.
        /// </summary>
        /// <param name="codigoCliente">Código do cliente.</param>
        /// <returns>Lista de e-mails.</returns>
        public List<string> ObterEmailsCobrancaEBoletoCliente(long codigoCliente)
        {
            return this.Mapeador.ObterEmailsBoletoCliente(codigoCliente);
        }

        #endregion Métodos

    }
}
