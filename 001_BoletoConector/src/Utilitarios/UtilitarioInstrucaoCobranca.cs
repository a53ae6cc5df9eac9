/*
 * Builds the BoletoNet instruction objects attached to a boleto: interest, fine, discount, protest
 * and negativar instructions. The three bank-dependent public methods cast
 * BoletoAdapter.CodigoBanco to EBanco and pass the adapter to a private per-bank builder. That
 * builder picks a bank-specific instruction class and numeric code, then writes a Portuguese
 * Descricao from the adapter's Juros, DiasProtesto, CodigoProtesto or ProtestoDiasUteis. Fine and
 * discount use the generic Instrucao keyed only by bank code. A bank with no case in a dispatcher
 * gets null, so callers must check the result. No state is kept; each call returns a new object.
 */
using BoletoConector.Adapters;
using BoletoConector.Enumeradores;
using BoletoNet;

namespace BoletoConector.Utilitarios
{
    public abstract class UtilitarioInstrucaoCobranca
    {

        #region Métodos privados

        /// <summary>
        /// Sicoob interest uses code 1. The custom pattern 0,0.00 keeps at least two integer digits
        /// and two decimals with current-culture separators, so Juros 0.33 becomes "00,33" under
        /// pt-BR; every juros builder here formats the rate this way.
        /// </summary>
        private static IInstrucao ObterInstrucaoJurosSicoob(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Sicoob(1);
            instrucao.Descricao = $"Após o vencimento cobrar juros de {string.Format("{0:0,0.00}", boleto.Juros)}% ao dia";
            return instrucao;
        }

        private static IInstrucao ObterInstrucaoProtestarSicoob(BoletoAdapter boleto)
        {
            // The value passed to the constructor equals the day count when DiasProtesto is 3, 4,
            // 5, 10, 15 or 20. Any other count, such as 7 or 0, falls through to the code-3
            // instruction below.
            switch (boleto.DiasProtesto)
            {
                case 3:
                    return new Instrucao_Sicoob(3);
                case 4:
                    return new Instrucao_Sicoob(4);
                case 5:
                    return new Instrucao_Sicoob(5);
                case 10:
                    return new Instrucao_Sicoob(10);
                case 15:
                    return new Instrucao_Sicoob(15);
                case 20:
                    return new Instrucao_Sicoob(20);
            }
            return new Instrucao_Sicoob(3);
        }

        /// <summary>
        /// Code 11, with DiasProtesto passed both to the constructor and to QuantidadeDias;
        /// DiasProtesto 30 reads "Negativar após 30 dias a partir do vencimento".
        /// </summary>
        private static IInstrucao ObterInstrucaoNegativarSicoob(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Itau(11, boleto.DiasProtesto);
            instrucao.Descricao = $"Negativar após {boleto.DiasProtesto} dias a partir do vencimento";
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            return instrucao;
        }

        /// <summary>
        /// Itau interest uses code 9991; the Descricao wording matches the other juros builders.
        /// </summary>
        private static IInstrucao ObterInstrucaoJurosItau(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Itau(9991);
            instrucao.Descricao = $"Após o vencimento cobrar juros de {string.Format("{0:0,0.00}", boleto.Juros)}% ao dia";
            return instrucao;
        }

        private static IInstrucao ObterInstrucaoProtestarItau(BoletoAdapter boleto)
        {
            Instrucao_Itau instrucao;
            // Itau chooses the protest by the CodigoProtesto string, not by ProtestoDiasUteis. "9"
            // is a normal protest and "36" an urgent one. Any other value, including null or "09",
            // gets code 10 with "Não protestar".
            switch (boleto.CodigoProtesto)
            {
                case "9":
                    instrucao = new Instrucao_Itau(9, boleto.DiasProtesto);
                    instrucao.Descricao = $"Protestar com {boleto.DiasProtesto} dias a partir do vencimento";
                    break;
                case "36":
                    instrucao = new Instrucao_Itau(36, boleto.DiasProtesto);
                    instrucao.Descricao = $"Protestar Urgente com {boleto.DiasProtesto} dias a partir do vencimento";
                    break;
                default:
                    instrucao = new Instrucao_Itau(10, boleto.DiasProtesto);
                    instrucao.Descricao = "Não protestar";
                    break;
            }
            // Runs after every branch, so even the "Não protestar" instruction carries
            // DiasProtesto in QuantidadeDias.
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            return instrucao;
        }

        private static IInstrucao ObterInstrucaoNegativarItau(BoletoAdapter boleto)
        {
            // The decision also reads CodigoProtesto: only the exact string "66" gives code 66,
            // and anything else gives code 67 "Não negativar". Both branches set QuantidadeDias to
            // 0, while the constructor still receives DiasProtesto.
            if (boleto.CodigoProtesto == "66")
            {
                var instrucao = new Instrucao_Itau(66, boleto.DiasProtesto);
                instrucao.Descricao = "Negativar após o vencimento";
                instrucao.QuantidadeDias = 0;
                return instrucao;
            }
            else
            {
                var instrucao = new Instrucao_Itau(67, boleto.DiasProtesto);
                instrucao.Descricao = "Não negativar";
                instrucao.QuantidadeDias = 0;
                return instrucao;
            }
        }

        /// <summary>
        /// Caixa interest uses code 998.
        /// </summary>
        private static IInstrucao ObterInstrucaoJurosCaixa(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Caixa(998);
            instrucao.Descricao = $"Após o vencimento cobrar juros de {string.Format("{0:0,0.00}", boleto.Juros)}% ao dia";
            return instrucao;
        }

        private static IInstrucao ObterInstrucaoProtestarCaixa(BoletoAdapter boleto)
        {
            Instrucao_Caixa instrucao;
            // True selects code 82 with business days and false selects code 81 with calendar
            // days. Banco do Brasil, Bradesco, BNP and BMP use the same 82/81 split, each with its
            // own class.
            if (boleto.ProtestoDiasUteis)
            {
                instrucao = new Instrucao_Caixa(82, boleto.DiasProtesto);
                instrucao.Descricao = $"Protestar com {boleto.DiasProtesto} dias úteis a partir do vencimento";
            }
            else
            {
                instrucao = new Instrucao_Caixa(81, boleto.DiasProtesto);
                instrucao.Descricao = $"Protestar com {boleto.DiasProtesto} dias corridos a partir do vencimento";
            }
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            return instrucao;
        }

        /// <summary>
        /// Same shape as the Sicoob negativar builder: code 11, with DiasProtesto in both the
        /// constructor and QuantidadeDias.
        /// </summary>
        private static IInstrucao ObterInstrucaoNegativarCaixa(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Itau(11, boleto.DiasProtesto);
            instrucao.Descricao = $"Negativar após {boleto.DiasProtesto} dias a partir do vencimento";
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            return instrucao;
        }

        /// <summary>
        /// Bradesco interest uses code 900; BNP, BMP and Sicredi use 900 as well, each with its own
        /// instruction class.
        /// </summary>
        private static IInstrucao ObterInstrucaoJurosBradesco(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Bradesco(900);
            instrucao.Descricao = $"Após o vencimento cobrar juros de {string.Format("{0:0,0.00}", boleto.Juros)}% ao dia";
            return instrucao;
        }

        /// <summary>
        /// Chooses 82 or 81 from ProtestoDiasUteis. The day count reaches the instruction only
        /// through the constructor, and the wording is "Protestar N dias ... após vencimento".
        /// </summary>
        private static IInstrucao ObterInstrucaoProtestarBradesco(BoletoAdapter boleto)
        {
            Instrucao_Bradesco instrucao;
            if (boleto.ProtestoDiasUteis)
            {
                instrucao = new Instrucao_Bradesco(82, boleto.DiasProtesto);
                instrucao.Descricao = $"Protestar {boleto.DiasProtesto} dias úteis após vencimento";
            }
            else
            {
                instrucao = new Instrucao_Bradesco(81, boleto.DiasProtesto);
                instrucao.Descricao = $"Protestar {boleto.DiasProtesto} dias corridos após vencimento";
            }
            return instrucao;
        }

        /// <summary>
        /// Code 11 with DiasProtesto in both the constructor and QuantidadeDias.
        /// </summary>
        private static IInstrucao ObterInstrucaoNegativarBradesco(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Itau(11, boleto.DiasProtesto);
            instrucao.Descricao = $"Negativar após {boleto.DiasProtesto} dias a partir do vencimento";
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            return instrucao;
        }

        /// <summary>
        /// BNP interest, code 900.
        /// </summary>
        private static IInstrucao ObterInstrucaoJurosBNP(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_BNP(900);
            instrucao.Descricao = $"Após o vencimento cobrar juros de {string.Format("{0:0,0.00}", boleto.Juros)}% ao dia";
            return instrucao;
        }

        /// <summary>
        /// BNP protest chooses 82 for business days or 81 for calendar days; the day count is
        /// passed only to the constructor.
        /// </summary>
        private static IInstrucao ObterInstrucaoProtestarBNP(BoletoAdapter boleto)
        {
            Instrucao_BNP instrucao;
            if (boleto.ProtestoDiasUteis)
            {
                instrucao = new Instrucao_BNP(82, boleto.DiasProtesto);
                instrucao.Descricao = $"Protestar {boleto.DiasProtesto} dias úteis após vencimento";
            }
            else
            {
                instrucao = new Instrucao_BNP(81, boleto.DiasProtesto);
                instrucao.Descricao = $"Protestar {boleto.DiasProtesto} dias corridos após vencimento";
            }
            return instrucao;
        }

        /// <summary>
        /// BMP protest follows the same 82/81 choice as BNP and Bradesco.
        /// </summary>
        private static IInstrucao ObterInstrucaoProtestarBMP(BoletoAdapter boleto)
        {
            Instrucao_BMP instrucao;
            if (boleto.ProtestoDiasUteis)
            {
                instrucao = new Instrucao_BMP(82, boleto.DiasProtesto);
                instrucao.Descricao = $"Protestar {boleto.DiasProtesto} dias úteis após vencimento";
            }
            else
            {
                instrucao = new Instrucao_BMP(81, boleto.DiasProtesto);
                instrucao.Descricao = $"Protestar {boleto.DiasProtesto} dias corridos após vencimento";
            }
            return instrucao;
        }

        /// <summary>
        /// BMP interest, code 900.
        /// </summary>
        private static IInstrucao ObterInstrucaoJurosBMP(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_BMP(900);
            instrucao.Descricao = $"Após o vencimento cobrar juros de {string.Format("{0:0,0.00}", boleto.Juros)}% ao dia";
            return instrucao;
        }

        /// <summary>
        /// Uses the BMP class with code 11; DiasProtesto sets both the constructor argument and
        /// QuantidadeDias.
        /// </summary>
        private static IInstrucao ObterInstrucaoNegativarBMP(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_BMP(11, boleto.DiasProtesto);
            instrucao.Descricao = $"Negativar após {boleto.DiasProtesto} dias a partir do vencimento";
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            return instrucao;
        }

        /// <summary>
        /// Uses the BNP class with code 11, built the same way as the BMP version.
        /// </summary>
        private static IInstrucao ObterInstrucaoNegativarBNP(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_BNP(11, boleto.DiasProtesto);
            instrucao.Descricao = $"Negativar após {boleto.DiasProtesto} dias a partir do vencimento";
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            return instrucao;
        }

        /// <summary>
        /// Santander interest uses code 98.
        /// </summary>
        private static IInstrucao ObterInstrucaoJurosSantander(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Santander(98);
            instrucao.Descricao = $"Após o vencimento cobrar juros de {string.Format("{0:0,0.00}", boleto.Juros)}% ao dia";
            return instrucao;
        }


        /// <summary>
        /// Always code 6, and the text always says business days whatever ProtestoDiasUteis holds;
        /// the day count travels in QuantidadeDias.
        /// </summary>
        private static IInstrucao ObterInstrucaoProtestarSantander(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Santander(6);
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            instrucao.Descricao = $"Protestar {boleto.DiasProtesto} dias úteis após vencimento";
            return instrucao;
        }

        /// <summary>
        /// Code 11 with DiasProtesto in both the constructor and QuantidadeDias.
        /// </summary>
        private static IInstrucao ObterInstrucaoNegativarSantander(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Itau(11, boleto.DiasProtesto);
            instrucao.Descricao = $"Negativar após {boleto.DiasProtesto} dias a partir do vencimento";
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            return instrucao;
        }

        /// <summary>
        /// Banco do Brasil interest uses code 1, the same number as Sicoob but through a different
        /// class.
        /// </summary>
        private static IInstrucao ObterInstrucaoJurosBancoDoBrasil(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_BancoBrasil(1);
            instrucao.Descricao = $"Após o vencimento cobrar juros de {string.Format("{0:0,0.00}", boleto.Juros)}% ao dia";
            return instrucao;
        }

        /// <summary>
        /// Chooses 82 or 81 from ProtestoDiasUteis and, like Caixa, also copies DiasProtesto into
        /// QuantidadeDias.
        /// </summary>
        private static IInstrucao ObterInstrucaoProtestarBancoDoBrasil(BoletoAdapter boleto)
        {
            Instrucao_BancoBrasil instrucao;
            if (boleto.ProtestoDiasUteis)
            {
                instrucao = new Instrucao_BancoBrasil(82, boleto.DiasProtesto);
                instrucao.Descricao = $"Protestar com {boleto.DiasProtesto} dias úteis a partir do vencimento";
            }
            else
            {
                instrucao = new Instrucao_BancoBrasil(81, boleto.DiasProtesto);
                instrucao.Descricao = $"Protestar com {boleto.DiasProtesto} dias corridos a partir do vencimento";
            }
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            return instrucao;
        }

        /// <summary>
        /// Code 11 with DiasProtesto in both the constructor and QuantidadeDias.
        /// </summary>
        private static IInstrucao ObterInstrucaoNegativarBancoDoBrasil(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Itau(11, boleto.DiasProtesto);
            instrucao.Descricao = $"Negativar após {boleto.DiasProtesto} dias a partir do vencimento";
            instrucao.QuantidadeDias = boleto.DiasProtesto;
            return instrucao;
        }

        /// <summary>
        /// Sicredi interest, code 900. No Sicredi protest or negativar builder exists here.
        /// </summary>
        private static IInstrucao ObterInstrucaoJurosSicredi(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao_Sicredi(900);
            instrucao.Descricao = $"Após o vencimento cobrar juros de {string.Format("{0:0,0.00}", boleto.Juros)}% ao dia";
            return instrucao;
        }
        #endregion
        #region Métodos públicos

        /// <summary>
        /// No per-bank choice is made: the generic Instrucao takes the bank code, and Multa is a
        /// percentage. Multa 2 gives "Após o vencimento cobrar multa de 02,00%" under pt-BR.
        /// </summary>
        public static IInstrucao ObterInstrucaoMulta(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao(boleto.CodigoBanco);
            instrucao.Descricao = $"Após o vencimento cobrar multa de {string.Format("{0:0,0.00}", boleto.Multa)}%";
            return instrucao;
        }

        /// <summary>
        /// The enum cast does not validate the number, so any code outside these nine cases,
        /// whether or not EBanco defines it, returns null.
        /// </summary>
        public static IInstrucao ObterInstrucaoJuros(BoletoAdapter boleto)
        {
            switch ((EBanco)boleto.CodigoBanco)
            {
                case EBanco.Sicoob:
                    return ObterInstrucaoJurosSicoob(boleto);
                case EBanco.Itau:
                    return ObterInstrucaoJurosItau(boleto);
                case EBanco.CaixaEconomica:
                    return ObterInstrucaoJurosCaixa(boleto);
                case EBanco.Bradesco:
                    return ObterInstrucaoJurosBradesco(boleto);
                case EBanco.BancoDoBrasil:
                    return ObterInstrucaoJurosBancoDoBrasil(boleto);
                case EBanco.Santander:
                    return ObterInstrucaoJurosSantander(boleto);
                case EBanco.BNP:
                    return ObterInstrucaoJurosBNP(boleto);
                case EBanco.Sicredi:
                    return ObterInstrucaoJurosSicredi(boleto);
                case EBanco.BMP:
                    return ObterInstrucaoJurosBMP(boleto);
            }
            return null;
        }

        public static IInstrucao ObterInstrucaoDesconto(BoletoAdapter boleto)
        {
            var instrucao = new Instrucao(boleto.CodigoBanco);
            // Desconto is read as a percentage of ValorDocumento. ValorDocumento 250 with Desconto
            // 4 gives 250 × 4 / 100 = 10, shown as "R$10,00" under pt-BR.
            instrucao.Descricao = $"Dar desconto de R${string.Format("{0:0,0.00}", (boleto.ValorDocumento * boleto.Desconto / 100d))} até a data do vencimento";
            return instrucao;
        }

        /// <summary>
        /// Covers eight banks. Sicredi has a juros case but none here, so it gets null, as does any
        /// unlisted code.
        /// </summary>
        public static IInstrucao ObterInstrucaoProtestar(BoletoAdapter boleto)
        {
            switch ((EBanco)boleto.CodigoBanco)
            {
                case EBanco.Sicoob:
                    return ObterInstrucaoProtestarSicoob(boleto);
                case EBanco.Itau:
                    return ObterInstrucaoProtestarItau(boleto);
                case EBanco.CaixaEconomica:
                    return ObterInstrucaoProtestarCaixa(boleto);
                case EBanco.Bradesco:
                    return ObterInstrucaoProtestarBradesco(boleto);
                case EBanco.BancoDoBrasil:
                    return ObterInstrucaoProtestarBancoDoBrasil(boleto);
                case EBanco.Santander:
                    return ObterInstrucaoProtestarSantander(boleto);
                case EBanco.BNP:
                    return ObterInstrucaoProtestarBNP(boleto);
                case EBanco.BMP:
                    return ObterInstrucaoProtestarBMP(boleto);
            }
            return null;
        }

        /// <summary>
        /// Same eight banks as the protest dispatcher; Sicredi and unlisted codes return null.
        /// </summary>
        public static IInstrucao ObterInstrucaoNegativar(BoletoAdapter boleto)
        {
            switch ((EBanco)boleto.CodigoBanco)
            {
                case EBanco.Sicoob:
                    return ObterInstrucaoNegativarSicoob(boleto);
                case EBanco.Itau:
                    return ObterInstrucaoNegativarItau(boleto);
                case EBanco.CaixaEconomica:
                    return ObterInstrucaoNegativarCaixa(boleto);
                case EBanco.Bradesco:
                    return ObterInstrucaoNegativarBradesco(boleto);
                case EBanco.BancoDoBrasil:
                    return ObterInstrucaoNegativarBancoDoBrasil(boleto);
                case EBanco.Santander:
                    return ObterInstrucaoNegativarSantander(boleto);
                case EBanco.BNP:
                    return ObterInstrucaoNegativarBNP(boleto);
                case EBanco.BMP:
                    return ObterInstrucaoNegativarBMP(boleto);
            }
            return null;
        }
        #endregion
    }
}
