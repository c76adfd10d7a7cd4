namespace GARVENEX.PlatObject
{
    /// <summary>
    /// 平台请求对象
    /// </summary>
    public class TELSANOHttpWebRequest
    {
    }
}
