namespace Carrier.Common { }
namespace Carrier.Base.Object { }
namespace Carrier.CarrierEntity.Helper { }
namespace GARVENEX.CarrierClass.PNR { }
