/*
 * Numbered from 1, so the default value 0 matches no named member.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    using System.Runtime.CompilerServices;

    public enum SkuGetType
    {
        Receive = 1,
        Auto = 2
    }
}
