/*
 * Maps Beneficiario to tb_beneficiario_boleto. The beneficiary's address is written to tb_endereco
 * through MapeadorEndereco in the same transaction. Creating, editing and deleting each run their
 * steps in a fixed order, and each step runs only if the previous one succeeded. A password-log
 * entry is the last step. The final Retorno, or the caught exception's message, is handed to
 * FinalizarTransacao. Reading a beneficiary also loads its current account and address through
 * their own mappers, so each row read issues further queries.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using System;
using System.Collections.Generic;

namespace MivoZa.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Representa um mapeador de beneficiários (tabela tb_beneficiario_boleto); o endereço do
    /// beneficiário é gravado em tb_endereco na mesma transação.
    /// </summary>
    public class MapeadorBeneficiario : MapeadorCRUD<Beneficiario>
    {
        #region Métodos

        public MapeadorBeneficiario()
        {
            this.Tabela = "tb_beneficiario_boleto";
            this.CampoIdentificador = "pk_beneficiario_boleto";
        }

        /// <summary>
        /// Inclui o endereço e o beneficiário e grava o log da inclusão.
        /// </summary>
        public override Retorno Criar(Beneficiario objeto)
        {
            // The address and beneficiary inserts and the log all happen inside this transaction.
            this.IniciarTransacao();
            try
            {
                // The address is inserted first because the beneficiary row stores its key in
                // fk_endereco.
                Retorno retornoExecucao = new MapeadorEndereco().Criar(objeto.Endereco);
                if (retornoExecucao.Status)
                {
                    // Copying the generated key into the object before Campos runs is what lets
                    // fk_endereco point at the new address.
                    objeto.Endereco.Codigo = retornoExecucao.CodigoRegistro;
                    retornoExecucao = this.CriarRegistro(Campos(objeto));
                }
                if (retornoExecucao.Status)
                    retornoExecucao = this.GravarLogSenha(new LogSenha(DateTime.Now, "Inclusão do beneficiário: " + retornoExecucao.CodigoRegistro.ToString() + " -  " + objeto.Nome, "Cadastro de beneficiário"));
                return this.FinalizarTransacao(retornoExecucao);
            }
            catch (Exception ex)
            {
                return this.FinalizarTransacao(new Retorno(false, ex.Message));
            }
        }

        /// <summary>
        /// Altera o beneficiário e seu endereço e grava o log da alteração.
        /// </summary>
        public override Retorno Editar(Beneficiario objeto)
        {
            this.IniciarTransacao();
            try
            {
                // The address is updated through its own Codigo, so objeto.Endereco must be an
                // address that is already stored.
                Retorno retornoExecucao = new MapeadorEndereco().Editar(objeto.Endereco);
                if (retornoExecucao.Status)
                    retornoExecucao = this.EditarRegistro(Campos(objeto), objeto.Codigo);
                if (retornoExecucao.Status)
                    retornoExecucao = this.GravarLogSenha(new LogSenha(DateTime.Now, "Alteração do beneficiário: " + objeto.Codigo.ToString() + " -  " + objeto.Nome, "Cadastro de beneficiário"));
                return this.FinalizarTransacao(retornoExecucao);
            }
            catch (Exception ex)
            {
                return this.FinalizarTransacao(new Retorno(false, ex.Message));
            }
        }

        /// <summary>
        /// Exclui o beneficiário e seu endereço e grava o log da exclusão.
        /// </summary>
        public override Retorno Destruir(long codigo)
        {
            // The beneficiary is loaded before deleting it, to learn which address to delete. When
            // it does not exist, the method returns without opening a transaction.
            Beneficiario objeto = this.ObterRegistro(codigo);
            if (objeto == null)
                return new Retorno(false, "Registro não encontrado!");

            this.IniciarTransacao();
            try
            {
                // The beneficiary row, which holds fk_endereco, is removed before the address it
                // points to.
                Retorno retornoExecucao = this.DestruirRegistro(codigo);
                if (retornoExecucao.Status)
                    retornoExecucao = new MapeadorEndereco().Destruir(objeto.Endereco.Codigo);
                if (retornoExecucao.Status)
                    retornoExecucao = this.GravarLogSenha(new LogSenha(DateTime.Now, "Exclusão do beneficiário: " + codigo.ToString(), "Cadastro de beneficiário"));
                return this.FinalizarTransacao(retornoExecucao);
            }
            catch (Exception ex)
            {
                return this.FinalizarTransacao(new Retorno(false, ex.Message));
            }
        }

        /// <summary>
        /// Obtém o beneficiário pelo seu código no banco; null quando não há.
        /// </summary>
        public Beneficiario ObterRegistro(string codigoBeneficiario)
        {
            // Searches by the bank-side code in codigo_beneficiario rather than by
            // pk_beneficiario_boleto; only the first match is returned.
            using (IComando comando = this.ComandoParametrizado("SELECT * FROM tb_beneficiario_boleto WHERE codigo_beneficiario = @codigo", "codigo", codigoBeneficiario))
            {
                ICursor cursor = comando.ObtenhaCursor();
                return cursor.Proximo() ? this.PreencherDominioProblema(cursor) : null;
            }
        }

        /// <summary>
        /// Preenche o beneficiário; a conta corrente (com o banco) e o endereço vêm dos seus mapeadores.
        /// </summary>
        protected override Beneficiario PreencherDominioProblema(ICursor cursor)
        {
            Beneficiario objeto = new Beneficiario();
            objeto.Codigo = cursor.ObtenhaLongo("pk_beneficiario_boleto");
            objeto.CodigoBeneficiario = cursor.ObtenhaString("codigo_beneficiario");
            objeto.DvBeneficiario = cursor.ObtenhaString("dv_beneficiario");
            objeto.Nome = cursor.ObtenhaString("nome");
            objeto.CpfCnpj = cursor.ObtenhaString("cpfcnpj");
            objeto.CodigoTransmissaoCNAB400 = cursor.ObtenhaString("codigo_transmissao_cnab400");
            objeto.CodigoTransmissaoCNAB240 = cursor.ObtenhaString("codigo_transmissao_cnab240");
            objeto.TipoPessoa = cursor.ObtenhaInteiro("tipo_pessoa");
            // Each call loads the current account (with its bank) and the address through separate
            // queries.
            objeto.ContaCorrente = new MapeadorContaCorrente().ObterRegistro(cursor.ObtenhaLongo("fk_conta_corrente"));
            objeto.Endereco = new MapeadorEndereco().ObterRegistro(cursor.ObtenhaLongo("fk_endereco"));
            return objeto;
        }

        /// <summary>
        /// ContaCorrente and Endereco must be set, since their keys are read for the foreign-key
        /// columns.
        /// </summary>
        private static Dictionary<string, object> Campos(Beneficiario objeto)
        {
            return new Dictionary<string, object>
            {
                { "codigo_beneficiario", objeto.CodigoBeneficiario }, { "dv_beneficiario", objeto.DvBeneficiario },
                { "nome", objeto.Nome }, { "cpfcnpj", objeto.CpfCnpj },
                { "codigo_transmissao_cnab400", objeto.CodigoTransmissaoCNAB400 }, { "codigo_transmissao_cnab240", objeto.CodigoTransmissaoCNAB240 },
                { "tipo_pessoa", objeto.TipoPessoa }, { "fk_conta_corrente", objeto.ContaCorrente.Codigo }, { "fk_endereco", objeto.Endereco.Codigo }
            };
        }

        #endregion Métodos
    }
}
