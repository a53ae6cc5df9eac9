/*
 * Closed set of frame sources with short ids 1 (Própria) and 2 (Loja).
 */
using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Origem da armação; gravada em receita.fontearmacao.</summary>
    [Serializable]
    public class EFonteArmacao : EnumeradorAbstrato<EFonteArmacao>
    {
        protected EFonteArmacao(object id, string descricao) : base(id, descricao) { }

        /// <summary>
        /// Each read builds a new instance, so two reads of Propria are distinct objects.
        /// </summary>
        public static EFonteArmacao Propria { get { return new EFonteArmacao((short)1, "Própria"); } }
        public static EFonteArmacao Loja { get { return new EFonteArmacao((short)2, "Loja"); } }
    }
}
