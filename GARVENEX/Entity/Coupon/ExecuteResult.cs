namespace GARVENEX.Entity.Coupon
{
    /// <summary>
    /// 接口调用结果
    /// </summary>
    public class ExecuteResult<T>
    {
        public bool HasError { get; set; }
        public string Message { get; set; }
        public T Result { get; set; }
    }
}
