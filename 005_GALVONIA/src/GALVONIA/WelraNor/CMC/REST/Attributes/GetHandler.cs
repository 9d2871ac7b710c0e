/*
 * Marks a method with a URL pattern, compiled once into a Regex when the attribute is built.
 */
using System;
using System.Text.RegularExpressions;

namespace GALVONIA.WelraNor.CMC.REST.Attributes
{
    [AttributeUsage(AttributeTargets.Method)]
    class GetHandler : Attribute
    {
        public readonly Regex regexp;
        public GetHandler(string url)
        {
            regexp = new Regex(url);
        }
    }
}
