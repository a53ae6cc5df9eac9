// Stand-in for the UniNFe library (not the real library): the list of NFS-e request files the
// library knows, by standard and root element: the web service method that takes each one and
// the element whose parent receives the signature.
using System;
using System.Collections.Generic;

namespace NFe.Components
{
    public class InfSchema
    {
        public string Metodo { get; set; }
        public string NamespaceWS { get; set; }
        public string TagAssinatura { get; set; }
    }

    public static class SchemaXMLNFSe
    {
        public static Dictionary<string, InfSchema> InfSchemas { get; } = new Dictionary<string, InfSchema>();

        public static void CriarListaIDXML()
        {
            InfSchemas.Clear();
            InfSchemas.Add(PadroesNFSe.GOIANIA + "-GerarNfseEnvio",
                new InfSchema { Metodo = "GerarNfse", NamespaceWS = "http://nfse.goiania.go.gov.br/ws/", TagAssinatura = "InfDeclaracaoPrestacaoServico" });
        }

        public static InfSchema Obtenha(PadroesNFSe padrao, string elementoRaiz)
        {
            InfSchema schema;
            if (!InfSchemas.TryGetValue(padrao + "-" + elementoRaiz, out schema))
                throw new Exception("Arquivo " + elementoRaiz + " não reconhecido para o padrão " + padrao + ".");
            return schema;
        }
    }
}
