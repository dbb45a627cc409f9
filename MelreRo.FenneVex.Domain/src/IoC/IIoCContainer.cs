using System;

namespace MelreRo.FenneVex.Domain.IoC
{
    /// <summary>
    ///  IoC 容器
    /// </summary>
    public interface IIoCContainer
    {
        /// <summary>
        /// 注册关系
        /// </summary>
        /// <typeparam name="IT"></typeparam>
        /// <typeparam name="T"></typeparam>
        void Add<IT, T>();

        /// <summary>
        /// 初始化
        /// </summary>
        void Init();

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        object GetInstance(Type type);

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        T GetInstance<T>();

        /// <summary>
        /// 获取接口实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        T[] GetAllInstance<T>();
    }
}
