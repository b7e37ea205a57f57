/*
 * Declares the dual COM interface that exposes findLocation to both early-bound and late-bound COM
 * clients.
 */
using System.Runtime.InteropServices;

namespace AssemblyPathFinder
{
    [
        GuidAttribute("418A04F2-3BE7-49d2-B7C6-F74923BA0BC9"),
        InterfaceType(ComInterfaceType.InterfaceIsDual),
        ComVisible(true),
    ]
    public interface IAsmPathFinder
    {
        /// <summary>
        /// Late-bound callers reach findLocation through IDispatch with dispatch ID 1.
        /// </summary>
        [DispId(1)]
        string findLocation(string clsid);
    }
}
