/*
 * Base for read-only entities, created with an empty search condition set.
 */
namespace DalbeRix
{
    /// <summary>
    /// 这个实体类， 不允许修改和添加操作
    /// </summary>
    internal class TELSANODbViewObject : TELSANODbObject
    {
        internal TELSANODbViewObject()
        {
            this.SearchCondition = new SearchField();
        } 
    }
}
