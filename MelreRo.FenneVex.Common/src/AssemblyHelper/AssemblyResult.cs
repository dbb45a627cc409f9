/*
 * Carries the lists that AssemblyHandler returns; each call sets only its own lists and leaves the
 * others null.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Common.AssemblyHelper
{
    public  class AssemblyResult
    {
        public List<string> AssemblyName { get; set; }
        public List<string> ClassName { get; set; }
        public List<string> Properties { get; set; }
        public List<string> Methods { get; set; }
    }
}
