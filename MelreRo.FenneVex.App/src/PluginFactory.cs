/*
 * Declares an empty public class with no members; it holds no state and does no work.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.PluginApi;
using System.Windows.Forms;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using Application = System.Windows.Forms.Application;

namespace MelreRo.FenneVex.App
{
    public class PluginFactory
    {
    }
}
