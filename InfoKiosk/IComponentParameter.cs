namespace InfoKiosk
{
    /// <summary>
    /// One Key and Value of a page's ComponentParameters in the page file.
    /// </summary>
    public interface IComponentParameter
    {
        string Key { get; set; }

        string Value { get; set; }
    }
}
