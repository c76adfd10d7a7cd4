using System.Runtime.CompilerServices;

namespace GARVENEX.PlatManager.Interface
{
	/// <summary>
	/// 回执单实体
	/// </summary>
	public class Receipt
	{
	}
}
