/*
 * Declares plug-in management: listing plug-ins, and installing, updating or uninstalling one.
 * Install and update take a download URL, and uninstall takes a name. Each of the three reports a
 * Boolean inside a ResultModel.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    public interface IPlugInService:IService
    {
        ResultModel<IList<PlugInModel>> GetPlugInList();

        ResultModel<Boolean> InstallPlugIn(String downUrl);

        ResultModel<Boolean> UninstallPlugIn(String name);

        ResultModel<Boolean> UpdatePlugIn(String downUrl);
    }
}
