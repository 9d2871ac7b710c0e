using System;
using System.IO;

namespace MenuBrowserHost
{
    /// <summary>
    /// Punto d'ingresso dell'host: riceve il nome di una richiesta del menu browser con i suoi
    /// parametri e restituisce l'XML di risposta
    /// </summary>
    public static class RequestDispatcher
    {
        /// <param name="request">Nome della richiesta (GeriRequests, AndroidRequests)</param>
        /// <param name="parameters">XML degli ordini per GeriSendOrders, tipo di file (0 immagini, 1 video) per GeriRequestMediaContent</param>
        public static string ProcessRequest(string request, string parameters)
        {
            try
            {
                if (request == GeriRequests.BASIC_CONTENT)
                    return new GeriBasicContentLoader(GeriResponses.BASIC_CONTENT).ToXmlString();
                if (request == GeriRequests.MEDIA_CONTENT)
                {
                    short fileType;
                    short.TryParse(parameters, out fileType);
                    return new GeriMediaContentLoader(GeriResponses.MEDIA_CONTENT, (GeriMediaContentLoader.FileType)fileType, null, null).ToXmlString();
                }
                if (request == GeriRequests.SEND_ORDERS)
                    return new GeriOrdersManager().SendOrders(parameters);
                if (request == AndroidRequests.BASIC_CONTENT)
                    return new GeriBasicContentLoader(AndroidResponses.BASIC_CONTENT).ToXmlString();
                if (request == AndroidRequests.BASIC_CONTENT_NOSUBCAT)
                    return new GeriBasicContentNoSubCatLoader(AndroidResponses.BASIC_CONTENT).ToXmlString();
                if (request == AndroidRequests.IMAGE_CONTENT)
                    return new GeriMediaContentLoader(AndroidResponses.IMAGE_CONTENT, GeriMediaContentLoader.FileType.Image, null, null).ToXmlString();
                if (request == AndroidRequests.IMAGE_CONTENT_NOSUBCAT)
                    return new GeriMediaContentLoaderNoSubCat(AndroidResponses.IMAGE_CONTENT, GeriMediaContentLoader.FileType.Image, null, null).ToXmlString();
                if (request == AndroidRequests.VIDEO_CONTENT)
                    return new GeriMediaContentLoader(AndroidResponses.VIDEO_CONTENT, GeriMediaContentLoader.FileType.Video, null, null).ToXmlString();

                return GenericResponse.BuildResponse(GeriResponses.GENERIC_ERROR, String.Format("Richiesta sconosciuta: {0}", request));
            }
            catch (Exception ex)
            {
                return GenericResponse.BuildResponse(GeriResponses.GENERIC_ERROR, ex.Message);
            }
        }

        /// <summary>
        /// MenuBrowserHost.exe richiesta [file con i parametri]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("MenuBrowserHost <richiesta> [file parametri]");
                return 1;
            }
            Console.WriteLine(ProcessRequest(args[0], args.Length > 1 ? File.ReadAllText(args[1]) : ""));
            return 0;
        }
    }
}
