/*
 * Describes plugins. PlugInModel has display fields, assembly and namespace names and an install
 * flag, and PluginInfoDes holds a directory, a function description and a DLL file name.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    //刷卡插件主页信息
    public class PlugInModel:IEntity
    {
        public string Name { get; set; }

        public string DisplayPicture { get; set; }

        public string DisplayName { get; set; }

        public string AssemblyName { get; set; }

        public string NameSpace { get; set; }

        public string Tag { get; set; }

        public bool HasInstall { get; set; }
    }

    public class PluginInfoDes
    {
        /// <summary>
        /// Each backing string starts as string.Empty, so a new PluginInfoDes returns empty text,
        /// not null; a later null assignment is stored as null.
        /// </summary>
        private string pluginDirectory = string.Empty;

        public string PluginDirectory 
        {
            get { return pluginDirectory; }
            set { pluginDirectory = value; }
        }

        private string pluginFunctionDes = string.Empty;

        public string PluginFunctionDes
        {
            get { return pluginFunctionDes; }
            set { pluginFunctionDes = value; }
        }

        private string pluginDllFileName = string.Empty;

        public string PluginDllFileName
        {
            get { return pluginDllFileName; }
            set { pluginDllFileName = value; }
        }
    }

}
