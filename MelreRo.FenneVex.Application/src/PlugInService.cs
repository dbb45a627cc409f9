/*
 * Lists plugins from the repository and installs, updates or removes them as folders under PlugIns
 * beside the executable. GetPlugInList checks the repository reply and deserializes its Data JSON
 * into PlugInModel items. The file methods use only the disk and the network, never the
 * repository. Install and update do the same download. All three file methods catch any exception,
 * log it and return Fail with its message.
 */
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace MelreRo.FenneVex.Application
{
    public class PlugInService : IPlugInService
    {
        private IPlugInRepository _plugInRepository;
        public PlugInService(IPlugInRepository plugInRepository)
        {
            _plugInRepository = plugInRepository;
        }

        public ResultModel<IList<PlugInModel>> GetPlugInList()
        {
            var repResult = _plugInRepository.GetPlugInList();
            // A non-Success code or a Status other than 1 both return Fail with the repository's
            // Info.
            if (repResult.Result != Domain.Enum.RepositoryCode.Success)
                return new ResultModel<IList<PlugInModel>>() { Result = Domain.Enum.ResultCode.Fail, Message = repResult.Info };
            if (repResult.Status != 1)
                return new ResultModel<IList<PlugInModel>>() { Result = Domain.Enum.ResultCode.Fail, Message = repResult.Info };
            var data = JsonHelper.Deserialize<List<PlugInModel>>(repResult.Data);
            if (data == null)
                return new ResultModel<IList<PlugInModel>>() { Result = Domain.Enum.ResultCode.Fail, Message = "无法获取插件列表,请刷新再次获取!" };
            return new ResultModel<IList<PlugInModel>> { Result = Domain.Enum.ResultCode.Success, Data = data };
        }

        /// <summary>
        /// 安装插件：下载 PlugIn.名称.dll 到 PlugIns\名称\ 下
        /// </summary>
        public ResultModel<Boolean> InstallPlugIn(String downUrl)
        {
            try
            {
                // The folder name comes from the URL path. For .../PlugIn.Cash.dll the file is
                // "PlugIn.Cash.dll", the name without extension is "PlugIn.Cash", and after
                // "PlugIn." is removed the folder is PlugIns\Cash.
                string file = Path.GetFileName(new Uri(downUrl).LocalPath);
                string dir = PlugInDirectory(Path.GetFileNameWithoutExtension(file).Replace("PlugIn.", ""));
                // CreateDirectory does nothing if the folder already exists, so a second install
                // writes the same file again.
                Directory.CreateDirectory(dir);
                using (var client = new WebClient())
                    client.DownloadFile(downUrl, Path.Combine(dir, file));
                return new ResultModel<Boolean> { Result = Domain.Enum.ResultCode.Success, Data = true };
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("安装插件异常", ex);
                return new ResultModel<Boolean> { Result = Domain.Enum.ResultCode.Fail, Message = ex.Message };
            }
        }

        /// <summary>
        /// 卸载插件：删除 PlugIns\名称\ 目录
        /// </summary>
        public ResultModel<Boolean> UninstallPlugIn(String name)
        {
            try
            {
                // A missing folder counts as success. The delete is recursive and removes
                // everything under the plugin folder.
                if (Directory.Exists(PlugInDirectory(name)))
                    Directory.Delete(PlugInDirectory(name), true);
                return new ResultModel<Boolean> { Result = Domain.Enum.ResultCode.Success, Data = true };
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog("卸载插件异常", ex);
                return new ResultModel<Boolean> { Result = Domain.Enum.ResultCode.Fail, Message = ex.Message };
            }
        }

        /// <summary>
        /// 更新插件：重新下载覆盖
        /// </summary>
        public ResultModel<Boolean> UpdatePlugIn(String downUrl)
        {
            // Update relies on DownloadFile writing over the existing dll in the same folder.
            return InstallPlugIn(downUrl);
        }

        private static string PlugInDirectory(string name)
        {
            return Path.Combine(System.Windows.Forms.Application.StartupPath, "PlugIns", name);
        }
    }
}
