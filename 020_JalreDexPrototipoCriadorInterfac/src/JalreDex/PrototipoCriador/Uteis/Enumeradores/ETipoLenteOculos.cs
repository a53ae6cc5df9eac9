/*
 * Spectacle lens types with short ids 1 to 3, Monofocal, Bifocal and Multifocal, read by
 * IPrescricao.TipoLenteOculos.
 */
using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Tipo da lente dos óculos; receita.tipolenteoculos guarda 0 quando não há.</summary>
    [Serializable]
    public class ETipoLenteOculos : EnumeradorAbstrato<ETipoLenteOculos>
    {
        protected ETipoLenteOculos(object id, string descricao) : base(id, descricao) { }

        /// <summary>
        /// Ids start at 1, so an id of 0 matches none of these three properties.
        /// </summary>
        public static ETipoLenteOculos Monofocal { get { return new ETipoLenteOculos((short)1, "Monofocal"); } }
        public static ETipoLenteOculos Bifocal { get { return new ETipoLenteOculos((short)2, "Bifocal"); } }
        public static ETipoLenteOculos Multifocal { get { return new ETipoLenteOculos((short)3, "Multifocal"); } }
    }
}
