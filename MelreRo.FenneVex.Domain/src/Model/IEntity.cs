namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 实体标记接口
    /// </summary>
    public interface IEntity
    {
    }
}
