namespace GARVENEX.CarrierClass.Carrier
{
    // 按名称加载的各航司B2B网站（GarvenexOP.getICarrier）：与 DefaultCarrier 相同，网站目录为航司代码
    public class CarrierCACrs : DefaultCarrier { public CarrierCACrs(CarrierInfo carrierInfo) : base(carrierInfo) { } }
    public class CarrierZHCrs : DefaultCarrier { public CarrierZHCrs(CarrierInfo carrierInfo) : base(carrierInfo) { } }
    public class CarrierCZCrs : DefaultCarrier { public CarrierCZCrs(CarrierInfo carrierInfo) : base(carrierInfo) { } }
    public class CarrierHU : DefaultCarrier { public CarrierHU(CarrierInfo carrierInfo) : base(carrierInfo) { } }
    public class CarrierZU : DefaultCarrier { public CarrierZU(CarrierInfo carrierInfo) : base(carrierInfo) { } }
    public class CarrierSichuan : DefaultCarrier { public CarrierSichuan(CarrierInfo carrierInfo) : base(carrierInfo) { } }
    public class CarrierRN : DefaultCarrier { public CarrierRN(CarrierInfo carrierInfo) : base(carrierInfo) { } }
    public class CarrierHO : DefaultCarrier { public CarrierHO(CarrierInfo carrierInfo) : base(carrierInfo) { } }
    public class CarrierYeePay : DefaultCarrier { public CarrierYeePay(CarrierInfo carrierInfo) : base(carrierInfo) { } }
    public class CarrierYeePay2 : DefaultCarrier { public CarrierYeePay2(CarrierInfo carrierInfo) : base(carrierInfo) { } }
}
