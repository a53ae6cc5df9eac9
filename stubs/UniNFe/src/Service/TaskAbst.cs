// Stand-in for the UniNFe library (not the real library): a task on one XML file; after Execute,
// vStrXmlRetorno holds the XML the web service answered.
namespace NFe.Service
{
    public abstract class TaskAbst
    {
        public string NomeArquivoXML { get; set; }
        public string vStrXmlRetorno { get; protected set; }

        public abstract void Execute();
    }
}
