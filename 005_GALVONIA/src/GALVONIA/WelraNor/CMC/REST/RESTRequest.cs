/*
 * Holds a request's method and body as public fields, null until assigned.
 */
using System;

namespace GALVONIA.WelraNor.CMC.REST
{
    class RESTRequest
    {
        public String Method;
        public String RequestBody;
        public RESTRequest()
        {
        }
    }
}
