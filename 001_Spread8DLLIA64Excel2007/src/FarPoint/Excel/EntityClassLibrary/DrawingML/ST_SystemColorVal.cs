/*
 * Thirty system colour names in the main namespace, each written by name; scrollBar is the zero
 * value.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public enum ST_SystemColorVal
    {
        scrollBar,
        background,
        activeCaption,
        inactiveCaption,
        menu,
        window,
        windowFrame,
        menuText,
        windowText,
        captionText,
        activeBorder,
        inactiveBorder,
        appWorkspace,
        highlight,
        highlightText,
        btnFace,
        btnShadow,
        grayText,
        btnText,
        inactiveCaptionText,
        btnHighlight,
        /// <summary>
        /// C# names cannot start with a digit, so XmlEnum maps these two members to the text
        /// 3dDkShadow and 3dLight on read and on write.
        /// </summary>
        [XmlEnum("3dDkShadow")] Item3dDkShadow,
        [XmlEnum("3dLight")] Item3dLight,
        infoText,
        infoBk,
        hotLight,
        gradientActiveCaption,
        gradientInactiveCaption,
        menuHighlight,
        menuBar
    }
}
