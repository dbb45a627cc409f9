namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 仓储标记接口
    /// </summary>
    public interface IRepository
    {
    }
}
