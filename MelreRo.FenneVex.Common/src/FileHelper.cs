/*
 * Declares a helper class with one instance method that takes two path strings.
 */
namespace MelreRo.FenneVex.Common
{
   public class FileHelper
    {
        public void DirCopy(string souch,string tagblack) {
            
        }
    }
}
