/*
 * Holds one shared container: Init runs container.Init() before storing it, so Container returns
 * null until Init completes.
 */
namespace MelreRo.FenneVex.Domain.IoC
{
    public class IoCEngine
    {
        #region IoC

        private static IIoCContainer _container;

        public static void Init(IIoCContainer container)
        {
            container.Init();
            _container = container;
        }

        public static IIoCContainer Container
        {
            get { return _container; }
        }
        #endregion
    }
}
