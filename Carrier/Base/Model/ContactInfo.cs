namespace Carrier.Base.Model
{
    /// <summary>
    /// 联系人
    /// </summary>
    public class ContactInfo
    {
        public string FamilyName { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
    }
}
