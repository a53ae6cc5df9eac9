/*
 * Records one operator's labour on a component: the component's ETipoComponente, codes and name,
 * the operator's code and name, CustoHora, CustoMaoDeObra and HorasTrabalhadas as text.
 */
using System;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    [Serializable]
    public class MaoDeObra : IMaoDeObra
    {
        #region Propriedades Públicas
        public long Codigo
        {
            get;
            set;
        }

        public long CodigoVinculoCT
        {
            get; 
            set;
        }

        public ETipoComponente TipoComponente
        {
            get; 
            set;
        }

        public long CodigoComponente
        {
            get; 
            set;
        }

        public long CodigoCompMov
        {
            get; 
            set;
        }

        public string NomeComponente
        {
            get; 
            set;
        }

        public long CodigoOperador
        {
            get; 
            set;
        }

        public string NomeOperador
        {
            get; 
            set;
        }

        public decimal CustoHora
        {
            get; 
            set;
        }

        /// <summary>
        /// Stored as set; nothing here computes it from CustoHora and HorasTrabalhadas.
        /// </summary>
        public decimal CustoMaoDeObra
        {
            get; 
            set;
        }

        public string HorasTrabalhadas
        {
            get; 
            set;
        }

        /// <summary>
        /// Gives for example "Maquina: 12 - Prensa"; since Maquina shares its value with eMaquina
        /// and Máquina, enum formatting may print any of those names, and a null NomeComponente
        /// leaves nothing after the dash.
        /// </summary>
        public override string ToString() => $"{TipoComponente}: {CodigoComponente} - {NomeComponente}";
        #endregion
    }
}
