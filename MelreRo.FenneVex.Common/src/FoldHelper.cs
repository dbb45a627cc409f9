/*
 * Grants full-control access on a directory to the built-in "Everyone" and "Users" accounts. It
 * reads the folder's access control list, adds two allow rules, and writes the list back to the
 * folder.
 */
using System.IO;
using System.Linq;
using System.Security.AccessControl;

namespace MelreRo.FenneVex.Common
{
   public class FoldHelper
    {
        public void ChangeFoldRole() {
            
        }
        /// <summary>
        /// 给文件夹增加权限 所有人
        /// </summary>
        /// <param name="dirPath"></param>
         public static void AddSecurityControll2Folder(string dirPath)
         {
             DirectoryInfo dInfo = new DirectoryInfo(dirPath);
             DirectorySecurity dSecurity = dInfo.GetAccessControl(AccessControlSections.All);
             // With both inheritance flags set, the rules flow down to subfolders and files as
             // well as applying to the folder itself.
             InheritanceFlags iFlags = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;
             FileSystemAccessRule everyoneFileSystemAccessRule = new FileSystemAccessRule("Everyone", FileSystemRights.FullControl, iFlags, PropagationFlags.None, AccessControlType.Allow);
             FileSystemAccessRule usersFileSystemAccessRule = new FileSystemAccessRule("Users", FileSystemRights.FullControl, iFlags, PropagationFlags.None, AccessControlType.Allow);

             bool isModified = false;
             // Add merges each rule into any existing rule for the same account. The flag returned
             // here is overwritten by the next call.
             dSecurity.ModifyAccessRule(AccessControlModification.Add, everyoneFileSystemAccessRule, out isModified);
             dSecurity.ModifyAccessRule(AccessControlModification.Add, usersFileSystemAccessRule, out isModified);
             // Until this write-back, the edits exist only in the in-memory security object.
             dInfo.SetAccessControl(dSecurity);
         }
    }

        
}
