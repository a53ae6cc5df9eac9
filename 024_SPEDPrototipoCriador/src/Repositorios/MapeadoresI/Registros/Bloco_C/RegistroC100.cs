namespace SPED.PrototipoCriador.Repositorios.MapeadoresI.Registros.Bloco_C
{
    public static class RegistroC100
    {
        /// <summary>
        /// Positions (from 1, the record code) in the C100 line the data service builds, read by the
        /// records under it. COD_SIT and CHV_NFE name the two values the line carries after the 29
        /// EFD fields: the kind of note ("S", "E", "DV", …) and its sequence, the key its items,
        /// bills and complements are looked up by.
        /// </summary>
        public enum Campos
        {
            IND_OPER = 2,
            IND_EMIT = 3,
            COD_MOD = 5,
            NUM_DOC = 8,
            DT_EMI = 10,
            COD_SIT = 30,
            CHV_NFE = 31
        }
    }
}
