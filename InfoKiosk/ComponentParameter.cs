/*
 * A plain key and value pair that implements IComponentParameter, with both parts settable.
 */
namespace InfoKiosk
{
    public class ComponentParameter : IComponentParameter
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
