/*
 * Nests two void delegate types: AbraNovaFuncao receives a Type, and FecheFuncao receives nothing.
 */
using System;

namespace VelriDor.Delegates
{
    public class ClasseDelegates
    {
        #region Delegates

        public delegate void AbraNovaFuncao(Type tipo);

        public delegate void FecheFuncao();

        #endregion Delegates
    }
}
