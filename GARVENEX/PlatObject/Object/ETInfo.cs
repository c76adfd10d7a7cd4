using System;

namespace GARVENEX.PlatObject.Object
{
    /// <summary>
    /// 代理人信息
    /// </summary>
    [Serializable]
    public class ETAgentInfo
    {
    }

    /// <summary>
    /// 乘机人信息
    /// </summary>
    [Serializable]
    public class ETPassengerInfo
    {
    }

    /// <summary>
    /// 客票航段
    /// </summary>
    [Serializable]
    public class ETSegmentInfo
    {
    }
}

namespace GARVENEX.CarrierClass.PNR { }
namespace GARVENEX.Entity { }
namespace Carrier.Base.Object { }
namespace Carrier.DB { }
namespace GARVENEX.PlatObject.Entity.Lhjps { }
