namespace Garverio.Mobile.Metadata
{
    public class MyMobileComponent
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
