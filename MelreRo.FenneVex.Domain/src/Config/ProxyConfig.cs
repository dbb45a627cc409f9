/*
 * Holds a proxy address and port, both as unparsed strings with no defaults.
 */
namespace MelreRo.FenneVex.Domain.Config
{
    public class ProxyConfig
    {
        public string ProxyAddress { get; set; }
        public string ProxyPort { get; set; }
    }
}
