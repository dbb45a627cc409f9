/*
 * An empty class implementing IEntity, with no members of its own.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    public class SignInfo : IEntity
    {
    }
}
