/*
 * Translates a bank's numeric return occurrence code into the shared EOcorrencia categories.
 * ObterTipoOcorrencia casts the bank code to EBanco and hands the occurrence code to a per-bank
 * switch. Every switch maps 2, 3 and 6 to EntradaConfirmada, EntradaRejeitada and Liquidacao, then
 * adds its own codes for Baixa and LiquidacaoEmCartorio. Any unlisted code, and any bank without a
 * switch, yields Outros instead of an error.
 */
using BoletoConector.Enumeradores;

namespace BoletoConector.Utilitarios
{
    public class UtilitarioOcorrencia
    {
        #region Métodos privados

        /// <summary>
        /// Caixa adds 9 as Baixa and has no LiquidacaoEmCartorio code.
        /// </summary>
        private static EOcorrencia ObterTipoOcorrenciaCaixa(int codigoOcorrencia)
        {
            switch (codigoOcorrencia)
            {
                case 2:
                    return EOcorrencia.EntradaConfirmada;
                case 3:
                    return EOcorrencia.EntradaRejeitada;
                case 6:
                    return EOcorrencia.Liquidacao;
                case 9:
                    return EOcorrencia.Baixa;
            }
            return EOcorrencia.Outros;
        }

        /// <summary>
        /// Banco do Brasil recognises only the three shared codes, so 9, 15 and all others become
        /// Outros.
        /// </summary>
        private static EOcorrencia ObterTipoOcorrenciaBancoBrasil(int codigoOcorrencia)
        {
            switch (codigoOcorrencia)
            {
                case 2:
                    return EOcorrencia.EntradaConfirmada;
                case 3:
                    return EOcorrencia.EntradaRejeitada;
                case 6:
                    return EOcorrencia.Liquidacao;
            }
            return EOcorrencia.Outros;
        }

        /// <summary>
        /// Bradesco adds 15 as LiquidacaoEmCartorio. It has no Baixa code, so 9 is Outros here.
        /// </summary>
        private static EOcorrencia ObterTipoOcorrenciaBradesco(int codigoOcorrencia)
        {
            switch (codigoOcorrencia)
            {
                case 2:
                    return EOcorrencia.EntradaConfirmada;
                case 3:
                    return EOcorrencia.EntradaRejeitada;
                case 6:
                    return EOcorrencia.Liquidacao;
                case 15:
                    return EOcorrencia.LiquidacaoEmCartorio;
            }
            return EOcorrencia.Outros;
        }

        /// <summary>
        /// Itau uses 8 for LiquidacaoEmCartorio and 9 for Baixa. Code 15, which Bradesco, Sicoob
        /// and BNP treat as LiquidacaoEmCartorio, is Outros for Itau.
        /// </summary>
        private static EOcorrencia ObterTipoOcorrenciaItau(int codigoOcorrencia)
        {
            switch (codigoOcorrencia)
            {
                case 2:
                    return EOcorrencia.EntradaConfirmada;
                case 3:
                    return EOcorrencia.EntradaRejeitada;
                case 6:
                    return EOcorrencia.Liquidacao;
                case 8:
                    return EOcorrencia.LiquidacaoEmCartorio;
                case 9:
                    return EOcorrencia.Baixa;
            }
            return EOcorrencia.Outros;
        }

        /// <summary>
        /// Santander uses 17 for LiquidacaoEmCartorio and has no Baixa code.
        /// </summary>
        private static EOcorrencia ObterTipoOcorrenciaSantander(int codigoOcorrencia)
        {
            switch (codigoOcorrencia)
            {
                case 2:
                    return EOcorrencia.EntradaConfirmada;
                case 3:
                    return EOcorrencia.EntradaRejeitada;
                case 6:
                    return EOcorrencia.Liquidacao;
                case 17:
                    return EOcorrencia.LiquidacaoEmCartorio;
            }
            return EOcorrencia.Outros;
        }

        /// <summary>
        /// Sicoob has the widest map: 9 is Baixa and 15 is LiquidacaoEmCartorio.
        /// </summary>
        private static EOcorrencia ObterTipoOcorrenciaSicoob(int codigoOcorrencia)
        {
            switch (codigoOcorrencia)
            {
                case 2:
                    return EOcorrencia.EntradaConfirmada;
                case 3:
                    return EOcorrencia.EntradaRejeitada;
                case 6:
                    return EOcorrencia.Liquidacao;
                case 9:
                    return EOcorrencia.Baixa;
                case 15:
                    return EOcorrencia.LiquidacaoEmCartorio;
            }
            return EOcorrencia.Outros;
        }

        /// <summary>
        /// Sicredi adds 9 as Baixa only.
        /// </summary>
        private static EOcorrencia ObterTipoOcorrenciaSicredi(int codigoOcorrencia)
        {
            switch (codigoOcorrencia)
            {
                case 2:
                    return EOcorrencia.EntradaConfirmada;
                case 3:
                    return EOcorrencia.EntradaRejeitada;
                case 6:
                    return EOcorrencia.Liquidacao;
                case 9:
                    return EOcorrencia.Baixa;
            }
            return EOcorrencia.Outros;
        }

        /// <summary>
        /// BNP adds 15 as LiquidacaoEmCartorio, the same as Bradesco.
        /// </summary>
        private static EOcorrencia ObterTipoOcorrenciaBNP(int codigoOcorrencia)
        {
            switch (codigoOcorrencia)
            {
                case 2:
                    return EOcorrencia.EntradaConfirmada;
                case 3:
                    return EOcorrencia.EntradaRejeitada;
                case 6:
                    return EOcorrencia.Liquidacao;
                case 15:
                    return EOcorrencia.LiquidacaoEmCartorio;
            }
            return EOcorrencia.Outros;
        }
        #endregion
        #region Métodos públicos

        /// <summary>
        /// BMP and any code not listed, including values outside EBanco, fall to Outros for every
        /// occurrence code.
        /// </summary>
        public static EOcorrencia ObterTipoOcorrencia(int codigoBanco, int codigoOcorrencia)
        {
            switch ((EBanco)codigoBanco)
            {
                case EBanco.CaixaEconomica:
                    return ObterTipoOcorrenciaCaixa(codigoOcorrencia);
                case EBanco.BancoDoBrasil:
                    return ObterTipoOcorrenciaBancoBrasil(codigoOcorrencia);
                case EBanco.Bradesco:
                    return ObterTipoOcorrenciaBradesco(codigoOcorrencia);
                case EBanco.Itau:
                    return ObterTipoOcorrenciaItau(codigoOcorrencia);
                case EBanco.Santander:
                    return ObterTipoOcorrenciaSantander(codigoOcorrencia);
                case EBanco.Sicoob:
                    return ObterTipoOcorrenciaSicoob(codigoOcorrencia);
                case EBanco.Sicredi:
                    return ObterTipoOcorrenciaSicredi(codigoOcorrencia);
                case EBanco.BNP:
                    return ObterTipoOcorrenciaBNP(codigoOcorrencia);
            }
            return EOcorrencia.Outros;
        }
        #endregion
    }
}
