using SabreFramework.Enumeradores;

namespace ForcaDeVendas.DominioProblema.Enumeradores
{
    /// <summary>State of a synchronisation run (kept as its id in mbl_dados_sincronizacao).</summary>
    public class ESituacaoImportacao : EnumeradorAbstrato<ESituacaoImportacao>
    {
        private ESituacaoImportacao(object id, string descricao) : base(id, descricao) { }

        public static ESituacaoImportacao Executando { get { return new ESituacaoImportacao((short)1, "Executando"); } }
        public static ESituacaoImportacao Concluido { get { return new ESituacaoImportacao((short)2, "Concluído"); } }
        public static ESituacaoImportacao Interrompido { get { return new ESituacaoImportacao((short)3, "Interrompido"); } }
    }

    /// <summary>Direction of a synchronisation: MBL (device) to MDW (middleware).</summary>
    public class ETipoSincronizacao : EnumeradorAbstrato<ETipoSincronizacao>
    {
        private ETipoSincronizacao(object id, string descricao) : base(id, descricao) { }

        public static ETipoSincronizacao SincronizacaoMBLMDW { get { return new ETipoSincronizacao((short)1, "Mobilidade para middleware"); } }
    }

    /// <summary>Integration state of a record sent by the device (kept as its id in the middleware tables).</summary>
    public class ESituacaoIntegracao : EnumeradorAbstrato<ESituacaoIntegracao>
    {
        private ESituacaoIntegracao(object id, string descricao) : base(id, descricao) { }

        public static ESituacaoIntegracao ImportadoMBLMDW { get { return new ESituacaoIntegracao((short)1, "Importado da mobilidade para o middleware"); } }
    }

    /// <summary>Entities the integration imports, exports and keeps in the middleware.</summary>
    public class EIdentificadorEntidadeImportacao : EnumeradorAbstrato<EIdentificadorEntidadeImportacao>
    {
        private EIdentificadorEntidadeImportacao(object id) : base(id) { }
    }

    public class EIdentificadorEntidadeExportacao : EnumeradorAbstrato<EIdentificadorEntidadeExportacao>
    {
        private EIdentificadorEntidadeExportacao(object id) : base(id) { }
    }

    public class EIdentificadorEntidadeMiddleware : EnumeradorAbstrato<EIdentificadorEntidadeMiddleware>
    {
        private EIdentificadorEntidadeMiddleware(object id) : base(id) { }
    }
}
