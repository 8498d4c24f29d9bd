using System.Collections.Generic;

namespace InfoKiosk
{
    /// <summary>
    /// An info page the kiosk loads from its Dll: it gets the configured parameters, then Start.
    /// </summary>
    public interface IInfoPage
    {
        List<IComponentParameter> ComponentParameters { get; set; }

        void Start();
    }
}
