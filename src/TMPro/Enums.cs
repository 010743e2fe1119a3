/*
 * Small TextMesh Pro enums for text elements, masking, caret side, tag value kinds and units.
 */
using UnityEngine;


namespace TMPro
{
    public enum TMP_TextElementType { Character, Sprite }
    public enum MaskingOffsetMode { Percentage, Pixel }
    public enum CaretPosition { None, Left, Right }

    public enum MaskingTypes
    {
        MaskOff = 0,
        MaskHard,
        MaskSoft,
    }

    public enum Compute_DistanceTransform_EventTypes { Processing, Completed }

    /// <summary>
    /// NumericalValue, StringValue and ColorValue are the distinct bits 1, 2 and 4.
    /// </summary>
    public enum TagType
    {
        None = 0,
        NumericalValue = 1 << 0,
        StringValue = 1 << 1,
        ColorValue = 1 << 2,
    }

    public enum TagUnits
    {
        Pixels = 0,
        FontUnits = 1,
        Percentage = 2,
    }
}
