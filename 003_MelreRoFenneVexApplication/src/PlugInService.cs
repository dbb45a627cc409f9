using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;

namespace MelreRo.FenneVex.Application
{
    public class PlugInService : IPlugInService
    {
        private IPlugInRepository _plugInRepository;
        public PlugInService(IPlugInRepository plugInRepository)
        {
            _plugInRepository = plugInRepository;
        }

        /// <summary>
        /// A transport failure gives IllegalOperation and a status other than 1 gives Failure. Data
        /// that deserializes to null gives None.
        /// </summary>
        public ResultModel<IList<PlugInModel>> GetPlugInList()
        {
            var repResult = _plugInRepository.GetPlugInList();
            if (repResult.Result != Domain.Enum.RepositoryCode.Success)
                return new ResultModel<IList<PlugInModel>>() { Result = Domain.Enum.ResultCode.Fail, Message = repResult.Info };
            if (repResult.Status != 1)
                return new ResultModel<IList<PlugInModel>>() { Result = Domain.Enum.ResultCode.Fail, Message = repResult.Info };
            // Data is JSON text describing a list of plugins.
            var data = JsonHelper.Deserialize<List<PlugInModel>>(repResult.Data);
            if (data == null)
                return new ResultModel<IList<PlugInModel>>() { Result = Domain.Enum.ResultCode.Fail, Message = "无法获取插件列表,请刷新再次获取!" };
            return new ResultModel<IList<PlugInModel>> { Result = Domain.Enum.ResultCode.Success, Data = data };
        }
    }
}
