using SabreFramework.Enumeradores;

namespace ForcaDeVendasWS
{
    /// <summary>
    /// Enumerador representa todas as mensagens de falha existene do os serviços WCF
    /// </summary>
    public class EMensagemErroComunicacao : EnumeradorAbstrato<EMensagemErroComunicacao>
    {
        #region Construtores

        private EMensagemErroComunicacao(object id)
            : base(id) {
        }

        private EMensagemErroComunicacao(object id, string descricao)
            : base(id, descricao) {
        }

        #endregion

        #region Campos

        /// <summary>
        /// MSG_PADRAO ends in "d" so suffixes like "o vendedor" or "as cidades" complete the word:
        /// "do vendedor", "das cidades".
        /// </summary>
        private const string MSG_GENERICA = "Ocorreu um erro ao obter os dados" ;
        private const string MSG_PADRAO = "Ocorreu um erro ao obter os dados d" ;
        /// <summary>
        /// Appended to most descriptions so MensagemErro can concatenate the exception text
        /// directly after it.
        /// </summary>
        private const string ERRO = ". Erro: ";

        #endregion

        #region Métodos Enumerado de Valores
        /// <summary>
        /// Descrição: Falha na autenticação, verifique suas credenciais. Erro: 
        /// Id: 1
        /// </summary>
        public static EMensagemErroComunicacao FalhaAutenticarCredencial {
            get {
                // Id 1 is used only for authentication failures; its text does not use MSG_PADRAO.
                return new EMensagemErroComunicacao((short)1, "Falha na autenticação, verifique suas credenciais" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados do vendedor. Erro: 
        /// Id: 2
        /// </summary>
        public static EMensagemErroComunicacao FalhaReceberDadosVendedor {
            get {
                return new EMensagemErroComunicacao((short)2, MSG_PADRAO + "o vendedor" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados de grupo de produtos. Erro: 
        /// Id: 3
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaGruposProdutos {
            get {
                // Ids are not unique: 3 is shared with the stock address, address balance and
                // price-list link messages.
                return new EMensagemErroComunicacao((short)3, MSG_PADRAO + "e grupo de produtos" + ERRO);
            }
        }
        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados de Endereço estoque. Erro: 
        /// Id: 3
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaEnderecoEstoque
        {
            get
            {
                // Shares id 3 with FalhaObtenhaGruposProdutos; code that tells messages apart by
                // id alone cannot distinguish them.
                return new EMensagemErroComunicacao((short)3, MSG_PADRAO + "e Endereço estoque" + ERRO);
            }
        }
        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados de Saldo Endereço estoque. Erro: 
        /// Id: 3
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaSaldoEnderecoEstoque
        {
            get
            {
                // Also id 3; the suffix starts with "e" so the text reads "dados de Saldo".
                return new EMensagemErroComunicacao((short)3, MSG_PADRAO + "e Saldo Endereço estoque" + ERRO);
            }
        }
        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados de Vínculo lista preço. Erro: 
        /// Id: 3
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaVinculoListaPreco
        {
            get
            {
                // Also id 3; MensagemErro has no branch for it, so it yields the generic message
                // there.
                return new EMensagemErroComunicacao((short)3, MSG_PADRAO + "e Vínculo lista preço" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados dos clientes do vendedor. Erro: 
        /// Id: 4
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaClientes {
            get {
                return new EMensagemErroComunicacao((short)4, MSG_PADRAO + "os clientes do vendedor" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados das listas de preços para o vendedor. Erro: 
        /// Id: 5
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaListasDePreco {
            get {
                return new EMensagemErroComunicacao((short)5, MSG_PADRAO + "as listas de preços para o vendedor" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados dos produtos para o vendedor. Erro: 
        /// Id: 6
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaProdutos {
            get {
                return new EMensagemErroComunicacao((short)6, MSG_PADRAO + "os produtos para o vendedor" + ERRO);
            }
        }
        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados dos código de barras dos produtos para o vendedor. Erro: 
        /// Id: 6
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaCodigoBarras
        {
            get
            {
                // Shares id 6 with FalhaObtenhaProdutos and has no branch in MensagemErro.
                return new EMensagemErroComunicacao((short)6, MSG_PADRAO + "os código de barras dos produtos para o vendedor" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados das unidades dos produtos. Erro: 
        /// Id: 7
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaUnidades {
            get {
                return new EMensagemErroComunicacao((short)7, MSG_PADRAO + "as unidades dos produtos" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados das unidades secundárias dos produtos. Erro: 
        /// Id: 8
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaUnidadesSecundariasProdutos {
            get {
                return new EMensagemErroComunicacao((short)8, MSG_PADRAO + "as unidades secundárias dos produtos" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados das cidades. Erro: 
        /// Id: 9
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaCidades {
            get {
                return new EMensagemErroComunicacao((short)9, MSG_PADRAO + "as cidades" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados dos motivos de não venda. Erro: 
        /// Id: 10
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaMotivosNaoVenda {
            get {
                return new EMensagemErroComunicacao((short)10, MSG_PADRAO + "os motivos de não venda" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados das movimentações do vendedor. Erro: 
        /// Id: 11
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaMovimentacoes {
            get {
                return new EMensagemErroComunicacao((short)11, MSG_PADRAO + "as movimentações do vendedor" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados das transportadoras. Erro: 
        /// Id: 12
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaTransportadoras {
            get {
                return new EMensagemErroComunicacao((short)12, MSG_PADRAO + "as transportadoras" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados das condições de pagamento. Erro: 
        /// Id: 13
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaCondicoesDePagamento {
            get {
                return new EMensagemErroComunicacao((short)13, MSG_PADRAO + "as condições de pagamento" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados dos grupos de clientes. Erro: 
        /// Id: 14
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaGruposDeClientes {
            get {
                return new EMensagemErroComunicacao((short)14, MSG_PADRAO + "os grupos de clientes" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados dos agendamentos. Erro: 
        /// Id: 15
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaAgendamentos {
            get {
                return new EMensagemErroComunicacao((short)15, MSG_PADRAO + "os agendamentos" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados. Erro: 
        /// Id: 16
        /// </summary>
        public static EMensagemErroComunicacao FalhaGenerica {
            get {
                // Fallback used by MensagemErro for unhandled codes and when unlocking the
                // semaphore fails.
                return new EMensagemErroComunicacao((short)16, MSG_GENERICA + ERRO);
            }
        }

        /// <summary>
        /// Descrição: A chave de sessão não confere com a atual.
        /// Id: 17
        /// </summary>
        public static EMensagemErroComunicacao FalhaChaveSessao {
            get {
                // Has no ERRO suffix, so no exception text is meant to follow it.
                return new EMensagemErroComunicacao((short)17, "A chave de sessão não confere com a atual.");
            }
        }

        /// <summary>
        /// Descrição: Falha ao iniciar o processo. Erro: 
        /// Id: 17
        /// </summary>
        public static EMensagemErroComunicacao FalhaIniciar {
            get {
                // Shares id 17 with FalhaChaveSessao; MensagemErro still selects this branch for
                // FalhaIniciar.
                return new EMensagemErroComunicacao((short)17, "Falha ao iniciar o processo" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Falha ao finalizar o processo. Erro: 
        /// Id: 18
        /// </summary>
        public static EMensagemErroComunicacao FalhaFinalizar
        {
            get
            {
                return new EMensagemErroComunicacao((short)18, "Falha ao finalizar o processo" + ERRO);
            }
        }

        /// <summary>
        /// Descrição: Falha ao finalizar o processo. Não foi possível obter todas as informações.
        /// Id: 19
        /// </summary>
        public static EMensagemErroComunicacao FalhaFinalizarSocket
        {
            get
            {
                // Complete sentence without ERRO; no exception text is appended.
                return new EMensagemErroComunicacao((short)19, "Falha ao finalizar o processo. Não foi possível obter todas as informações.");
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados do titulos a receber. Erro: 
        /// Id: 20
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaTitulosReceber
        {
            get
            {
                // Literal text instead of MSG_PADRAO; the "d os" spacing appears in the shown text
                // as is.
                return new EMensagemErroComunicacao((short)20, "Ocorreu um erro ao obter os dados d os títulos a receber. Erro: ");
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados dos precos por cliente. Erro: 
        /// Id: 20
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaPrecosCliente
        {
            get
            {
                // Shares id 20 with the receivables and lots messages.
                return new EMensagemErroComunicacao((short)20, "Ocorreu um erro ao obter os dados d os precos por cliente. Erro: ");
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados dos Lotes dos Produtos. Erro: 
        /// Id: 20
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaLotes
        {
            get
            {
                // Third message with id 20.
                return new EMensagemErroComunicacao((short)20, "Ocorreu um erro ao obter os dados d os Lotes dos Produtos. Erro: ");
            }
        }

        /// <summary>
        /// Descrição: Ocorreu um erro ao obter os dados dos vendedores. Erro: 
        /// Id: 21
        /// </summary>
        public static EMensagemErroComunicacao FalhaObtenhaVendedores
        {
            get
            {
                // Literal text, but MensagemErro does map this code and appends the exception
                // text.
                return new EMensagemErroComunicacao((short)21, "Ocorreu um erro ao obter os dados dos vendedores. Erro: ");
            }
        }

        #endregion
    }
}
