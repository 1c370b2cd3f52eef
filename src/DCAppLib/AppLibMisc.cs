using System;
using DCAppLib;

namespace DCAppLib
{
    #region Public Enumerations

    /// <summary>
    /// Used for EXScrollbar Window Proc
    /// </summary>
    public enum EXZoom
    {
        ZoomIn = 0,
        ZoomOut = 1
    }

    //defining Enum Header
    public enum EXView
    {
        LargeIcon = 0,
        Details = 1,
        SmallIcon = 2,
        List = 3,
        Tile = 4,
        Map = 5
    }

    /// <summary>
    /// TRACE levels, in decreasing importance
    /// </summary>
    public enum TR_LVL
    {
        /// <summary>
        /// The order runs from most to least important, so ERR is 0 and DBG2 is 3.
        /// </summary>
        ERR,
        WRN,
        DBG1,
        DBG2
    }
    #endregion
}
