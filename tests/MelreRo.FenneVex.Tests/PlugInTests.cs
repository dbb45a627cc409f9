/*
 * Checks that the main window loads the Cash plug-in from the plug-in list and that an account
 * switch resets the main window. The first test fills the shared GlobalCacheService singleton and
 * builds a navigation entry. It then points MainFrm's private plug-in path at the test output
 * directory and calls its private LoadAssembly through reflection. The second test signs in
 * through the shared fixture before building MainFrm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelreRo.FenneVex.App;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.PluginApi;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// 插件：插件列表里的收款插件装成导航项后，主窗体从 PlugIns\Cash\ 加载它并通过 IPlugIn 建出模块窗体
    /// </summary>
    [Collection("PayServer")]
    public class PlugInTests
    {
        /// <summary>
        /// xUnit shares this fixture across the "PayServer" collection, so tests in that collection
        /// do not run in parallel with each other.
        /// </summary>
        private readonly PayServerFixture _server;

        public PlugInTests(PayServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void CashModuleOfThePlugInListIsLoadedByTheMainWindowThroughIPlugIn()
        {
            // The dictionary is new, so the handle asserted at the end can only have been stored
            // by LoadAssembly.
            GlobalCacheService.Instance.ProgramConfig = new ProgramConfig { GoodsKey = "Alt + Z" };
            GlobalCacheService.Instance.ShopConfig = new ShopConfig();
            GlobalCacheService.Instance.WindFrmIntPtrs = new Dictionary<string, IntPtr>();
            var list = new PlugInService(new PlugInRepository()).GetPlugInList();
            Assert.Equal(ResultCode.Success, list.Result);
            // Single fails the test if the list has no plug-in named "Cash" or has more than one.
            var cash = list.Data.Single(m => m.Name == "Cash");
            // 插件中心安装时写的导航项（PlugInControl.Install）
            var navigate = new Navigate { Name = cash.Name, ShowName = cash.DisplayName, NameSpace = cash.NameSpace, Path = cash.AssemblyName, Tag = cash.Tag };

            using (var main = new MainFrm())
            {
                // 程序目录换成测试目录：构建把插件放在这里的 PlugIns\Cash\
                typeof(MainFrm).GetField("_plugInPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
                // An exception thrown inside LoadAssembly reaches the test wrapped in a
                // TargetInvocationException.
                var form = (BaseForm)typeof(MainFrm).GetMethod("LoadAssembly", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { navigate });

                Assert.Equal("MelreRo.FenneVex.Plugin.Cash.CashPlugInFrm", form.GetType().FullName);
                Assert.Equal("Cash", form.PlugInName);
                Assert.Same(main, form.MdiParent);
                Assert.Equal(form.Handle, GlobalCacheService.Instance.WindFrmIntPtrs["CashPlugInFrm"]);
                // dynamic binds at run time, so this throws if the plug-in form has no accessible
                // member with this name.
                Assert.NotNull(((dynamic)form).payChannelControl);
            }
        }

        /// <summary>
        /// 切换账号后主窗体重置（LogOutFrm 调 CleanPrewData）：店铺只留了客服电话、没有 QQ 时照常显示联系客服
        /// </summary>
        [Fact]
        public void SwitchingAccountResetsTheMainWindowWhenTheShopHasOnlyAServicePhone()
        {
            // The expected title below depends on the shop data that this sign-in provides.
            _server.SignIn();
            using (var main = new MainFrm())
            {
                // Reading Handle creates the window before the reset runs.
                Assert.NotEqual(IntPtr.Zero, main.Handle);
                main.CleanPrewData();
                Assert.Equal("商家助手(demo)-Demo Shop", main.Text);
            }
        }
    }
}
