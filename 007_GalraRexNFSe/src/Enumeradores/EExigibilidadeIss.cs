using SabreFramework.Enumeradores;

namespace GalraRex.NFSe.Enumeradores
{
    /// <summary>
    /// ISS exigibility status. The numeric identifiers 1 to 7 are the values used for this status
    /// and must not be renumbered.
    /// </summary>
    public class EExigibilidadeIss : EnumeradorAbstrato<EExigibilidadeIss>
    {
        public EExigibilidadeIss(object id, string descricao)
            : base(id, descricao)
        {
        }

        public EExigibilidadeIss(object id)
            : base(id)
        {
        }
        
        /// <summary>ExigibilidadeIss.Exigivel = 1;</summary>
        public static EExigibilidadeIss Exigivel
        {
            // Each property builds a new instance on every read, so compare by identifier, not by
            // reference.
            get { return new EExigibilidadeIss(1, "Exigivel"); }
        }

        /// <summary>
        /// A não incidência, por sua vez, significa que não há subsunção do serviço prestado à hipótese de incidência prevista 
        /// na lei municipal, não se constituindo fato gerador do imposto, que pode ser uma situação que compõe a lista numerus clausus anexa à lei 
        /// ExigibilidadeIss.NaoIncidencia
        /// </summary>
        public static EExigibilidadeIss NaoIncidencia
        {
            // Identifier 2. Keep identifiers unique and in the 1 to 7 range when adding entries.
            get { return new EExigibilidadeIss(2, "Nao Incidência"); }
        }

        /// <summary>No caso de serviço isento, não há também subsunção à hipótese de incídencia, mas dela decorre uma dispneas do imposto, </summary>
        public static EExigibilidadeIss Isencao
        {
            get { return new EExigibilidadeIss(3, "Isenção"); }
        }

        /// <summary>
        /// Pode-se dizer que o serviço exportado é espécie de um gênero maior que abrange os serviços não incidentes, inclusive. Naqueles, não incide ISS. Nesse há incidência, entretanto, como manda a C.F. no inciso II do § 3°, do art. 156 não pode tal imposto incidir sobre serviço exportado para outro estado que não é contribuinte do ISS.
        /// </summary>
        public static EExigibilidadeIss Exportacao
        {
            get { return new EExigibilidadeIss(4, "Exportação"); }
        }

        /// <summary> A imunidade, ou como prefere boa doutrina, norma de reconhecimento de imunidade, tem a ver com o álcool etílico combustível, o papel destinado à impressão de livros, jornais e periódicos, bem como os serviços relacionados com educação da lista, no qual se inclui a função de ensino. Exclusão em razão de sentença judicial, de que eae anexo. Exclusão em razão de resolução de autoridade administrativa, o TIT no subitem 1.03 da lista em anexo </summary>
        public static EExigibilidadeIss Imunidade
        {
            get { return new EExigibilidadeIss(5, "Imunidade"); }
        }

        /// <summary> No caso de decisão judicial, basta que o prestador( interessado) junte a C.N.D referente a autorização em lei municipal, para se ter a certeza que há uma autorização judicial para a exploração do serviço sem o pagamento do imposto</summary>
        public static EExigibilidadeIss ExigibilidadeSuspensaPorDecisaoJudicial
        {
            // Identifier 6 is the suspension by a court decision.
            get { return new EExigibilidadeIss(6, "Exigibilidade suspensa por decisao judicial"); }
        }

        /// <summary> No caso de decisão administrativa, basta que o interessado junte a autorização determinada em lei para o exercício de tal faculdade. Devendo, ser verificado se o número da CND corresponde ao número de processo do interessado perante a municipalidade em questão O código de exceção fiscal somente será aplicado caso venha a instituição bancária compensar a guia do ISS sem a autorização de pagamento do imposto Como sabemos, a responsabilidade ficaria por conta da instituição bancária e por força do que dispõe o artigo 150 do  C.T.N </summary>
        public static EExigibilidadeIss ExigibilidadeSuspensaPorProcessoAdministrativo
        {
            // Identifier 7 is the suspension by an administrative process.
            get { return new EExigibilidadeIss(7, "Exigibilidade suspensa por processo administrativo"); }
        }
    }
}
